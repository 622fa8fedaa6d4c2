/*
 * Shows the summed attribute bonuses of the main character's equipped fashion items.
 * RefreshFProperty first adds up each item's own properties into info and counts equipped pieces
 * per suit ID. It then looks up suit bonus tiers in the suit config table. It lays out up to two
 * section cells in panel: one for the per-item totals in two label columns, and one after it for
 * suit bonuses in a single column. Section and label cells are reused by name, created when
 * missing and hidden when unused.
 */
using UnityEngine;
using System.Collections;

public class FPropertyWnd : MonoBehaviour
{
    /// <summary>
    /// Parent of the section cells, which are named item0, item1 and so on.
    /// </summary>
    Transform panel;
    /// <summary>
    /// Section prefab. It is named item0, so it is reused as the first section shown.
    /// </summary>
    GameObject template;
    /// <summary>
    /// Label prefab inside the template. Its y is where label rows start within a section.
    /// </summary>
    GameObject label_template;

    void Awake()
    {
        GameObject frameWnd = GameObject.Find("FashionProWnd(Clone)");

        GameObject btn_close = (GameObject)frameWnd.transform.Find("Sprite_title/btn_close").gameObject;
        UIEventListener.Get(btn_close).onClick = Close_wnd;

		GameObject bg_grey = (GameObject)frameWnd.transform.Find("bg_grey").gameObject;
        UIEventListener.Get(bg_grey).onClick = Close_wnd;

        GameObject btn_confirm = (GameObject)frameWnd.transform.Find("Sprite_bottom/Btn_confirm").gameObject;
        UIEventListener.Get(btn_confirm).onClick = Close_wnd;

        panel = frameWnd.transform.FindChild("panel");
        template = panel.transform.FindChild("item0").gameObject;
        label_template = template.transform.FindChild("label_root/Label0").gameObject;

    }

    public void Close_wnd(GameObject obj)
    {
        Singleton<sdUICharacter>.Instance.ShowFPropertyWnd(false);
    }

