using UnityEngine;

public class sdGuildBossRankItem : MonoBehaviour {
	//…À∫¶ ˝÷µ
	public int m_iDamage;
	public int m_iRank = -1;
	public string m_strName = string.Empty;

	public GameObject rank;
	public GameObject lbRank;
	public GameObject type;
	public GameObject lbName;
	public GameObject lbDamage;

	// Use this for initialization
	void Awake () {
	
	}
	
	void Start () {
	
	}

	void Update () {
	
	}

	void OnClick()
	{
		
	}

	// Name: ReflashItemUI
	// Desc: ∏¸–¬ Ù–‘ 
	public void ReflashItemUI(int iRank, string strName, int iDamage)
	{
		// A rank of zero or less hides the row and keeps its previous values.
		if (iRank <= 0)
		{
			this.gameObject.SetActive(false);
			return;
		}

		m_iRank = iRank;
		m_strName = strName;
		m_iDamage = iDamage;
		
		this.gameObject.SetActive(true);

		if(rank)
		{
			// Ranks 1 to 3 get their own sprite; any other rank hides the icon and shows only the
			// number label.
			if (m_iRank == 1)
			{
				rank.GetComponent<UISprite>().spriteName = "boss-h";
				rank.SetActive(true);
			}
			else if (m_iRank == 2)
			{
				rank.GetComponent<UISprite>().spriteName = "boss-hu";
				rank.SetActive(true);
			}
			else if (m_iRank == 3)
			{
				rank.GetComponent<UISprite>().spriteName = "boss_l";
				rank.SetActive(true);
			}
			else
			{
				rank.GetComponent<UISprite>().spriteName = "boss-h";
				rank.SetActive(false);
			}
		}
		if (lbRank)
		{
			lbRank.GetComponent<UILabel>().text = m_iRank.ToString();
		}
		if (type)
		{
			// The type icon is always hidden here.
			type.SetActive(false);
		}
		if (lbName)
		{
			lbName.GetComponent<UILabel>().text = m_strName;
		}
		if (lbDamage)
		{
			lbDamage.GetComponent<UILabel>().text = m_iDamage.ToString();
		}
	}
}


public class SGuildBossDamageRank
{
	/// <summary>
	/// All bits set marks no role assigned.
	/// </summary>
	public ulong m_RoleDBID = 0xffffffffffffffff;
	/// <summary>
	/// ÿùð€.
	/// </summary>
	public string m_Name = string.Empty;

	/// <summary>
	/// …À∫¶ ˝÷µ.
	/// </summary>
	public ulong m_Blood = 0;

	/// <summary>
	/// Sorts the by guild boss damage big.
	/// </summary>
	/// <returns>
	/// The by guild boss damage big.
	/// </returns>
	/// <param name='item'>
	/// Item.
	/// </param>
	/// <param name='compare'>
	/// Compare.
	/// </param>
	public static int SortByGuildBossDamageBig(SGuildBossDamageRank item, SGuildBossDamageRank compare)
	{
		if(compare.m_Blood > item.m_Blood)
			return 1;
		if(compare.m_Blood < item.m_Blood)
			return -1;
		return 0;
	}
}
