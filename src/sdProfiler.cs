using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 
/// <summary>
/// Records tick counts for named timestamps and for named Begin/End pairs in static storage.
/// Inspector flags print or clear them. Every entry point does nothing unless the static bEnbale is
/// true.
/// </summary>
public class sdProfiler : MonoBehaviour {
	
	public bool PrintTS;
	public bool ClearTS;
	public bool PrintP;
	public bool ClearP;
	/// <summary>
	/// Holds start and end ticks for one named section. Get is their difference.
	/// </summary>
	public struct Data
	{
		public long t0, t1;
		public long Get(){return t1-t0;}
	}
	
	public struct TimeStamp
	{
		public string name;
		public long t;
	}
	static List<TimeStamp> lstTime = new List<TimeStamp>();
	
	public static bool bEnbale =false;
	
	static Hashtable table = new Hashtable();
	
	public static void PrintTimeStamp()
	{
		if(!bEnbale)
			return;
		
		if(lstTime.Count <= 1)
			return ;
		
		string str = "TimeStamp\n";
		// Each line is the gap between consecutive stamps, so n stamps give n-1 lines.
		for(int i = 1; i < lstTime.Count ; ++i)
		{
			TimeStamp ts0 = lstTime[i-1];
			TimeStamp ts1 = lstTime[i];
			var t = ts1.t - ts0.t;
			
			// DateTime ticks are 100 ns, so 25000 ticks times 0.0001 gives 2.5 ms.
			double ms = t*0.0001;
			
			str += ts0.name + "->" + ts1.name + " = " + ms + "\n";
		 
		}
		
		Debug.Log(str);
	}
	
	public static void ClearTimeStamp()
	{
		if(!bEnbale)
			return;
		lstTime.Clear();
	}
	
	public static void AddTimeStamp(string name)
	{
		if(!bEnbale)
			return;
		TimeStamp timeStamp = new TimeStamp();
		timeStamp.name = name;
		timeStamp.t = System.DateTime.Now.Ticks;
		lstTime.Add(timeStamp);
	}
	
	static void Begin(string name)
	{
		if(!bEnbale)
			return;
		// The Hashtable holds a boxed struct. The unboxed copy is changed and then stored back,
		// since editing the copy alone would not reach the table.
		var data = table[name];
		if( data != null)
		{
			Data tdata = (Data)data;
			tdata.t0 = System.DateTime.Now.Ticks;
			table[name] = tdata;
		}
		else
		{
			Data tdata = new Data();
			tdata.t0 = System.DateTime.Now.Ticks;
			table[name] = tdata;
		}
	}
	
	static void End(string name)
	{
		if(!bEnbale)
			return;
		var data = table[name];
		// An End with no earlier Begin for that name is ignored.
		if( data != null)
		{
			Data tdata = (Data)data;
			tdata.t1 = System.DateTime.Now.Ticks;
			table[name] = tdata;
		}
	}
	
	public void PrintProfile()
	{
		if(!bEnbale)
			return;
		
		if(table.Count == 0)
			return;
		
		string str = "Profile\n";
		foreach(DictionaryEntry de in table)
		{
			Data data = (Data)de.Value;
			
			// A section that began but never ended still has t1 of 0, so it prints a negative
			// value.
			double ms = data.Get() * 0.0001;
			
			str += de.Key + " = " + ms + "\n";
		}
		
		Debug.Log(str);
	}
	
	static void ClearProfile()
	{
		if(!bEnbale)
			return;
		
		table.Clear();
	}
	// Update is called once per frame
	void Update () {
		if(!bEnbale)
			return;
		
		// Each flag is reset after its action runs once, so ticking it in the inspector triggers
		// one print or clear.
		if(PrintTS)
		{
			PrintTS = false;
			PrintTimeStamp();
		}
		if(ClearTS)
		{
			ClearTS = false;
			ClearTimeStamp();
		}
		if(PrintP)
		{
			PrintP = false;
			PrintProfile();
		}
		if(ClearP)
		{
			ClearP = false;
			ClearProfile();
		}
	}
}
