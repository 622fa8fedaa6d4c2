/*
 * Loads loading-screen tips from a comma-separated resource for the current language, and retries
 * with the default language when the read returns null. The rows are kept in a static list that
 * the loading screen reads by index.
 */
using UnityEngine;

public static class LTDMgr
{
	#region DATA OBJECTS
	public class Data
	{
		public int start;
		public int until;
		public string tip;
		public string atlas;
		public string sprite;
	};
	#endregion
	
	static System.Collections.Generic.List<Data> m_list = new System.Collections.Generic.List<Data>();

	public static void initialize()
	{
		m_list.Clear();


		string _path  = "Localizing_string/LoadingTips/LTip_" + EyeLocale.m_Language;

		string _data = EyeUtil.Read(_path);

		if( _data == null){
			Debug.LogError("LoadingTips Load Error! so, load default data !! filename =" + _path );
			_path  = "Localizing_string/LoadingTips/LTip_" + EyeLocale.Default_language;

			_data = EyeUtil.Read(_path);
		}
		string[] _string = _data.Split('\n');
		
		for(int i=0; i<_string.Length; ++i)
		{
			// Row 0 is a header and is skipped.
			if( i==0 ) continue;
			string[] _list =  _string[i].Split(',');
			// Rows with fewer than four fields, such as a blank trailing line, are dropped. A
			// comma inside the tip text would shift the fields.
			if( _list.Length < 4 ) continue;
			
			Data _newData = new Data();
			
			_newData.start = int.Parse(_list[0]);
			_newData.until = int.Parse(_list[1]);
			_newData.tip = _list[2];
			
			string _temp = _list[3];
			
			string[] _list2 = _temp.Split('/');
			
			_newData.atlas = _list2[0];
			_newData.sprite = _list2[1];
			m_list.Add(_newData);
		}
	}
	
	public static int get_Max(){ return m_list.Count; }
	public static Data get_Data(int _idx)
	{
		if( _idx >= m_list.Count ) return null;
		return m_list[_idx];
	}
}
