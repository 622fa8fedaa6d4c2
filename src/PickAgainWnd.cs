/*
 * Shows a popup for one gacha result (item icon and name) and offers a retry. Open caches the
 * template, count and server index; the retry button either hands control back to the magic tower
 * panel in all-cards mode or sends a retry request for the stored server index.
 */
using UnityEngine;

public class PickAgainWnd : MonoBehaviour {

	sdItemIcon Icon;
	UILabel LB_name;
	int templateID;
	int count;
	int serverIndex;

	void Awake()
	{
		// Awake must run before Open, and both lookups depend on the smallpanel child layout of
		// the prefab.
		LB_name = transform.FindChild("smallpanel/label_name").GetComponent<UILabel>();
		Icon = transform.FindChild("smallpanel/Item").GetComponent<sdItemIcon>();
	}

	void Update () 
	{
	
	}

	public void Open( int templateID, int count, int serverIndex )
	{
		gameObject.SetActive(true);

		this.templateID = templateID;
		this.count = count;
		this.serverIndex = serverIndex;

		Icon.SetInfo( ( ulong )this.templateID, this.count );
		LB_name.text = WarpPortalPanel.GetItemNameByTemplateID ( (uint)templateID );	// templateID 로 아이템 명칭을 알아낸다.		
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	public void OnClickPickAgain()
	{
		if (MagicTowerPanel.bTestAllRetry == true)
		{
			OnClickClose();
			
			MagicTowerPanel magicTowerPanel = Singleton<sdMallManager>.Instance.m_magicTowerPanel.GetComponent("MagicTowerPanel") as MagicTowerPanel;
			
			// 전체뽑기에서 '리뷰갯수' 또는 '호감도'의 경우 재뽑기가 필요하므로 버튼을 보여줌.
			magicTowerPanel.ShowOffAllCardsPickAgainButton();
			
			// 전체뽑기인 경우 아이콘 재설정 이펙트 들을 플레이 시킴.
			magicTowerPanel.ShowEffectPickAgain();
		}
		else
		{
			// serverIndex is the value stored by the most recent Open.
			sdMallMsg.Send_CS_SHOP_GATCHA_RETRY_REQ( serverIndex );
		}
	}

	public void OnClickClose()
	{
		Close();
	}
}
