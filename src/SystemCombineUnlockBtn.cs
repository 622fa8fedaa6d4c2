/*
 * Tracks lock states for a button tied to several named entries, and greys it out only when all of
 * them are locked. Awake registers the button with sdSystemMgr and puts one CombineUnlockInfo per
 * name into a static map shared by every instance; OnDestroy undoes both. Callers set each entry
 * through SetCombineUnlockInfo and then call CheckUnlock. CheckUnlock reads the entries and
 * switches the lock icon, the sdRoleWndButton lock flag and message, the background tint and the
 * alpha of children named Sprite.
 */
using UnityEngine;
using System.Collections.Generic;

public class SystemCombineUnlockBtn : MonoBehaviour
{
    public string[] unlockObjNames;

    /// <summary>
    /// Keyed by entry name and shared by all instances, so a name may be held by only one live
    /// button at a time.
    /// </summary>
    static Dictionary<string, CombineUnlockInfo> combineUnlockInfoDictionary = new Dictionary<string, CombineUnlockInfo>();
    void Awake()
    {
        if (Singleton<sdSystemMgr>.Instance != null)
        {
            Singleton<sdSystemMgr>.Instance.RegisterCombine(this);
        }

        for (int i = 0; i < unlockObjNames.Length; i++)
        {
            string unlockObjName = unlockObjNames[i];
            // Dictionary.Add throws ArgumentException when the name is already present, whether it
            // is repeated in this array or held by another live button.
            combineUnlockInfoDictionary.Add(unlockObjName, new CombineUnlockInfo(unlockObjName));
        }
    }

    void OnDestroy()
    {
        if (Singleton<sdSystemMgr>.Instance != null)
        {
            Singleton<sdSystemMgr>.Instance.RomveCombine(this);
        }

        // Removes only this instance's entries from the shared map.
        for (int i = 0; i < unlockObjNames.Length; i++)
        {
            combineUnlockInfoDictionary.Remove(unlockObjNames[i]);
        }
    }


    public void SetCombineUnlockInfo(string objName, bool bLock, string lockInfo = "")
    {
        for (int i = 0; i < unlockObjNames.Length; i++)
        {
            // Names not listed for this button are ignored, so a call meant for another button
            // changes nothing here.
            if (unlockObjNames[i] == objName)
            {
                
                // The indexer throws KeyNotFoundException if the entry is absent; the entry exists
                // from Awake until OnDestroy.
                var info = combineUnlockInfoDictionary[objName];
                if (info != null)
                {
                    info.isLock = bLock;
                    info.lockInfo = lockInfo;
                }
            }
        }
    }

    public void CheckUnlock()
    {
        // Stays true only when every entry of this button is locked or no names are listed; any
        // unlocked entry makes the button open.
        bool allUnlock = true;
        string allLockInfo = string.Empty;
        // The lock message shown is that of the first locked entry in unlockObjNames order.
        CombineUnlockInfo firstinfo = null;

        //遍历两个obj，判断当前功能是否可以显示`为开启`
        for (int i = 0; i < unlockObjNames.Length; i++)
        {
            var info = combineUnlockInfoDictionary[unlockObjNames[i]];
            if (info.isLock == true)
            {
                if (firstinfo == null)
                    firstinfo = info;
            }
            else
            {
                allUnlock = false; 
            }
        }

        GameObject obj = gameObject;
        // Without an sp_lock child the method returns before touching anything, leaving the lock
        // flag, message and visuals as they were.
        Transform sp = obj.transform.FindChild("sp_lock");
        if (sp == null)
        {
            return;
        }
        if (false == allUnlock)
        {
            if (sp != null)
            {
                sp.gameObject.SetActive(false);
            }
            // Needs an sdRoleWndButton on this object and a Background child carrying a UISprite.
            obj.GetComponent<sdRoleWndButton>().mSystemLock = false;
            //功能开启的设置隐藏锁和描述

            UISprite _backsp = obj.transform.FindChild("Background").GetComponent<UISprite>();
            _backsp.color = new Color(1.0f, 1.0f, 1.0f);

            // Only children named exactly Sprite are touched; a UISprite takes precedence over a
            // UITexture, and a child with neither is skipped.
            for (int i = 0; i < obj.transform.childCount; i++)
            {
                Transform tf = obj.transform.GetChild(i);
                if (tf.name == "Sprite")
                {
                    if (tf.GetComponent<UISprite>() != null)
                    {
                        tf.GetComponent<UISprite>().alpha = 1.0f;
                    }
                    else if (tf.GetComponent<UITexture>() != null)
                    {
                        tf.GetComponent<UITexture>().alpha = 1.0f;
                    }
                    else
                    {
                    }
                    
                    
                }

            }
        }
        else
        {
            //功能未开启的设置显和描述
            for (int i = 0; i < obj.transform.childCount; i++)
            {
                Transform tf = obj.transform.GetChild(i);
                if (tf.name == "Sprite")
                {
                    if (tf.GetComponent<UISprite>() != null)
                    {
                        tf.GetComponent<UISprite>().alpha = 0.0f;
                    }
                    else if (tf.GetComponent<UITexture>() != null)
                    {
                        tf.GetComponent<UITexture>().alpha = 0.0f;
                    }
                    else
                    {
                    }
                    
                    
                }

            }
            if (sp != null)
            {
                sp.gameObject.SetActive(true);
            }           
            obj.GetComponent<sdRoleWndButton>().mSystemLock = true;

            // An empty name list lands in this branch with firstinfo null, so the button is locked
            // but keeps its previous message.
            if (firstinfo != null)
            {
                obj.GetComponent<sdRoleWndButton>().mSystemLockInfo = firstinfo.lockInfo;
            }


            UISprite _backsp = obj.transform.FindChild("Background").GetComponent<UISprite>();
            // The 0.7 grey marks the locked state; the open branch restores full white.
            _backsp.color = new Color(0.7f, 0.7f, 0.7f);
        }

    }

}
