using UnityEngine;

/// <summary>
/// Key and value pairs of the client's config text (Resources/ConfigTxt), one "key,value" row a
/// line under a header.
/// </summary>
public class ConfigTxtMgr
{
	static sdCSVFile m_Table = null;

	public static void load()
	{
		TextAsset text = Resources.Load("ConfigTxt", typeof(TextAsset)) as TextAsset;
		m_Table = new sdCSVFile();
		m_Table.Load(text.text);
	}

	/// <summary>
	/// Loads the text on first use; a key it lacks gives null.
	/// </summary>
	public static string get_value(string key)
	{
		if (m_Table == null)
			load();
		sdHashtable row = m_Table[key] as sdHashtable;
		if (row == null)
			return null;
		return row.ValueByIndex(1) as string;
	}
}
