public delegate void CSVLoadCallBack(string file, sdCSVFile csv);
