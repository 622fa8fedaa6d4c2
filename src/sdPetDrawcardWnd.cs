/*
 * Declares a MonoBehaviour with eight private UILabel fields, four in an lb_com group and four in
 * an lb_adv group. Its constructor and Awake do nothing.
 */
using UnityEngine;

public class sdPetDrawcardWnd : MonoBehaviour
{
	private UILabel lb_comtimes;

	private UILabel lb_comcost;

	private UILabel lb_comten;

	private UILabel lb_comtencost;

	private UILabel lb_advtimes;

	private UILabel lb_advcost;

	private UILabel lb_advten;

	private UILabel lb_advtencost;

	public sdPetDrawcardWnd()
	{
	}

	private void Awake()
	{
	}
}
