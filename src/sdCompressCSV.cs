/*
 * Loads a binary table written by sdBinaryFormatter. The file holds, in order: the column names
 * with their cell indices, the row keys with their row positions, a shared content array, and then
 * one int array per row. Each row becomes an sdCompressCSVItem that shares this file's HeaderTable
 * and ContentArray. A cell is therefore either a plain int or an offset reference into
 * ContentArray. Unlike sdHashtable, lookups use the raw key objects without hashing, and the
 * indexer cannot add rows. The static Load and OnLoadFile follow the same path as the text loader
 * and also tolerate a null callback.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class sdCompressCSV : sdHashtable
{
    /// <summary>
    /// Cell values at or above this offset encode ContentArray indices, and values below it are
    /// plain ints. For example, 0x7F000003 reads as ContentArray[3]. Values from
    /// CONTENTTYPE_INTARRAY_NULL upward read as null.
    /// </summary>
    public static int COMPRESSSCV_TYPE = 0x7F000000;
    public static int CONTENTTYPE_INTARRAY_NULL = 0x7FFFFF01;
    public static int CONTENTTYPE_STRINGARRAY_NULL = 0x7FFFFF02;
    public static int CONTENTTYPE_FLOATARRAY_NULL = 0x7FFFFF03;
    /// <summary>
    /// A HeaderTable entry equal to this value marks a column that has no packed cell; items then
    /// look the key up in their ExtKeys instead.
    /// </summary>
    public static int CONTENTTYPE_EMPTY = 0x00007FFF;

    protected sdCompressCSVItem[] Values;

    public Hashtable HeaderTable;

    public object[] ContentArray;

    public sdCompressCSV()
    {
    }

    public override int Count
    {
        get { return Values.Length; }
    }

    /// <summary>
    /// The Deserialize calls must follow the write order exactly, because they all read from the
    /// same advancing stream. keys and values must have equal lengths, and so must contentKeys and
    /// contentValues.
    /// </summary>
    public void Load(byte[] text)
    {
        Stream stream = new MemoryStream(text);
        sdBinaryFormatter dd = new sdBinaryFormatter(text);
        string[] keys = (string[])dd.Deserialize(stream);
        int[] values = (int[])dd.Deserialize(stream);
        HeaderTable = new Hashtable(keys.Length);
        for (int i = 0; i < keys.Length; ++i)
        {
            HeaderTable[keys[i]] = values[i];
        }
        object[] contentKeys = (object[])dd.Deserialize(stream);
        int[] contentValues = (int[])dd.Deserialize(stream);
        KeyTable = new Hashtable(contentKeys.Length);
        for (int i = 0; i < contentKeys.Length; ++i)
        {
            KeyTable[contentKeys[i]] = contentValues[i];
        }
        ContentArray = (object[])dd.Deserialize(stream);
        // The row count is taken from KeyTable, so the file must hold exactly one row array per
        // distinct row key, in the order their positions refer to.
        int count = KeyTable.Count;
        Values = new sdCompressCSVItem[count];
        for (int i = 0; i < count; ++i)
        {
            int[] ss = (int[])dd.Deserialize(stream);
            sdCompressCSVItem e = new sdCompressCSVItem();
            e.KeyTable = HeaderTable;
            e.ContentArray = ContentArray;
            e.Load(ss);
            this.Values[i] = e;
        }
        stream.Close();
    }

    static public void Load(string filename, CompressCSVLoadCallBack cb, bool bFast, bool testMode = false)
    {
        ResLoadParams param = new ResLoadParams();
        param.userdata0 = cb;
        param.info = filename;
        if (testMode)
        {
            UnityEngine.Object obj = Resources.LoadAssetAtPath("Assets/" + filename, typeof(TextAsset));
            OnLoadFile(param, obj);
        }
        else
        {
            Singleton<sdResourceMgr>.Instance.LoadResource(filename, OnLoadFile, param, typeof(TextAsset), bFast ? 1 : 0);
        }
    }

    static void OnLoadFile(ResLoadParams param, UnityEngine.Object obj)
    {
        CompressCSVLoadCallBack cb = (CompressCSVLoadCallBack)param.userdata0;
        if (obj == null)
        {
            if (cb != null)
                cb(param.info, null);
            return;
        }
        TextAsset text = obj as TextAsset;
        sdCompressCSV v = new sdCompressCSV();
        v.Load(text.bytes);
        if (cb != null)
            cb(param.info, v);
        return;
    }

    /// <summary>
    /// Maps a row key to its position and returns that row item. It returns null before Load or for
    /// an unknown key. The setter only logs a message, so rows cannot be added here.
    /// </summary>
    public override object this[object key]
    {
        get
        {
            if (KeyTable == null)
                return null;
            object v = KeyTable[key];
            if (v == null)
                return null;
            return Values[(int)v];
        }
        set
        {
            Debug.Log("sdCompressCSV: cant add line !!!");
        }
    }

    public override bool ContainsKey(object key)
    {
        if (KeyTable == null)
            return false;
        return KeyTable.ContainsKey(key);
    }

    public override bool Contains(object key)
    {
        if (KeyTable == null)
            return false;
        return KeyTable.ContainsKey(key);
    }

    /// <summary>
    /// Index access returns the whole row item, not a cell.
    /// </summary>
    public override object ValueByIndex(int idx)
    {
        if (idx < 0 || idx >= this.Values.Length)
            return null;
        return this.Values[idx];
    }
    /// <summary>
    /// for the sake of combine csv file.
    /// </summary>
    public sdCompressCSVItem[] GetValues()
    {
        return Values;
    }
    /// <summary>
    /// Each copy gets the source row's key, its id and a cloned cell array, but it points at
    /// newCSV's HeaderTable and ContentArray. Encoded cells therefore resolve against newCSV's
    /// content, so they mean the same only where the two content arrays agree. This object's
    /// KeyTable is left untouched.
    /// </summary>
    public void CloneValues(sdCompressCSVItem[] v,sdCompressCSV newCSV)
    {
        this.Values = new sdCompressCSVItem[v.Length];
        for (int i = 0; i < v.Length; ++i)
        {
            sdCompressCSVItem csvi = new sdCompressCSVItem();
            csvi.KeyTable = newCSV.HeaderTable;
            csvi.ContentArray = newCSV.ContentArray;
            csvi.key = v[i].key;
            csvi.id = v[i].id;
            csvi.CloneValue(v[i].GetValues());
            this.Values[i] = csvi;
        }
    }
}
