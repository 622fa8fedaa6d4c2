/*
 * Static shared state, a user name and two hash tables, plus a Debug.Log wrapper.
 */
using UnityEngine;
using System.Collections;

public class SDGlobal
{
	public static string ptUserName = string.Empty;
	public static Hashtable tmpBag = new Hashtable();
	public static Hashtable msMonsterDropTable = new Hashtable();

	public static void Log(string msg)
	{
		Debug.Log(msg);
	}
}
