/*
 * Collecting-book entry: type and mark enums, ids, grade, mark, and arrays of five condition and
 * seven group numbers and texts.
 */
using UnityEngine;

public class col_data
{
    public enum eType
    {
        pet, avatar
    }

    public enum eMark
    {
        normal, newArrival, sale, hot
    }

    public const int C_MAX = 5;
    public const int G_MAX = 7;

    public int IDX;
	public int ItemId;
	public int Grade;
    public eMark mark_type;
    public int[] C_num = new int[C_MAX];
    public string[] C_text = new string[C_MAX];

    public int[] G_num = new int[G_MAX];
    public string[] G_text = new string[G_MAX];

	public string str_get_info = string.Empty;
}