	/// <summary>
	/// Returns at once when no main character exists. Section and label cells from earlier calls
	/// are hidden, not destroyed.
	/// </summary>
	public void RefreshFProperty()
	{
		if(null ==Singleton<sdGlobalDatabase>.Instance.mainChar)
			return;
		Hashtable info = new Hashtable();
        Hashtable suitNum = new Hashtable();
        // Each equipped item adds its template's properties to info, keyed by property name.
        foreach (DictionaryEntry item in Singleton<sdGlobalDatabase>.Instance.mainChar.fashionInfo)
        {
            sdGameItem gameItem = item.Value as sdGameItem;
            
            sdItemProperty itemProperty = sdConfDataMgr.Instance().GetItemById(gameItem.templateID);
            if (itemProperty == null)
                continue;

            // 单件属性            
            Hashtable curInfo = sdConfDataMgr.Instance().GetProperty(gameItem.templateID);
            if (curInfo == null)
                continue;

            foreach (DictionaryEntry curItem in curInfo)
            {
                // A property given by several items is summed. Example: two items each giving 10
                // of one property show it as +20.
                if (info.ContainsKey(curItem.Key))
                {
                    int value = (int)(info[curItem.Key]);
                    info[curItem.Key] = value + (int)curItem.Value;
                }
                else
                {
                    info[curItem.Key] = (int)curItem.Value;
                }
            }

            // 统计套装个数

            if (suitNum.ContainsKey(itemProperty.SuitID))
            {
                // Counts pieces per SuitID. The count decides how many suit tiers apply further
                // down.
                suitNum[itemProperty.SuitID] = (int)suitNum[itemProperty.SuitID] + 1;
            }
            else
            {
                suitNum[itemProperty.SuitID] = 1;
            }
        }
        
        int nItems = 0;
        int nProps = 0;
        // Running vertical position for the next section.
        float y = template.transform.localPosition.y;
        //装备属性
        if (info.Count > 0)
        {
            GameObject labelgo = null;
            // The item section always takes cell item0.
            Transform labelchild = panel.FindChild("item" + nItems.ToString());
            if (null != labelchild)
            {
                // 表格已建过
                labelgo = labelchild.gameObject;
            }
            else
            {
                // 新建表格
                labelgo = Instantiate(template) as GameObject;
                labelgo.transform.parent = panel;
            }
            labelgo.name = "item" + nItems.ToString();
            labelgo.transform.localPosition = new Vector3(template.transform.localPosition.x, y, template.transform.localPosition.z);
            labelgo.transform.localRotation = Quaternion.identity;
            labelgo.transform.localScale = Vector3.one;
			
			labelgo.transform.FindChild("Sprite_type/Sprite_bg/Sprite_name").GetComponent<UISprite>().spriteName = "Tszsx";
            labelgo.SetActive(true);
            // Label rows restart at the label template's y inside the section.
            y = label_template.transform.localPosition.y;
            Transform root = labelgo.transform.FindChild("label_root");
            foreach (DictionaryEntry pair in info)
            {
                string propName = pair.Key.ToString();
                if (propName.Length > 0)
                {
                    GameObject labelchild2 = null;
                    Transform labelchild3 = root.FindChild("Label" + nProps.ToString());
                    if (null != labelchild3)
                    {
                        // 表格已建过
                        labelchild2 = labelchild3.gameObject;
                    }
                    else
                    {
                        // 新建表格
                        labelchild2 = Instantiate(label_template) as GameObject;
                        labelchild2.transform.parent = root;
                    }
                    labelchild2.name = "Label" + nProps.ToString();
                    // Even-numbered labels go in the left column and odd ones 220 units to the
                    // right, and y drops 40 after each pair. Example: labels 0 and 1 share a row,
                    // and label 2 starts the next.
                    labelchild2.transform.localPosition = new Vector3(((nProps % 2) == 0) ? label_template.transform.localPosition.x : label_template.transform.localPosition.x + 220.0f, y, label_template.transform.localPosition.z);
                    labelchild2.transform.localScale = Vector3.one;
                    labelchild2.transform.localRotation = Quaternion.identity;
                    labelchild2.SetActive(true);
                    // NGUI colour codes show the name in white and the value in green.
                    labelchild2.GetComponent<UILabel>().text = "[ffffff]" + propName + "：[00ff00]+" + pair.Value.ToString();
                    nProps++;

                    if ((nProps % 2) == 0)
                    {
                        y -= 40.0f;
                    }
                }
            }
            int nShown = nProps;

            // Hides labels left from a longer earlier list.
            for (; nProps < root.childCount; ++nProps)
            {
                Transform child = root.FindChild("Label" + nProps.ToString());
                if (null != child)
                    child.gameObject.SetActive(false);
            }

            nItems++;
            // Places the next section below this one: 40 per label row, rounded up by integer
            // division, plus 50. Example: 5 labels give (6/2)*40 + 50 = 170 units below this
            // section.
            y = labelgo.transform.localPosition.y - ((nShown + 1) / 2 * 40 + 50);
        }
        //套装属性
        sdHashtable allSuit = sdConfDataMgr.Instance().GetTable("dmdssuitconfig.suits");
        Hashtable addSuitsP = new Hashtable();
		foreach (DictionaryEntry pair in suitNum)
		{
			if (!allSuit.ContainsKey(pair.Key))
				continue;
            sdHashtable suitItem = allSuit[pair.Key] as sdHashtable;
            // A suit with n pieces gets every tier from 1 to n, so tier bonuses add up. Example: 2
            // pieces add the values of both SuitSap1.Show and SuitSap2.Show.
            for (int i = 1; i <= (int)pair.Value; ++i )
            {
                if (!suitItem.ContainsKey("SuitSap" + i.ToString() + ".Show"))
                    continue;

                string props = suitItem["SuitSap" + i.ToString() + ".Show"].ToString();
                if (props.Length == 0)
                    continue;

                // Each tier is text of the form name+number. Anything that does not split into
                // exactly two parts is logged and skipped.
                string[] array = props.Split(new char[] { '+' });

                if (array.Length != 2)
                {
                    Debug.Log("RefreshFProperty array length < 2");
                    continue;
                }

                
				if (addSuitsP.ContainsKey(array[0]))
				{
					// The same name from different tiers or suits is summed. int.Parse throws
					// FormatException if the number part is not an integer.
					addSuitsP[array[0]] = int.Parse(array[1]) + (int)addSuitsP[array[0]];
				}
				else
				{
					addSuitsP[array[0]] = int.Parse(array[1]);
				}
            }          
        }

        if (addSuitsP.Count > 0)
        {
            GameObject labelgo = null;
            // The suit section takes the next cell: item1 after an item section, or item0 if there
            // was none.
            Transform labelchild = panel.FindChild("item" + nItems.ToString());
            if (null != labelchild)
            {
                // 表格已建过
                labelgo = labelchild.gameObject;
            }
            else
            {
                // 新建表格
                labelgo = Instantiate(template) as GameObject;
                labelgo.transform.parent = panel;
            }
            labelgo.name = "item" + nItems.ToString();
            labelgo.transform.localPosition = new Vector3(template.transform.localPosition.x, y, template.transform.localPosition.z);
			labelgo.transform.localRotation = Quaternion.identity;
			labelgo.transform.localScale = Vector3.one;
			
			labelgo.transform.FindChild("Sprite_type/Sprite_bg/Sprite_name").GetComponent<UISprite>().spriteName = "Ttzsx";
			labelgo.SetActive(true);
			
            y = label_template.transform.localPosition.y;
			// Label numbering restarts because this section has its own label_root.
			nProps = 0;
            Transform root = labelgo.transform.FindChild("label_root");
            foreach (DictionaryEntry pair in addSuitsP)
            {
                string propName = pair.Key.ToString();
                if (propName.Length > 0)
                {
                    GameObject labelchild2 = null;
                    Transform labelchild3 = root.FindChild("Label" + nProps.ToString());
                    if (null != labelchild3)
                    {
                        // 表格已建过
                        labelchild2 = labelchild3.gameObject;
                    }
                    else
                    {
                        // 新建表格
                        labelchild2 = Instantiate(label_template) as GameObject;
                        labelchild2.transform.parent = root;
                    }
					// Single column, with each label 40 units below the previous one.
					labelchild2.transform.localPosition = new Vector3(label_template.transform.localPosition.x, y, label_template.transform.localPosition.z);
					labelchild2.transform.localScale = Vector3.one;
					labelchild2.transform.localRotation = Quaternion.identity;
					labelchild2.name = "Label" + nProps.ToString();
                    labelchild2.SetActive(true);
                    labelchild2.GetComponent<UILabel>().text = pair.Key.ToString() + "：+" + pair.Value.ToString();
                    y -= 40.0f;
                    nProps++;
                }
            }

            for (; nProps < root.childCount; ++nProps)
            {
                Transform child = root.FindChild("Label" + nProps.ToString());
                if (null != child)
                    child.gameObject.SetActive(false);
            }
            nItems++;
        }

        // Hides section cells beyond those used in this refresh.
        for (; nItems < panel.transform.childCount;++nItems )
        {
            Transform child = panel.FindChild("item" + nItems.ToString());
            if (null != child)
               child.gameObject.SetActive(false);
        }

        // rename
        for (int i = 0; i < info.Count; ++i)
        {
            // Only cell item1 is changed, and only when info holds at least two properties. Its
            // header's localization component is switched off before its label text is set to
            // local text 238.
            Transform z = panel.FindChild("item" + i.ToString());
            if (i == 1 && null != z)
            {
                UILocalize loc = z.transform.FindChild("Sprite_type/Sprite_bg/Sprite_name").GetComponentInChildren<UILocalize>();
                if( null != loc )
                    loc.enabled = false;

                UILabel util = z.transform.FindChild("Sprite_type/Sprite_bg/Sprite_name").GetComponentInChildren<UILabel>();
                if (null != util)
                    util.text = string.Format(EyeLocale.GetLocalText("238"));
            }
        }
	}
}
