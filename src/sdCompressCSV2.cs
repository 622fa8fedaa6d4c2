/*
 * Loads a binary asset that holds either one string array, or a key array followed by a value
 * array. It passes the callback either the string[] itself or a Hashtable built by pairing keys[i]
 * with vals[i]. No instance is ever built: the class only provides the static load entry point and
 * its completion handler.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class sdCompressCSV2
{
    public sdCompressCSV2()
    {
    }

    static public void Load(string filename, CompressCSV2LoadCallBack cb, bool bFast, bool testMode = false)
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
        CompressCSV2LoadCallBack cb = (CompressCSV2LoadCallBack)param.userdata0;
        if (obj == null)
        {
            // With a null asset the callback gets null. The text null check below then skips
            // parsing, so the callback runs only once.
            cb(param.info, null);
        }
        TextAsset text = obj as TextAsset;
        if (null != text)
        {
            Stream stream = new MemoryStream(text.bytes);
            sdBinaryFormatter dd = new sdBinaryFormatter(text.bytes);
            object key = dd.Deserialize(stream);
            // The runtime type of the first object decides which of the two layouts follows.
            if (key.GetType() == typeof(string[]))
            {
                stream.Close();
                cb(param.info, key);
            }
            else
            {
                object val = dd.Deserialize(stream);
                stream.Close();
                object[] keys = key as object[];
                object[] vals = val as object[];
                // Keys and values are paired by position, so vals must be at least as long as
                // keys. A repeated key keeps the later value.
                Hashtable ht = new Hashtable(keys.Length);
                for (int i = 0; i < keys.Length; ++i)
                {
                    ht[keys[i]] = vals[i];
                }
                cb(param.info, ht);
            }
        }
    }
}
