/*
 * Copies the files of a source tree that are new or changed since the last run into a time-stamped
 * output folder. A binary table under the source tree records each file's last write time and
 * size. OnClick picks the source and output roots from the GameObject's name and calls Doit. Doit
 * loads the table and walks every file, skipping .svn and Temp paths, and copies the changed ones.
 * Only if something was copied does it write the table back and place a copy of it in the output.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;

public class dotrans : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Clicks on objects with any other name do nothing.
	/// </summary>
	void OnClick()
	{
        if (this.gameObject.name == "Work")
        {
            Doit("f:\\dshd\\trunk\\program\\client\\ds",
              "f:\\dshd\\trunk\\program\\client\\dsout");
        }
        else if (this.gameObject.name == "Home")
        {
            Doit("d:\\dshd\\ds",
              "d:\\dshd\\dsout");
        }
	}

    void Doit(string sourcedir, string outdir)
    {
        Debug.Log("ZTrans start: " + sourcedir + " | " + outdir);
        System.Collections.Hashtable h = null;
        // The table is an Int32 count followed by that many pairs of length-prefixed strings
        // (relative path, then key), read here and written back in the same layout below.
        string textpath = sourcedir + "\\Assets\\ZTrans\\TransTB.bytes";

        if(File.Exists(textpath))
        {
            FileStream fs = new FileStream (textpath, FileMode.Open);
            BinaryReader reader = new BinaryReader(fs);
            h = new System.Collections.Hashtable();
            int count = reader.ReadInt32();
            for (int n = 0; n < count; ++n)
            {
                string entryKey = reader.ReadString();
                h[entryKey] = reader.ReadString();
            }
            fs.Close();
        }

        if (h == null)
        {
            h = new System.Collections.Hashtable();
        }

        // The year is taken modulo 100 and every field is padded to two digits, giving a folder
        // named ds-YYMMDD-HHMM.
        string outdir2 = outdir + "\\ds-" + string.Format("{0:D2}{1:D2}{2:D2}-{3:D2}{4:D2}", DateTime.Now.Year % 100, DateTime.Now.Month,
            DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute);

        string tempstr = sourcedir + "\\Temp\\";
        bool save = false;
        string[] files = System.IO.Directory.GetFiles(sourcedir, "*",SearchOption.AllDirectories);
        for (int i = 0; i < files.Length; ++i)
        {
            if (files[i].IndexOf(".svn") != -1)
                continue;
            if (files[i].IndexOf(tempstr) != -1)
                continue;

            // dir is the path relative to sourcedir and starts with a backslash. It serves both as
            // the table key and as the suffix appended to outdir2.
            string dir = files[i].Replace(sourcedir, null);
            System.IO.FileInfo fi = new System.IO.FileInfo(files[i]);

            // A change in either the write time or the byte length makes the key differ, so the
            // file counts as modified.
            string key = fi.LastWriteTime.ToString() + "|" + fi.Length.ToString();
            if (h.ContainsKey(dir))
            {
                // Once the table file itself is recorded it is never copied here. It is copied
                // with overwrite at the end instead, because it is rewritten on every save.
                if (fi.Name != "TransTB.bytes" && (string)h[dir] != key)
                {
                    h[dir] = key;

                    string destdir = fi.DirectoryName.Replace(sourcedir, outdir2);
                    System.IO.Directory.CreateDirectory(destdir);
                    System.IO.File.Copy(fi.FullName, outdir2 + dir);
                    save = true;
                }
            }
            else
            {
                h.Add(dir, key);
                string destdir = fi.DirectoryName.Replace(sourcedir, outdir2);
                System.IO.Directory.CreateDirectory(destdir);
                System.IO.File.Copy(fi.FullName, outdir2+dir);
                save = true;
            }
        }

        // Nothing is written when no file changed, so an unchanged tree leaves the table as it was
        // and creates no output folder.
        if(save)
        {
            FileStream fs = new FileStream (textpath, FileMode.Create);
            BinaryWriter writer = new BinaryWriter(fs);
            writer.Write(h.Count);
            foreach (System.Collections.DictionaryEntry entry in h)
            {
                writer.Write((string)entry.Key);
                writer.Write((string)entry.Value);
            }
            writer.Flush();
            fs.Close();

            System.IO.Directory.CreateDirectory(outdir2 + "\\Assets\\ZTrans\\");
            System.IO.File.Copy(textpath, outdir2 + "\\Assets\\ZTrans\\TransTB.bytes", true);
        }

        Debug.Log("ZTrans finish");
    }
}
