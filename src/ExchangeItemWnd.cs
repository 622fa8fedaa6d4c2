/*
 * Publishes the most recently awakened window through a static accessor and hands out its two
 * child managers. Start fills any manager left unassigned by looking up a named child transform.
 * refreshExchangeShop clears the item list selection, redraws its icons, then reloads the shop
 * items using the item list's current filter.
 */
using UnityEngine;

public class ExchangeItemWnd : MonoBehaviour {

	private static ExchangeItemWnd s_this = null;
	public Wnd_ExchangeShop_Mgr wnd_exchangeshopmgr;
	public Wnd_MyItemlist_Mgr wnd_myitemlistmgr;
	
	/// <summary>
	/// Logs an error but still returns null when no instance has awakened yet.
	/// </summary>
	public static ExchangeItemWnd ThisComponent() {
		if( s_this == null) {
			Debug.LogError("## >> [ExchangeItemWnd] Component-Instance is NULL");
		}
		return s_this;
	}
	
	void Awake() {
		s_this = this;
	}
	
	void OnDestory() {
		s_this = null;
	}
	void Start(){
		if(wnd_myitemlistmgr == null){
			wnd_myitemlistmgr = transform.FindChild("wnd_myitemlist").GetComponent<Wnd_MyItemlist_Mgr>();
		}
		if(wnd_exchangeshopmgr == null){
			wnd_exchangeshopmgr = transform.FindChild("wnd_exchangeshop").GetComponent<Wnd_ExchangeShop_Mgr>();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void onClickBtnClose()
	{
		DestroyImmediate(this.gameObject);
	}
	public Wnd_MyItemlist_Mgr getMyItemlistMgr(){
		return wnd_myitemlistmgr;
	}
	public Wnd_ExchangeShop_Mgr getExchangeShopMgr(){
		return wnd_exchangeshopmgr;
	}
	public void refreshExchangeShop(){
		wnd_myitemlistmgr.clearSelectItem();
		wnd_myitemlistmgr.RefreshIcon();
		wnd_exchangeshopmgr.RefreshItems(wnd_myitemlistmgr.getExchangeItemFilter());
	}
}
