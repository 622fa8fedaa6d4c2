/*
 * One row of a compressed table. It holds one int per column: values below COMPRESSSCV_TYPE are
 * the cell's integer, and higher values index the ContentArray shared with the owning
 * sdCompressCSV. Column names resolve through the shared KeyTable to a cell index. Keys missing
 * from KeyTable, or whose column is marked CONTENTTYPE_EMPTY, live in ExtKeys and ExtValues, which
 * grow when such keys are assigned. Index-based access sees the packed cells first and the extra
 * values after them. Only integer cells can be overwritten.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sdCompressCSVItem : sdHashtable
{
    protected int[] Values;

    public object[] ContentArray;

    public Hashtable ExtKeys;
    public List<object> ExtValues;

    public sdCompressCSVItem()
    {

    }

    private static int[] intnull = new int[1];
    private static string[] stringnull = new string[] { string.Empty };
    private static float[] floatnull = new float[1];

    /// <summary>
    /// compress csv 中id可能会为0， 所以原来的检查逻辑不成立
    /// </summary>
    public void Load(int[] text)
    {
        // The array is kept by reference, and ContentArray must be set before this call. A first
        // cell of 42 gives key "42" and id 42. An encoded first cell gives a string key from
        // ContentArray and id -1.
        Values = text;

        int type = Values[0];
        if (type >= sdCompressCSV.COMPRESSSCV_TYPE)
        {
            key = (string)ContentArray[type - sdCompressCSV.COMPRESSSCV_TYPE];
            this.id = -1;
        }
        else
        {
            key = type.ToString();
            id = type;
        }
    }

    /// <summary>
    /// for the sake of combine csv file.
    /// </summary>
    /// <param name="text"></param>
    public void CloneValue(int[] text)
    {
        // Cloning gives this row its own cells, so writing an int cell here leaves the source row
        // unchanged.
        this.Values = (int[])text.Clone();
    }
    /// <summary>
    /// for the sake of combine csv file.
    /// </summary>
    public int[] GetValues()
    {
        // Returns the live array, so changes made to it show up in this row.
        return this.Values;
    }
    public override int Count
    {
        // Packed cells plus any extra values added later through the indexer.
        get { return this.Values.Length + (ExtValues == null ? 0 : this.ExtValues.Count); }
    }

    public override object this[object key]
    {
        get
        {
            if (KeyTable == null)
                return null;
            object v = KeyTable[key];
            if (v != null)
            {
                // With the offset 0x7F000000, a cell of 25 returns the int 25, a cell of
                // 0x7F000002 returns ContentArray[2], and 0x7FFFFF01 or higher returns null.
                if ((int)v != sdCompressCSV.CONTENTTYPE_EMPTY)
                {
                    int index = this.Values[(int)v];
                    if (index < sdCompressCSV.COMPRESSSCV_TYPE)
                    {
                        return index;
                    }
                    else
                        if (index < sdCompressCSV.CONTENTTYPE_INTARRAY_NULL)
                        {
                            return ContentArray[index - sdCompressCSV.COMPRESSSCV_TYPE];
                        }
                        else
                        {
                            // int[] is null
                            return null;
                        }
                }
                else
                {
                    // A column marked empty that has no extra value yet reads as 0, whereas a
                    // completely unknown key reads as null.
                    if (ExtKeys == null)
                        return 0;
                    v = ExtKeys[key];
                    if (v == null)
                        return 0;
                    return ExtValues[(int)v];
                }
            }
            else
            {
                if (ExtKeys == null)
                    return null;
                v = ExtKeys[key];
                if (v == null)
                    return null;
                return ExtValues[(int)v];
            }
        }
        // Only plain-int cells can be written, and value must then be an int. Keys for
        // empty-marked columns and unknown keys go into ExtKeys, which is created on first use.
        set
        {
            if (KeyTable == null)
                return;
            object v = KeyTable[key];
            if (v != null)
            {
                int i = (int)v;
                if (i != sdCompressCSV.CONTENTTYPE_EMPTY)
                {
                    int temp = this.Values[i];
                    if (temp < sdCompressCSV.COMPRESSSCV_TYPE)
                    {
                        this.Values[i] = (int)value;
                        return;
                    }
                    else if (temp < sdCompressCSV.CONTENTTYPE_INTARRAY_NULL)
                    {
                        Debug.LogWarning("sdCompressCSVItem: can't set string or array!!!");
                        return;
                    }
                    else
                    {
                        // int[] is null
                        Debug.LogError("sdCompressCSVItem: can't set null array !!!");
                        return;
                    }
                }
                else
                {
                    if (ExtKeys == null)
                    {
                        ExtKeys = new Hashtable();
                        ExtValues = new List<object>();
                    }
                    v = ExtKeys[key];
                    if (v == null)
                    {
                        // ExtKeys.Count is read before the new entry is stored, so it equals the
                        // position the value takes in ExtValues. This keeps the two in step.
                        ExtKeys[key] = ExtKeys.Count;
                        ExtValues.Add(value);
                        return;
                    }
                    else
                    {
                        ExtValues[(int)v] = value;
                        return;
                    }
                }
            }
            else
            {
                if (ExtKeys == null)
                {
                    ExtKeys = new Hashtable();
                    ExtValues = new List<object>();
                }
                v = ExtKeys[key];
                if (v == null)
                {
                    ExtKeys[key] = ExtKeys.Count;
                    ExtValues.Add(value);
                    return;
                }
                else
                {
                    ExtValues[(int)v] = value;
                    return;
                }

            }
        }
    }

    /// <summary>
    /// Clears only the extra values; the packed cells stay.
    /// </summary>
    public override void Clear()
    {
        if (ExtKeys != null)
        {
            ExtKeys.Clear();
            ExtValues.Clear();
        }
    }

    /// <summary>
    /// Returns false whenever KeyTable is null, even if ExtKeys holds the key.
    /// </summary>
    public override bool ContainsKey(object key)
    {
        if (KeyTable == null)
            return false;
        bool contains = KeyTable.ContainsKey(key);
        if (!contains && ExtKeys != null)
            contains = ExtKeys.ContainsKey(key);
        return contains;
    }

    public override bool Contains(object key)
    {
        return ContainsKey(key);
    }

    public override void Remove(object key)
    {
    }

    /// <summary>
    /// Positions past the packed cells read ExtValues at idx minus Values.Length. For example, with
    /// 10 cells, idx 12 reads ExtValues[2]. Before any extra value exists, such positions return 0
    /// rather than null.
    /// </summary>
    public override object ValueByIndex(int idx)
    {
        if (idx < 0)
            return null;
        if (idx < this.Values.Length)
        {
            int index = this.Values[idx];
            if (index < sdCompressCSV.COMPRESSSCV_TYPE)
            {
                return index;
            }
            else
                if (index < sdCompressCSV.CONTENTTYPE_INTARRAY_NULL)
                {
                    return ContentArray[index - sdCompressCSV.COMPRESSSCV_TYPE];
                }
                else
                {
                    // int[] is null
                    return null;
                }
        }
        if (ExtValues == null)
            return 0;
        idx -= this.Values.Length;
        if (idx < ExtValues.Count)
        {
            return ExtValues[idx];
        }
        return null;
    }

    /// <summary>
    /// Packed cells accept an int, or a string that parses as one. The raw int is stored, so a
    /// value at or above COMPRESSSCV_TYPE would later read back as a ContentArray reference.
    /// </summary>
    public override void SetValue(int idx, object val)
    {
        if (idx < 0)
            return;
        if (idx < this.Values.Length)
        {
            if (val.GetType() == typeof(int))
            {
                this.Values[idx] = (int)val;
            }
            else if (val.GetType() == typeof(string))
            {
                int v = 0;
                if (int.TryParse((string)val, out v))
                    this.Values[idx] = v;
                else
                {
                    Debug.Log("sdCompressCSVItem: can't set string !!!");
                    return;
                }
            }
            else
            {
                Debug.Log("sdCompressCSVItem: can't set string !!!");
                return;
            }
            return;
        }
        if (ExtValues == null)
            return;
        idx -= this.Values.Length;
        if (idx < ExtValues.Count)
        {
            ExtValues[idx] = val;
        }
    }

    /// <summary>
    /// Finds the name by scanning KeyTable, or ExtKeys, for the entry whose stored index equals
    /// idx. The cost grows with the number of columns.
    /// </summary>
    public override string KeyByIndex(int idx)
    {
        if (idx < 0)
            return null;

        if (idx < this.Values.Length)
        {
            foreach (System.Collections.DictionaryEntry v in KeyTable)
            {
                if ((int)v.Value == idx)
                    return (string)v.Key;
            }
        }
        if (ExtValues == null)
            return null;

        idx -= this.Values.Length;
        if (idx < ExtValues.Count)
        {
            foreach (System.Collections.DictionaryEntry v in ExtKeys)
            {
                if ((int)v.Value == idx)
                    return (string)v.Key;
            }
        }
        return null;
    }
}
