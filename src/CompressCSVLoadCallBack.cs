/// <summary>
/// Callback signature that takes a file name and the sdCompressCSV loaded from it.
/// </summary>
public delegate void CompressCSVLoadCallBack(string file, sdCompressCSV csv);
