/*
 * Keeps four sub-menu panels and a shared block screen, reached through a static instance set in
 * Awake. ShowSubMenuBtn toggles the requested panel and closes the rest, leaving at most one open,
 * and shows the block screen beneath an opened panel. Clicking the block screen
 * (BlockScreen.OnClick) hides it and calls CloseSubMenuBtnAll. Enabling the manager also closes
 * everything.
 */
using System.Collections.Generic;


using UnityEngine;

public class SubMenuBtnManager : MonoBehaviour
{
    private static SubMenuBtnManager m_instance = null;
    /// <summary>
    /// Logs an error but still returns null when no instance has woken yet, so callers must run
    /// after Awake.
    /// </summary>
    public static SubMenuBtnManager Instance
    {
        get
        {
            if (m_instance == null)
                Debug.LogError("SubMenuBtnManager is null");
            return m_instance;
        }
    }

    public GameObject m_BlockScreen;
    public GameObject m_SubMenuBtn_Character;
    public GameObject m_SubMenuBtn_Community;
    public GameObject m_SubMenuBtn_Shop;
    public GameObject m_SubMenuBtn_Award;

    /// <summary>
    /// Maps each menu type to its panel; panels that are null stay in the map and are skipped
    /// wherever it is used.
    /// </summary>
    private Dictionary<eSubMenuBtn, GameObject> m_dicSubMenuBtn = new Dictionary<eSubMenuBtn, GameObject>();

    public SubMenuBtnManager()
    {
 
    }

    /// <summary>
    /// The dictionary is built from the inspector fields here, so those fields must be assigned
    /// before the object wakes.
    /// </summary>
    void Awake()
    {
        m_instance = this;

        m_dicSubMenuBtn.Add(eSubMenuBtn.Character, m_SubMenuBtn_Character);
        m_dicSubMenuBtn.Add(eSubMenuBtn.Community, m_SubMenuBtn_Community);
        m_dicSubMenuBtn.Add(eSubMenuBtn.Shop, m_SubMenuBtn_Shop);
        m_dicSubMenuBtn.Add(eSubMenuBtn.Award, m_SubMenuBtn_Award);
    }

    /// <summary>
    /// Closing on enable starts the menu with all panels and the block screen hidden.
    /// </summary>
    void OnEnable()
    {
        CloseSubMenuBtnAll();
    }

	// Use this for initialization
	void Start()
    {
	}
	
	// Update is called once per frame
	void Update()
    {
	}

    public void CloseSubMenuBtnAll()
    {
        foreach (KeyValuePair<eSubMenuBtn, GameObject> pair in m_dicSubMenuBtn)
        {
            if (pair.Value != null)
            {
                pair.Value.SetActive(false);
            }
        }

        if (m_BlockScreen != null)
        {
            m_BlockScreen.SetActive(false);
        }
        
    }

    public void ShowSubMenuBtn(eSubMenuBtn _type)
    {
        foreach (KeyValuePair<eSubMenuBtn, GameObject> pair in m_dicSubMenuBtn)
        {
            if (pair.Value != null)
            {
                // Toggle: the requested panel opens only if it was inactive; if it is already
                // open, it falls into the else branch and closes. For example, pressing Shop twice
                // opens and then closes it, and every other panel is closed either way.
                if (pair.Key == _type && !pair.Value.activeSelf)
                {
                    pair.Value.SetActive(true);

                    if (m_BlockScreen != null)
                    {
                        m_BlockScreen.SetActive(true);
                    }

                    // 시스템 오픈 체크
                    Singleton<sdSystemMgr>.Instance.CheckSystemLock();
                }
                else
                {
                    pair.Value.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Closes one panel and hides the block screen; a type with no entry is ignored.
    /// </summary>
    public void CloseSubMenuBtn(eSubMenuBtn _type)
    {
        if (m_dicSubMenuBtn.ContainsKey(_type) && m_dicSubMenuBtn[_type] != null)
        {
            m_dicSubMenuBtn[_type].SetActive(false);
        }

        if (m_BlockScreen != null)
        {
            m_BlockScreen.SetActive(false);
        }
    }


}
