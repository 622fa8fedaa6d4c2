/*
 * Drives one UILabel that shows a piece of character data chosen by strKey. On Awake the component
 * registers with the sdUICharacter singleton and binds updateFunc to a poller for the keys it
 * knows. Update runs that poller every frame. Each poller reads a ticket count or a player
 * property and rewrites the label only when the number differs from oldValue. Keys with no poller
 * are fed through Notify instead, and OnDestroy unregisters the component.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class sdUICharacterChild : MonoBehaviour
{
    /// <summary>
    /// Chooses the poller in CheckCurrentUpdateType and is compared against "MilitaryLevel" in
    /// Notify; the choice is made only once, in Awake, so the key must be set before then.
    /// </summary>
    public string strKey = string.Empty;
    public string strFormat = string.Empty;

    const int AbyssTicketID = 51;
    const int PVPTicketID = 50;

    UILabel lblItem;
    public ChildUIType type;

    string textValue = string.Empty;

    /// <summary>
    /// Last number a poller wrote; starting at -1 makes the first poll write the label unless the
    /// value it reads is itself -1.
    /// </summary>
    int	oldValue = -1;
    /// <summary>
    /// Stays null for keys not listed in CheckCurrentUpdateType, which leaves the label under
    /// Notify's control.
    /// </summary>
    System.Action updateFunc = null;


    void Awake()
    {
        lblItem = GetComponent<UILabel>();
        Singleton<sdUICharacter>.Instance.RegisterChild(this);

        CheckCurrentUpdateType();
	
    	if(lblItem == null) return;
    }

    void OnDestroy()
    {
        if (Singleton<sdUICharacter>.Instance != null)
            Singleton<sdUICharacter>.Instance.RemoveChild(this);
    }

    public string GetValue()
    {
        return textValue;
    }

    static Dictionary<string, int> ys = null;

    /// <summary>
    /// Adds group separators using the current culture, e.g. 1234567 becomes "1,234,567" and 0
    /// becomes "0".
    /// </summary>
    string GetConvertedValue(int val)
    {
        return string.Format("{0}", val.ToString("#,##0"));
    }
    void CheckCurrentUpdateType()
    {
        switch (strKey)
        {
            case "AbyssTicket":
                updateFunc = UpdateAbyssTicket;
                break;
            case "PVPTicket":
                updateFunc = UpdatePVPTicket;
                break;
            case "Cash":
            // Both keys show the combined AllCash total; the _dp keys below show Cash or NonCash
            // alone.
            case "NonCash":
                updateFunc = UpdateAllCash;
                break;
            case "Cash_dp":
                updateFunc = UpdateCashOnly;
                break;
            case "NonCash_dp":
                updateFunc = UpdateNonCashOnly;
                break;

            case "EP":
                updateFunc = UpdateEP;
                break;
            case "MaxEP":
                updateFunc = UpdateMaxEP;
                break;
        }
    }

    void UpdateAbyssTicket()
    {
        if (lblItem == null)
            return;

        int load = Singleton<sdGameItemMgr>.Instance.GetItemCount(AbyssTicketID);
        // Comparing with oldValue keeps the label text from being reassigned every frame while the
        // count is unchanged.
        if (load != oldValue)
        {
            lblItem.text = GetConvertedValue(load);
            oldValue = load;
        }
    }

    void UpdateAllCash()
    {
        if (lblItem == null)
            return;

        sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
        if (mainChar == null)
            return;
        sdPlayerProperty ppt = (sdPlayerProperty)mainChar.Property;
        if (ppt == null)
            return;

        int load = (int)ppt.AllCash;
        if (load != oldValue)
        {
            lblItem.text = GetConvertedValue(load);
            oldValue = load;
        }
    }

    void UpdatePVPTicket()
    {
        if (lblItem == null)
            return;

        int load = Singleton<sdGameItemMgr>.Instance.GetItemCount(PVPTicketID);
        if (load != oldValue)
        {
            lblItem.text = GetConvertedValue(load);
            oldValue = load;
        }
    }

    void UpdateCashOnly()
    {
        sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
        if (mainChar == null)
            return;
        sdPlayerProperty ppt = (sdPlayerProperty)mainChar.Property;
        if (ppt == null)
            return;

        if (lblItem == null)
            return;

        int load = (int)ppt.Cash;
        if (load != oldValue)
        {
            lblItem.text = GetConvertedValue(load);
            oldValue = load;
        }
    }

    void UpdateNonCashOnly()
    {
        sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
        if (mainChar == null)
            return;
        sdPlayerProperty ppt = (sdPlayerProperty)mainChar.Property;
        if (ppt == null)
            return;

        if (lblItem == null)
            return;

        int load = (int)ppt.NonCash;
        if (load != oldValue)
        {
            lblItem.text = GetConvertedValue(load);
            oldValue = load;
        }
    }

    void UpdateEP()
    {
        sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
        if (mainChar == null)
            return;
        sdPlayerProperty ppt = (sdPlayerProperty)mainChar.Property;
        if (ppt == null)
            return;

        if (lblItem == null)
            return;

        int load = ppt.EP;
        if (load != oldValue)
        {
            // EP is written without group separators, unlike the ticket and cash keys.
            lblItem.text = load.ToString();
            oldValue = load;
        }
    }

    void UpdateMaxEP()
    {
        sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
        if (mainChar == null)
            return;
        sdPlayerProperty ppt = (sdPlayerProperty)mainChar.Property;
        if (ppt == null)
            return;

        if (lblItem == null)
            return;

        int load = ppt.MaxEP;
        if (load != oldValue)
        {
            // MaxEP is the only poller that goes through strFormat, so that field shapes this
            // label's text.
            lblItem.text = string.Format(strFormat, load);
            oldValue = load;
        }
    }

    void Update()
    {
        if (updateFunc != null)
        {
            updateFunc();
        }
    }

    /// <summary>
    /// While the component is disabled this returns before storing strValue, so GetValue keeps the
    /// previous text.
    /// </summary>
    public virtual void Notify(string strValue)
    {
        if (!this.enabled)
            return;

        textValue = strValue;

        if (lblItem == null)
            return;

        // For this key the value is kept for GetValue, but the label is never written here.
        if (strKey == "MilitaryLevel")
            return;

        // With a poller bound, strValue is not displayed; the poller refreshes from its own source
        // and still writes only if the number changed. Without one, a non-empty strFormat wraps
        // the text, e.g. "Lv.{0}" with "12" gives "Lv.12".
        if (updateFunc == null)
        {
            lblItem.text = (!string.IsNullOrEmpty(strFormat)) ? string.Format(strFormat, strValue) : strValue;
        }
        else
            updateFunc();
    }
}
