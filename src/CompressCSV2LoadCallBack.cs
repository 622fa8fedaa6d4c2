/// <summary>
/// Callback signature that takes a file name and its loaded data as a plain object.
/// </summary>
public delegate void CompressCSV2LoadCallBack(string file, object data);
