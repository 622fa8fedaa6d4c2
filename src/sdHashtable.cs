/*
 * Base table for CSV data. Values live in the list wi, and KeyTable maps a key's hash to a
 * position in wi: strings are hashed with StringHash.BKDR, other keys with GetHashCode. Load
 * splits one comma-separated line into cells, taking the first cell as key and, when it parses as
 * an int, as id. The indexer, ContainsKey, Contains and Remove all hash keys the same way, so any
 * two keys with equal hashes address the same cell. Subclasses override these virtual members to
 * change storage and lookup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sdHashtable
{
    public Hashtable KeyTable;
    public string key;
    public List<string> HeaderString;
    public int id = -1;
    protected List<object> wi = new List<object>();

    public sdHashtable()
    {

    }

    virtual public int Count
    {
        get { return wi.Count; }
    }
    virtual public void Load(string text, bool needReplace = false)
    {
        string[] args = text.Split(',');
        if (args.Length > 0)
        {
            key = args[0];
            // TryParse writes 0 on failure, so id is set back to -1 here. For example, "abc,5"
            // gives key "abc" and id -1, while "12,5" gives key "12" and id 12.
            if (!int.TryParse(args[0], out id))
                id = -1;
        }
        else
            key = string.Empty;
        // Cells are appended to whatever wi already holds; Load does not clear it first.
        this.wi.Capacity = args.Length;
        for (int i = 0; i < args.Length; ++i)
        {
            this.wi.Add(args[i]);
        }
    }

    virtual public object this[object key]
    {
        get
        {
            if (key == null)
                return null;
            if (KeyTable == null)
                KeyTable = new Hashtable();
            int hash = 0;
            if (key.GetType() == typeof(string))
                hash = StringHash.BKDR(key as string);
            else
                hash = key.GetHashCode();
            object v = KeyTable[hash];
            if (v == null)
                return null;
            // This happens when rows share a header KeyTable but hold fewer cells. With five
            // columns, the row "1,a" returns null for columns 2 to 4.
            if ((int)v >= wi.Count)
                return null;
            return wi[(int)v];
        }
        set
        {
            if (key == null)
                return;
            if (KeyTable == null)
                KeyTable = new Hashtable();
            int hash = 0;
            if (key.GetType() == typeof(string))
                hash = StringHash.BKDR(key as string);
            else
                hash = key.GetHashCode();
            // An existing key is overwritten in place. A new key takes the position wi.Count and
            // is recorded in HeaderString when that list is set. With a KeyTable shared by many
            // rows, the new mapping applies to every row, and rows without that cell return null
            // through the bounds check.
            object v = KeyTable[hash];
            if (v != null)
            {
                wi[(int)v] = value;
                return;
            }
            int i = wi.Count;
            KeyTable[hash] = i;
            wi.Add(value);
            if (HeaderString != null)
                this.HeaderString.Add(key.ToString());
            OnAdd(key,value);
        }
    }

    virtual public void Clear()
    {

    }

    virtual public bool ContainsKey(object key)
    {
        // Creates an empty KeyTable on first use, so the result is then false.
        if (KeyTable == null)
            KeyTable = new Hashtable();

        int hash = 0;
        if (key.GetType() == typeof(string))
            hash = StringHash.BKDR(key as string);
        else
            hash = key.GetHashCode();
        return KeyTable.ContainsKey(hash);
    }

    virtual public bool Contains(object key)
    {
        if (KeyTable == null)
            KeyTable = new Hashtable();

        int hash = 0;
        if (key.GetType() == typeof(string))
            hash = StringHash.BKDR(key as string);
        else
            hash = key.GetHashCode();
        return KeyTable.ContainsKey(hash);
    }

    virtual protected void OnAdd(System.Object key,object val)
    { }

    /// <summary>
    /// Removes only the mapping and nulls the cell. wi does not shrink, so other positions and
    /// Count stay the same.
    /// </summary>
    virtual public void Remove(object key)
    {
        if (KeyTable != null)
        {
            int hash = 0;
            if (key.GetType() == typeof(string))
                hash = StringHash.BKDR(key as string);
            else
                hash = key.GetHashCode();
            object v = KeyTable[hash];
            if (v != null)
            {
                int idx = (int)v;
                KeyTable.Remove(hash);
                if (idx >= 0 && idx < this.wi.Count)
                {
                    this.wi[idx] = null;
                }
            }
        }
    }

    virtual public object ValueByIndex(int idx)
    {
        if (idx < 0 ||  idx >= this.wi.Count)
            return null;
        return this.wi[idx];
    }

    virtual public void SetValue(int idx,object val)
    {
        if (idx < 0 || idx >= this.wi.Count)
            return ;
        this.wi[idx] = val;
    }

    /// <summary>
    /// Reads column names from HeaderString, which must be set before this call.
    /// </summary>
    virtual public string KeyByIndex(int idx)
    {
        if (idx < 0 || idx >= this.HeaderString.Count)
            return null;
        return this.HeaderString[idx];
    }

    /// <summary>
    /// Appends a cell without any key mapping. sdCSVFile.AddKeyValue uses it to extend every row
    /// with a new column.
    /// </summary>
    public void _AddValue(object obj)
    {
        this.wi.Add(obj);
    }
}
