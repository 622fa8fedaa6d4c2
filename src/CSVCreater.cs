/*
 * Appends rows to a CSV file whose first line holds the column keys. The constructor creates the
 * file if needed, reads the header into myKey and sets _Index to the number of data rows; if no
 * key is found, "Index" is written as the only column. Add merges any new keys into myKey,
 * rewrites the header through WriteKeyTable when keys were added, fills the Index column with the
 * next number when it is absent, then appends one row in key order. All writes go through
 * WriteCSVLine, which appends UTF-8 bytes. Errors are caught and logged rather than thrown.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System;


public class CSVCreater
{
	/// <summary>
	/// The Save index of csv file.
	/// </summary>
	int _Index;
	/// <summary>
	/// Column keys in header order; position i decides which column a value is written to.
	/// </summary>
	List<string> myKey= new List<string>();

	string _path= string.Empty;
	string _IndexName="Index";

	public CSVCreater(string path)
	{
		try{
			if(!File.Exists(path))
			{
				CreateCSVFormat(path);
			}

			string[] tmp=File.ReadAllLines(path);
			if(tmp.Length>0)
			{
				CreateKeyTable(tmp[0],ref myKey);
			}
			_path=path;
			// Lines minus the header give the row count, e.g. a header plus 3 rows gives 4 lines,
			// so _Index is 3.
			_Index=tmp.Length-1;
			if(myKey.Count==0)
			{
				myKey.Add(_IndexName);
				WriteCSVLine(_path,_IndexName);
				_Index++;
			}
			Debug.Log("current Index is "+_Index);

			tmp=null;
			GC.Collect();
		}catch(Exception e){
			Debug.LogError("CSVCreater  Failed :"+e.Message);
		}
	}

	/// <summary>
	/// Gets the name of the index. 
	/// </summary>
	/// <value>The name of the index.</value>
	public string getIndexName{
		get{	
			return _IndexName;
		}
	}

	/// <summary>
	/// Gets the index.
	/// </summary>
	/// <value>The index.</value>
	public int getIndex{
		get{
			return _Index;
		}
	}

	/// <summary>
	/// Add the specified newLine.
	/// </summary>
	/// <param name="newLine">Finish Your CSV item.</param>
	public void Add(Dictionary<string,string> newLine)
	{	
		try{
			bool isNewKey=false;
			foreach(var k in newLine)
			{
				if(!myKey.Contains(k.Key))
				{
					myKey.Add(k.Key);
					isNewKey=true;
				}
			}
			if(isNewKey)
			{
				WriteKeyTable(myKey);
			}

			if(!newLine.ContainsKey(_IndexName))
			{
				// The generated value is one past the row count, e.g. _Index 3 gives "4".
				newLine[_IndexName]=(_Index+1).ToString();
			}
				
			// Each row begins with a newline, so rows are separated by that leading newline and no
			// newline is written after the last row.
			StringBuilder sb=new StringBuilder("\n");

			if(newLine.ContainsKey(myKey[0]))
			{	
				sb.Append(newLine[myKey[0]]);
				newLine.Remove(myKey[0]);
			}
			else sb.Append(",");
			
			// A key with no value still gets a comma, so later values stay under their header
			// columns.
			for(int i=1;i<myKey.Count;i++)
			{
				if(newLine.ContainsKey(myKey[i]))
				{	sb.Append(","+newLine[myKey[i]]);
					newLine.Remove(myKey[i]);
				}
				else sb.Append(",");
			}

			WriteCSVLine(_path,sb.ToString());
			_Index++;

			// The caller's dictionary is emptied, so its values are gone after Add returns.
			newLine.Clear();

		}catch(Exception e)
		{
			Debug.LogError("Add CSVCreater Failed :"+e.Message);
		}
	}

	/// <summary>
	/// Clear this instance.
	/// </summary>
	public void Clear()
	{	
		try{
			// The file is reset to the current header alone. myKey keeps its values and _Index restarts at 0.
			CreateCSVFormat(_path);
			WriteCSVLine(_path,string.Join(",",myKey.ToArray()));
			_Index=0;
			Debug.Log("Clear CSVCreater path"+_path);
		}catch(Exception e){
			Debug.LogError("Clear CSVCreater Failed :"+e.Message);
		}
	}

	/// <summary>
	/// Debug the key.
	/// </summary>
	public void DebugKey(){
		Debug.Log("---------------DebugKey---------------");
		string s=string.Empty;
		for(int i=0;i<myKey.Count;i++)
			s+=i+" : "+myKey[i]+"   ";
		Debug.Log(s);
	}

	/// <summary>
	/// Debugs the new line.
	/// </summary>
	/// <param name="obj">Object.</param>
	public void DebugNewLine(Dictionary<string,string> obj)
	{
		Debug.Log("---------------NewLine---------------");
		string s=string.Empty;
		foreach(var k in obj)
			s+=k.Key+"  : "+k.Value+"  | ";
		Debug.Log(s);
	}

	private void CreateCSVFormat(string path)
	{	
		try{
			byte[] head = { 0xEF, 0xBB, 0xBF };
			// FileMode.Create truncates an existing file, leaving only the three header bytes.
			using (FileStream fs = new FileStream(path, FileMode.Create))
			{   
				fs.Write(head, 0, head.Length);
			}
		}
		catch(Exception e)
		{
			Debug.LogError("CreateCSVFormat  Failed :"+e.Message);
		}
	}

	private void WriteCSVLine(string path,string content)
	{
		try{
			if(!File.Exists(path))
			{
				CreateCSVFormat(path);
			}
			byte[] buffer =System.Text.Encoding.UTF8.GetBytes(content);
			// Append mode adds no separator, so callers supply their own newlines.
			using (FileStream fs = new FileStream(path, FileMode.Append))
			{
				fs.Write(buffer, 0, buffer.Length);
			}
			Debug.Log("WriteCSV Succeed");
		}catch(Exception e)
		{
			Debug.LogError("WriteCSV MemoryLog Failed :"+e.Message);
		}
	}

	void CreateKeyTable(string line0,ref List<string> KeyList)
	{
		KeyList.Clear();
		// Empty fields are skipped, so a trailing comma adds no key.
		string[] tmp= line0.Split(new char[]{','});
		for(int i=0;i<tmp.Length;i++){
			if(tmp[i]!=string.Empty)
			{
				KeyList.Add(tmp[i]);
			}
		}
	}

	void WriteKeyTable(List<string> KeyList)
	{
		string[] tmp=File.ReadAllLines(_path);
		if(tmp.Length==0)return;
		if(KeyList.Count==0)return;


		string line0=tmp[0];
		string newkey= KeyList[0];
		for(int i=1;i<KeyList.Count;i++)
		{
			newkey+="," + KeyList[i];
		}
		// The header is only rewritten when the new key line contains the old header text, e.g.
		// "Index,a" contains "Index". Otherwise an error is logged and the file is left unchanged.
		if(!newkey.Contains(line0))
		{
			Debug.LogError(string.Format(EyeLocale.GetLocalText("5234"))+"： \nline0:"+line0+"\nnewad:"+newkey);
			return ;
		}
		// The data rows are joined after the new header so that the whole file can be written back
		// in one append.
		for(int i=1;i<tmp.Length;i++){
			newkey+="\n"+tmp[i];
		}

		//重寫第一行
		CreateCSVFormat(_path);
		WriteCSVLine(_path,newkey);

		tmp=null;
		Debug.Log("Write New　key Success");
		GC.Collect();
	}
}
