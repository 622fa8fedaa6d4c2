/*
 * Parses comma-separated text into a table of rows. The first line becomes the header: each column
 * name is hashed into HeaderTable, which maps the hash to the column index. Each later line
 * becomes an sdHashtable row stored in the inherited list wi. Every row shares this file's
 * HeaderTable and HeaderString, so a lookup by column name on any row goes through the same index
 * map. KeyTable maps each row's integer id, or the hash of its first cell when that cell is not an
 * integer, to the row's position in wi.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class sdCSVFile : sdHashtable
{
    /// <summary>
    /// Hides the base field of the same name. The base indexer setter reads the base field, which
    /// stays null on an sdCSVFile, so new string keys reach this list only through OnAdd.
    /// </summary>
    public new List<string> HeaderString;
    public Hashtable HeaderTable = new Hashtable();

    public sdCSVFile()
    {
        KeyTable = new Hashtable();
    }

    public override void Load(string text, bool needReplace = false)
    {
        // Turns CRLF into LF so that a trailing carriage return is not left on the last cell of
        // every line.
        text = text.Replace("\r\n", "\n");

        // RemoveEmptyEntries drops blank lines, including the one after a final newline. lines[0]
        // is read with no check, so the text must hold at least one non-empty line.
        string[] lines = text.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        string[] headers = lines[0].Split(',');
        this.HeaderString = new List<string>();
        for (int i = 0; i < headers.Length; ++i)
        {
            // Only the hash of each name is kept. For the header "id,name,hp", the hash of "name"
            // maps to 1. If a name appears twice, the later index wins in HeaderTable, while
            // HeaderString keeps both entries.
            HeaderTable[StringHash.BKDR(headers[i])] = i;
            HeaderString.Add(headers[i]);
        }
        for (int i = 1; i < lines.Length; ++i)
        {
            sdHashtable v = new sdHashtable();
            v.KeyTable = HeaderTable;
            v.HeaderString = this.HeaderString;
            v.Load(lines[i]);
            // id is -1 when the first cell is not an integer. For example, row "1001,Sword" is
            // keyed by 1001, while row "abc,Sword" is keyed by the hash of "abc". If two rows
            // share a key, the later row takes the KeyTable entry, but both rows stay in wi.
            if (v.id == -1)
            {
                // wi.Count is read before the Add below, so it is the position the row is about to
                // take.
                KeyTable[StringHash.BKDR(v.ValueByIndex(0) as string)] = wi.Count;
            }
            else
                KeyTable[v.id] = wi.Count;
            wi.Add(v);
        }
    }

    /// <summary>
    /// Static entry point. The callback receives the file name and either the parsed file or null.
    /// testMode loads the asset at once from under "Assets/"; otherwise sdResourceMgr loads it, and
    /// bFast is passed on as 1 or 0.
    /// </summary>
    static public void Load(string filename, CSVLoadCallBack cb, bool bFast, bool testMode = false)
    {
        ResLoadParams param = new ResLoadParams();
        param.userdata0 = cb;
        param.info = filename;
        if (testMode)
        {
            UnityEngine.Object obj = Resources.LoadAssetAtPath("Assets/"+filename, typeof(TextAsset));
            OnLoadFile(param, obj);
        }
        else
        {
            Singleton<sdResourceMgr>.Instance.LoadResource(filename, OnLoadFile, param, typeof(TextAsset), bFast ? 1 : 0);
        }
    }

    /// <summary>
    /// Takes the callback back out of userdata0 and calls it without a null check, so callers must
    /// supply one.
    /// </summary>
    static void OnLoadFile(ResLoadParams param, UnityEngine.Object obj)
    {
        CSVLoadCallBack cb = (CSVLoadCallBack)param.userdata0;
        if (obj == null)
        {
            cb(param.info, null);
            return;
        }
        TextAsset text = obj as TextAsset;
        sdCSVFile v = new sdCSVFile();
        v.Load(text.text);
        cb(param.info, v);
        return;
    }

    /// <summary>
    /// Adds a column only if its name is new, then appends val to every row. The new column's index
    /// is the old HeaderString.Count, so val lines up with it only in rows that hold one cell per
    /// existing column. For a name that already exists, nothing changes.
    /// </summary>
    public void AddKeyValue(string key, System.Object val)
    {
        int hash = StringHash.BKDR(key);
        System.Object o = HeaderTable[hash];
        if (o == null)
        {
            HeaderTable[hash] = this.HeaderString.Count;
            this.HeaderString.Add(key);
            for (int i = 0; i < wi.Count; ++i)
            {
                sdHashtable item = wi[i] as sdHashtable;
                item._AddValue(val);
            }
        }
    }

    public void Clear()
    {
        
    }

    /// <summary>
    /// Records only string keys, because HeaderString holds column names.
    /// </summary>
    protected override void OnAdd(System.Object key, object val)
    {
        if (key.GetType() == typeof(string))
        {
            this.HeaderString.Add(key as string);
        }
    }
    /// <summary>
    /// Returns the key of the row at that position (its first cell), not a column name as the base
    /// version does.
    /// </summary>
    public override string KeyByIndex(int idx)
    {
        if (idx < 0 || idx >= wi.Count)
            return null;
        sdHashtable e = wi[idx] as sdHashtable;
        return e.key;
    }
}
