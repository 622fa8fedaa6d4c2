public class sdGameItem : System.IComparable
{
	public int templateID;
	public ulong instanceID;
	public int equipPos;
	public int bagIndex;
	public int count;
	public int itemClass;
	public int subClass;
	public int quility;
	public int level;
	public int upExp;
	public int upLevel;
	public int maxUpLevel;
	public int gemNum;
	public int[] gemList = new int[0];
	public int suitId;
	public bool isLock;
	public int score;
	public bool isFormulaItem;
	public bool hasMaterial;
	public bool isGem;
	public bool canUse;
	public bool isEquip;
	public bool canSell;
	public int makeItemLv;
	public int iRDNum;
	public int[] iRDList = new int[0];
	public int iRDNum2;
	public int[] iRDList2 = new int[0];
	public int iSpellGrow;
	public int iRealSpell;
	public bool isNew;
	public string mdlPath = string.Empty;
	public string femalemdlPath = string.Empty;
	public string mdlPartName = string.Empty;
	public string anchorNodeName = string.Empty;

	public sdGameItem Clone()
	{
		return (sdGameItem)MemberwiseClone();
	}

	/// <summary>
	/// Wears the piece on the model to try it; it counts among the role's fashions under its uid.
	/// </summary>
	public void TryTakeOn(sdMainChar mainChar, sdGameItem[] items = null)
	{
		mainChar.changeAvatar(mainChar.Gender == 0 ? mdlPath : femalemdlPath, mdlPartName, anchorNodeName, templateID);
		mainChar.fashionInfo[instanceID.ToString()] = this;
	}

	/// <summary>
	/// Takes the piece off the model; the caller drops it from the role's fashions.
	/// </summary>
	public void TryTakeOff(sdMainChar mainChar, bool bRefresh = false)
	{
		mainChar.m_itemMeshList.Remove(mdlPartName);
		if (bRefresh)
			mainChar.RefreshAvatar();
	}

	public void takeOn(sdMainChar mainChar)
	{
		TryTakeOn(mainChar);
		mainChar.RefreshAvatar();
	}

	/// <summary>
	/// The bag's order: better quality first, then by template and by uid.
	/// </summary>
	public int CompareTo(object obj)
	{
		sdGameItem other = (sdGameItem)obj;
		if (quility != other.quility)
			return other.quility.CompareTo(quility);
		if (templateID != other.templateID)
			return templateID.CompareTo(other.templateID);
		return instanceID.CompareTo(other.instanceID);
	}
}
