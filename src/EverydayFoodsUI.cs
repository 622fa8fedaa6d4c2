/*
 * Shows and hides the everyday foods screen. Show binds this screen's eat button into the
 * EverydayFoodsWnd singleton, hides that button and the food images, requests food info, then
 * plays a voice line and sets the top bar title. Hide closes the window and clears the title.
 */
using UnityEngine;

public class EverydayFoodsUI : CBaseUI
{
	public override eUI Get_ui_type()
	{
		return eUI.AWARD_FOODS;
	}

    public override void Show()
    {
        // The button reference is overwritten on the shared singleton each time Show runs, so the
        // singleton always holds the most recently shown screen's button.
        Singleton<EverydayFoodsWnd>.Instance._eatBtn = this.transform.Find("EverydayFoods/EatBtn").GetComponent<UIButton>();
        Singleton<EverydayFoodsWnd>.Instance._eatBtn.gameObject.SetActive(false);
        UIEventListener.Get(Singleton<EverydayFoodsWnd>.Instance._eatBtn.gameObject).onClick = Singleton<EverydayFoodsWnd>.Instance.OnEatBtn;
		WndAni.ShowWndAni(gameObject, true, "bg_grey", 0.1f);
        // The button and all three food images start hidden, and nothing in this class shows them
        // again.
        this.transform.Find("EverydayFoods/Eat/Empty").gameObject.SetActive(false);
        this.transform.Find("EverydayFoods/Eat/FullCake").gameObject.SetActive(false);
        this.transform.Find("EverydayFoods/Eat/FullChicken").gameObject.SetActive(false);
        Singleton<EverydayFoodsWnd>.Instance.Send_CS_GIFT_EP_INFO_REQ();

        string strPath = string.Empty;
        // Korean loads an .ogg voice clip, and every other language loads a .wav clip with the
        // same base name.
        if ("ko" == EyeLocale.m_Language) 
        {
            strPath = EyeLocale.ChangeNationPath("$voice_1/rena_feast.ogg");
        }
        else
        {
            strPath = EyeLocale.ChangeNationPath("$voice_1/rena_feast.wav");
        }
            Debug.Log("[voice] : " + strPath);
        Singleton<sdUICharacter>.Instance.PlayAudio(strPath, 1f, 0);
        sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("178"));
    }

    public override void Hide()
    {
		WndAni.HideWndAni(gameObject, true, "bg_grey", 0.2f);
        sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
    }

    public override bool Back()
    {
        // Back returns true in every case.
        return true;
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
