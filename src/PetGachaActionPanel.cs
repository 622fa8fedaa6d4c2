/*
 * Runs a pet gacha reveal as a chain of timed stages, using scene objects, effects and tweens held
 * on sdGameLevel.instance. Start resets that scene and enters the Swipe stage, and FixedUpdate
 * starts the leaf-opening coroutine once m_swipe reports message index 1 or 2. From there,
 * coroutines and Invoke calls pass control in turn: CR_OpenLeaf schedules Scene_ShowLight,
 * FallLeaf and Scene_Effect; CRShowLight hands off to CRFadeLight; ShowCrystal's step coroutine
 * reveals one crystal per level and then schedules ActiveResult. ShowResult leads through
 * DeleteObject to ResultEnd, which hands this panel to MagicTowerPanel and closes it. SkipEvent
 * cancels every pending invoke and coroutine and jumps straight to ResultEnd.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PetGachaActionPanel : MonoBehaviour
{
    public UISlider m_slider;

    public EyeSwipe m_swipe;

    public AnimationClip[] m_AnimationClips;

    public AnimationState aniState;

    public Material[] m_Materials;

    public bool m_isPlayOnceMovie;

    /// <summary>
    /// Current stage. FixedUpdate branches on it, and the code here sets it to Swipe, OpenLeaf,
    /// FadeLight, ShowResult and Ready.
    /// </summary>
    public PetGachaStage m_GachaState;

    public GameObject m_SkipButton;

    public GameObject m_FlapButton;

    public GameObject m_ActionSkipButton;

    public List<GameObject> Stones = new List<GameObject>();

    public List<GameObject> m_Objs = new List<GameObject>();

    /// <summary>
    /// Number of results shown. ShowResult increments it only while it is below
    /// m_resultItems.Count, and OnClose resets it to 0.
    /// </summary>
    public int m_ResultCount;

    public bool m_isSkip;

    /// <summary>
    /// Set by SkipEvent and cleared in Init_GachaSetting. While it is true, CRFadeLight leaves the
    /// camera alone and FixedUpdate keeps the action skip button hidden.
    /// </summary>
    public bool m_isActionSkip;

    public TweenPosition m_tweenCameraPos;
    public Vignetting m_vignetting;

    /// <summary>
    /// Starts at -1 and is set to 1 by ActiveResult.
    /// </summary>
    public int m_type = -1;

    /// <summary>
    /// FixedUpdate sets this just before calling Scene_OpenLeaf, which clears it again. What
    /// actually stops the Swipe case from firing twice is the switch of m_GachaState to OpenLeaf.
    /// </summary>
    private bool bChange;
    public bool isCreateEffect;

    public PetGachaActionPanel()
    {
    }

    private void OnGUI()
    {
    }

    public void ShowSlide(bool show)
    {
        this.m_slider.gameObject.SetActive(show);
    }

    public void ResetTweenCameraPos()
    {
    }
    /// <summary>
    /// Looks up the UI camera by object name on every call. If no object named UICamera exists, the
    /// camera step is skipped, but the background music fade-out still runs.
    /// </summary>
    public void Init_UICamera()
    {
        GameObject UICamera = GameObject.Find("UICamera");
        if (UICamera != null)
        {
            Camera cam = UICamera.GetComponentInChildren<Camera>();
            cam.enabled = true;
        }
        sdGameLevel.instance.FadeBgm(Fade.Out);
    }

    /// <summary>
    /// Puts the shared gacha scene back into its starting look. Start calls this only once, so
    /// re-enabling the object after OnClose deactivates it does not rerun this.
    /// </summary>
    public void Init_GachaSetting()
    {
        if (sdGameLevel.instance.m_petGachaVignetting != null)
        {
            sdGameLevel.instance.m_petGachaVignetting.enabled = false;
        }

        sdGameLevel.instance.GachaEffect[18].SetActive(false);
        sdGameLevel.instance.GachaEffect[7].SetActive(false);
        sdGameLevel.instance.UIShaderDirPos = new Vector3(-3.30f, 4.0f, 104.9f);

        Init_UICamera();

        sdGameLevel.instance.GachaEffect[5].SetActive(false);
        sdGameLevel.instance.GachaEffect[7].SetActive(false);

        sdGameLevel.instance.GachaEffect[8].SetActive(false);
        sdGameLevel.instance.GachaEffect[9].SetActive(false);
        sdGameLevel.instance.GachaEffect[10].SetActive(false);
        sdGameLevel.instance.GachaEffect[11].SetActive(false);
        sdGameLevel.instance.GachaEffect[12].SetActive(false);
        sdGameLevel.instance.m_FallObject.SetActive(false);

        sdGameLevel.instance.m_PetGacha_Cam.transform.localEulerAngles = new Vector3(-42f, -180f, 0f);

        // Renderer.material returns each renderer's own material instance, so the alpha resets
        // below change only these two renderers.
        sdGameLevel.instance.m_gachaMaterials[0] = sdGameLevel.instance.m_gachaRenderers[0].material;
        sdGameLevel.instance.m_gachaMaterials[1] = sdGameLevel.instance.m_gachaRenderers[1].material;


        this.m_SkipButton.SetActive(false);

        this.m_isSkip = false;
        this.m_isActionSkip = false;

        // Both materials are brought back to full opacity because the light stages fade them down.
        // Without this, a later run would begin with them already faded.
        Color color = sdGameLevel.instance.m_gachaMaterials[0].color;
        color.a = 1f;

        sdGameLevel.instance.m_gachaMaterials[0].color = color;

        color = sdGameLevel.instance.m_gachaMaterials[1].color;
        color.a = 1f;
        sdGameLevel.instance.m_gachaMaterials[1].color = color;


        // The alpha tweens stay off until CRShowLight and CRFadeLight enable them with fresh
        // from/to values.
        sdGameLevel.instance.m_TweenAlpha_Gacha[0].enabled = false;
        sdGameLevel.instance.m_TweenAlpha_Gacha[1].enabled = false;

        // 처음에는 이펙트 소스를 true시킨다.
        this.m_GachaState = PetGachaStage.Swipe;
        sdGameLevel.instance.GachaEffect[5].SetActive(true);

        // Each tree object is shown at scale 1 with its TweenScale off. Its clip is parked at time
        // 0 with speed 0, so it holds the first frame until CR_OpenLeaf sets the speed to 1.
        for (int i = 0; i < sdGameLevel.instance.m_PetGacha_Tree.Length; i++)
        {
            sdGameLevel.instance.m_PetGacha_Tree[i].SetActive(true);

            Animation aniCtrl = sdGameLevel.instance.m_PetGacha_Tree[i].GetComponent<Animation>();
            sdGameLevel.instance.m_PetGacha_Tree[i].transform.localScale = Vector3.one;

            TweenScale ts = sdGameLevel.instance.m_PetGacha_Tree[i].GetComponent<TweenScale>();
            ts.enabled = false;

            if (aniCtrl != null)
            {
                aniCtrl["pet_gacha_obj_002_ani"].time = 0;
                aniCtrl["pet_gacha_obj_002_ani"].speed = 0f;
                aniCtrl.Play("pet_gacha_obj_002_ani");
            }
        }
    }

    private void Start()
    {
        // The camera's TweenPosition is fetched before setup so the field is filled before any
        // stage runs.
        this.m_tweenCameraPos = sdGameLevel.instance.m_PetGacha_Cam.GetComponent<TweenPosition>();
       
        this.Init_GachaSetting();
    }

    /// <summary>
    /// 가챠 스와이프 화면 출력
    /// </summary>
    public void Scene_Swipe()
    {
        this.ShowSlide(true);
    }

    /// <summary>
    /// 가챠 나무가 올라갔다가 떨어지는 부분 시작
    /// 기냥 가춰머신이 오르락 내리락 하는 부분
    /// 그 다음을 Scene_ShowLight() 이라는것을 이벤트로 연결되 있음
    /// </summary>
    public void Scene_OpenLeaf()
    {
        // Scene_OpenLeaf clears the flag that FixedUpdate set just before calling it.
        bChange = false;
        ShowSlide(false);
        StartCoroutine("CR_OpenLeaf");
    }
    /// <summary>
    /// Starts each tree's clip and a scale tween from 1 to 1.2, lasting ms_zoom_leafspeed_Time,
    /// with 0.4 s between trees. For example, three trees take about 1.2 s before the falling
    /// effect is spawned.
    /// </summary>
    private IEnumerator CR_OpenLeaf()
    {
        int i = 0;
        MagicTowerPanel mtp = sdGameLevel.instance.tempPetUI.GetComponent<MagicTowerPanel>();
        while (i < sdGameLevel.instance.m_PetGacha_Tree.Length)
        {

            Animation aniCtrl = sdGameLevel.instance.m_PetGacha_Tree[i].GetComponent<Animation>();
            if (aniCtrl != null)
            {
                aniCtrl["pet_gacha_obj_002_ani"].speed = 1;
                aniCtrl.Play("pet_gacha_obj_002_ani");

                TweenScale ts = sdGameLevel.instance.m_PetGacha_Tree[i].GetComponent<TweenScale>();
                ts.enabled = true;
                ts.from = new Vector3(1, 1, 1);
                ts.to = new Vector3(1.2f, 1.2f, 1.2f);
                ts.duration = mtp.ms_zoom_leafspeed_Time;
                ts.ResetToBeginning();
            }

            yield return new WaitForSeconds(0.4f);

            i++;
            // This runs once, after the first tree's 0.4 s wait.
            if (i == 1)
            {
                this.ResetTweenCameraPos();
            }
        }

        // 떨어지는 부분의 이펙트는 기냥 다 잇는다
        GameObject eff = UnityEngine.Object.Instantiate(sdGameLevel.instance.GachaEffect[6]) as GameObject;
        // The spawned copy gets a DelayDestroy initialised with 8.0. Nothing here keeps a
        // reference to it.
        eff.SetActive(true);
        DelayDestroy dd = eff.AddComponent<DelayDestroy>();
        dd.Init(8.0f);

        // Timings are counted from the end of the tree loop: Scene_ShowLight fires at +0.5 s, and
        // FallLeaf and Scene_Effect both fire at +1 s. These are all dropped by CancelInvoke if
        // SkipEvent runs first.
        Invoke("Scene_ShowLight", 0.5f);
        Invoke("FallLeaf", 1f);
        Invoke("Scene_Effect", 1f);
    }

    /// <summary>
    /// Shows the fall object and restarts its position, scale and rotation tweens from the
    /// beginning. ShowOffCrystal hides the object again 3.5 s later.
    /// </summary>
    private void Scene_Effect()
    {
        sdGameLevel.instance.GachaEffect[7].SetActive(true);
        //서서히 나타남
        sdGameLevel.instance.m_FallObject.SetActive(true);
        Invoke("ShowOffCrystal", 3.5f);

        //서서히 작아짐
        TweenPosition tp = sdGameLevel.instance.m_FallObject.GetComponent<TweenPosition>();
        tp.enabled = true;
        tp.ResetToBeginning();

        TweenScale ts = sdGameLevel.instance.m_FallObject.GetComponent<TweenScale>();
        ts.enabled = true;
        ts.ResetToBeginning();

        TweenRotation tr = sdGameLevel.instance.m_FallObject.GetComponent<TweenRotation>();
        tr.enabled = true;
        tr.ResetToBeginning();

        // The level comes from the result item at EyeGlobal.gachaResultCount. The clamp keeps
        // materialLevel at 0 or above: a level of 3 gives 2, and a level of 0 gives 0.
        int matLevel = EyeGlobal.GetCrystalLevel(sdGameLevel.instance.m_resultItems[EyeGlobal.gachaResultCount]);
        ParticleSystem ps = GameObject.Find("crystal").GetComponentInChildren<ParticleSystem>();
        int materialLevel = matLevel - 1;
        if (materialLevel < 0)
        {
            materialLevel = 0;
        }
        ps.renderer.material = this.m_Materials[0];
    }
    /// <summary>
    /// Scheduled by Scene_Effect. ShowResult and SkipEvent can also hide this object earlier.
    /// </summary>
    private void ShowOffCrystal()
    {
        sdGameLevel.instance.m_FallObject.SetActive(false);
    }

    /// <summary>
    /// 가챠 나무 잎사귀 사라지는 부분
    /// </summary>
    public void FallLeaf()
    {
        // CRShowLight already hides this effect at +0.5 s, so by the time this runs at +1 s the
        // effect is normally off.
        sdGameLevel.instance.GachaEffect[5].SetActive(false);
    }

    /// <summary>
    /// Trigger: PetGachaActionPanel -> Scene_ShowLight
    /// Next Step: SceneFadeLight
    /// </summary>
    public void Scene_ShowLight()
    {
        StartCoroutine("CRShowLight");
    }

    /// <summary>
    /// Resets material 0 to full alpha and tweens it from 1 to 0.4. It then waits for that tween's
    /// duration before entering FadeLight, so the next fade starts from where this one ends.
    /// </summary>
    private IEnumerator CRShowLight()
    {
        // 이쪽으로 넘어왔을때 그냥, 전체 false시킨다...
        sdGameLevel.instance.GachaEffect[5].SetActive(false);

        if (true)
        {
            bool life = true;

            Color color = sdGameLevel.instance.m_gachaMaterials[0].color;
            color.a = 1f;
            sdGameLevel.instance.m_gachaMaterials[0].color = color;

            sdGameLevel.instance.m_TweenAlpha_Gacha[0].enabled = true;

            sdGameLevel.instance.m_TweenAlpha_Gacha[0].from = 1f;
            sdGameLevel.instance.m_TweenAlpha_Gacha[0].to = 0.4f;
            sdGameLevel.instance.m_TweenAlpha_Gacha[0].ResetToBeginning();
            
            Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound/summon.ogg");
            yield return new WaitForSeconds(sdGameLevel.instance.m_TweenAlpha_Gacha[0].duration);

            // Entering FadeLight makes FixedUpdate show the action skip button unless a skip has
            // already happened.
            this.m_GachaState = PetGachaStage.FadeLight;
            this.SceneFadeLight();
        }
    }

    /// <summary>
    /// Trigger: CRShowLight
    /// Next Step: ShowCrystal
    /// </summary>
    public void SceneFadeLight()
    {
        StartCoroutine("CRFadeLight");
    }

    /// <summary>
    /// Fades tween 0 from 0.4 to 0 and tween 1 from 1 to 0, then waits 2 s.
    /// </summary>
    private IEnumerator CRFadeLight()
    {
        bool life = true;
        sdGameLevel.instance.m_TweenAlpha_Gacha[0].enabled = true;
        sdGameLevel.instance.m_TweenAlpha_Gacha[0].from = 0.4f;
        sdGameLevel.instance.m_TweenAlpha_Gacha[0].to = 0.0f;
        sdGameLevel.instance.m_TweenAlpha_Gacha[0].ResetToBeginning();

        sdGameLevel.instance.m_TweenAlpha_Gacha[1].enabled = true;
        sdGameLevel.instance.m_TweenAlpha_Gacha[1].from = 1.0f;
        sdGameLevel.instance.m_TweenAlpha_Gacha[1].to = 0.0f;
        sdGameLevel.instance.m_TweenAlpha_Gacha[1].ResetToBeginning();

        yield return new WaitForSeconds(2.0f);
        // Unless skipped, the camera is moved and its pitch is tweened from -42 to 0 over 0.8 s.
        // The -42 matches the angle that Init_GachaSetting gave the camera.
        if (false == m_isActionSkip)
        {
            sdGameLevel.instance.m_PetGacha_Cam.transform.localPosition = new Vector3(0f, 3f, 25.1f);

            sdGameLevel.instance.m_tweenRotate_Gacha.enabled = true;
            sdGameLevel.instance.m_tweenRotate_Gacha.from = new Vector3(-42, -180, 0);
            sdGameLevel.instance.m_tweenRotate_Gacha.to = new Vector3(0, -180, 0);
            sdGameLevel.instance.m_tweenRotate_Gacha.duration = .8f;
            sdGameLevel.instance.m_tweenRotate_Gacha.ResetToBeginning();
        }

        // The first crystal appears 0.3 s after the 2 s wait.
        Invoke("ShowCrystal", 0.3f);
        Invoke("PlayRotateSound", 2.5f);
    }

    /// <summary>
    /// Shows the level-0 crystal. The step coroutine is stopped by name before it is restarted, so
    /// two step loops never run at once if ShowCrystal fires twice.
    /// </summary>
    private void ShowCrystal()
    {
        RenderCrystalByLevel(0);
        StopCoroutine("CR_ShowStepCrystal");
        StartCoroutine("CR_ShowStepCrystal");
    }
    /// <summary>
    /// Runs once per crystal level. For example, level 3 waits ms_wait_nextcrystal_Time each pass,
    /// hides effects 8 to 12 and renders steps 1, 2 and 3. The last pass schedules both
    /// ActiveResult and PlayEndSound. At level 0 or below the loop body never runs, so neither is
    /// scheduled here.
    /// </summary>
    private IEnumerator CR_ShowStepCrystal()
    {
        int random = EyeGlobal.GetCrystalLevel(sdGameLevel.instance.m_resultItems[EyeGlobal.gachaResultCount]);
        int matLevel = random;
        int step = 0;
        MagicTowerPanel mtp = sdGameLevel.instance.tempPetUI.GetComponent<MagicTowerPanel>();
        while (matLevel > 0)
        {
            yield return new WaitForSeconds(mtp.ms_wait_nextcrystal_Time);
            sdGameLevel.instance.GachaEffect[8].SetActive(false);
            sdGameLevel.instance.GachaEffect[9].SetActive(false);
            sdGameLevel.instance.GachaEffect[10].SetActive(false);
            sdGameLevel.instance.GachaEffect[11].SetActive(false);
            sdGameLevel.instance.GachaEffect[12].SetActive(false);
            step++;
            if (matLevel > 0)
            {
                this.RenderCrystalByLevel(step);
            }
            if (matLevel == 1)
            {
                Invoke("ActiveResult", mtp.ms_wait_showIcon_Time);
            }
            if (step == random)
            {
                Invoke("PlayEndSound", 2.5f);
            }
            matLevel--;
        }
    }

    private void PlayEndSound()
    {
        Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound/summon_4.wav");
    }

    /// <summary>
    /// Ids 0 to 4 map to effects 12, 8, 9, 10 and 11 in that order. Id 0 plays a different sound
    /// from the rest.
    /// </summary>
    public void RenderCrystalByLevel(int id)
    {
        EyeDelayShow edsCrystal = null;

        switch (id)
        {
            case 0:
                {
                    Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound/summon_2.ogg");
                    sdGameLevel.instance.GachaEffect[12].SetActive(true);
                    edsCrystal = sdGameLevel.instance.GachaEffect[12].GetComponent<EyeDelayShow>();
                }
                break;
            case 1:
                {
                    Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound/summon_3.wav");
                    sdGameLevel.instance.GachaEffect[8].SetActive(true);
                    edsCrystal = sdGameLevel.instance.GachaEffect[8].GetComponent<EyeDelayShow>();
                }
                break;
            case 2:
                {
                    Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound/summon_3.wav");
                    sdGameLevel.instance.GachaEffect[9].SetActive(true);
                    edsCrystal = sdGameLevel.instance.GachaEffect[9].GetComponent<EyeDelayShow>();
                }
                break;
            case 3:
                {
                    Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound/summon_3.wav");
                    sdGameLevel.instance.GachaEffect[10].SetActive(true);
                    edsCrystal = sdGameLevel.instance.GachaEffect[10].GetComponent<EyeDelayShow>();
                }
                break;
            case 4:
                {
                    Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound/summon_3.wav");
                    sdGameLevel.instance.GachaEffect[11].SetActive(true);

                    edsCrystal = sdGameLevel.instance.GachaEffect[11].GetComponent<EyeDelayShow>();
                }
                break;
        }

        // This burst and the copy below are spawned on every call, whatever the id.
        GameObject eff = UnityEngine.Object.Instantiate(sdGameLevel.instance.GachaEffect[0]) as GameObject;
        DelayDestroy dd = eff.AddComponent<DelayDestroy>();
        dd.Init(2.0f);

        // Lensflare
        GameObject lens = UnityEngine.Object.Instantiate(sdGameLevel.instance.GachaEffect[2]) as GameObject;


        // 시간 딜레이 효과
        edsCrystal.Init(1.5f);
    }

    private void PlayRotateSound()
    {
    }

    /// <summary>
    /// Runs every physics step. In Swipe it polls the swipe index. In the four light and fall
    /// stages it keeps the action skip button matched to m_isActionSkip. All other stages do
    /// nothing here.
    /// </summary>
    private void FixedUpdate()
    {
        switch (this.m_GachaState)
        {
            case PetGachaStage.Swipe:
                if (this.m_swipe.mMessageIndex == 2 || this.m_swipe.mMessageIndex == 1)
                {
                    if (!bChange)
                    {
                        bChange = true;
                        this.m_GachaState = PetGachaStage.OpenLeaf;
                        this.Scene_OpenLeaf();
                    }
                }
                break;

            case PetGachaStage.FadeLight:
            case PetGachaStage.FallEffect:
            case PetGachaStage.FallLight:
            case PetGachaStage.ShowLight:
                {
                    if (false == this.m_isActionSkip)
                        this.m_ActionSkipButton.SetActive(true);
                    else
                        this.m_ActionSkipButton.SetActive(false);
                    break;
                }
        }
    }
    private void ToggleEffect()
    {
        isCreateEffect = false;
    }

    /// <summary>
    /// Calls ShowResult every 0.5 s while m_ResultCount is below the result count.
    /// </summary>
    private IEnumerator crResultActive()
    {
        while (m_ResultCount < sdGameLevel.instance.m_resultItems.Count)
        {
            ShowResult();
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Marks the ShowResult stage and shows the first result straight away.
    /// </summary>
    private void ActiveResult()
    {
        this.m_GachaState = PetGachaStage.ShowResult;
        ShowResult();
        m_type = 1;
    }

    /// <summary>
    /// Does nothing once m_ResultCount has reached the number of result items.
    /// </summary>
    public void ShowResult()
    {
        if (m_ResultCount < sdGameLevel.instance.m_resultItems.Count)
        {
            sdGameLevel.instance.m_FallObject.SetActive(false);

            this.m_ResultCount++;
            this.DeleteObject();
        }
    }

    private void DeleteObject()
    {
        this.m_isPlayOnceMovie = false;

        this.ResultEnd();
    }

    /// <summary>
    /// 가챠 연출을 끝내고 관련 뷰들을 닫아주기 위해 호출
    /// </summary>
    public void ResultEnd()
    {
        // The slide flag is cleared and tempPetUI is shown before MagicTowerPanel receives this
        // panel and its object. ShowBg, CardShowOver and DealingCard are then called in that
        // order. Without a MagicTowerPanel, that hand-off is skipped, but OnClose still runs.
        sdGameLevel.instance.isShowPetGachaSlide = false;
        sdGameLevel.instance.tempPetUI.SetActive(true);
        MagicTowerPanel uiSelect = sdGameLevel.instance.tempPetUI.GetComponent<MagicTowerPanel>();
        if (uiSelect != null)
        {
            uiSelect.m_GachaActionPanel = this;
            uiSelect.m_GachaActionObj = gameObject;
            uiSelect.ShowBg(false);
            uiSelect.CardShowOver();
            uiSelect.DealingCard();
        }

        OnClose();
    }

    public void OnClose()
    {
        this.m_slider.value = 0f;
        this.m_ResultCount = 0;
        this.m_isPlayOnceMovie = false;

        // These are the same from/to values that CRShowLight sets before its fade.
        sdGameLevel.instance.m_TweenAlpha_Gacha[0].from = 1f;
        sdGameLevel.instance.m_TweenAlpha_Gacha[0].to = 0.4f;

        GameObject UICamera = GameObject.Find("UICamera");
        if (UICamera != null)
        {
            Camera cam = UICamera.GetComponentInChildren<Camera>();
            cam.enabled = true;
        }


        // With exactly one result item, the panel is marked Ready and destroyed. With 0 or
        // several, it is only deactivated.
        if (sdGameLevel.instance.m_resultItems.Count == 1)
        {
            this.m_GachaState = PetGachaStage.Ready;
            UnityEngine.Object.Destroy(this.gameObject);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The flag is set first so that FixedUpdate keeps the action skip button hidden from now on.
    /// </summary>
    public void SkipEvent()
    {
        // 가챠머신을 회전할 수 있는 버튼을 숨긴다
        m_isActionSkip = true;
        m_ActionSkipButton.SetActive(false);
        m_SkipButton.SetActive(false); // Skip버튼도 숨겨준다

        GameObject sq_pet_cam = GameObject.Find("sq_pet_cam");

        sdGameLevel.instance.m_tweenRotate_Gacha.enabled = true;
        sdGameLevel.instance.m_tweenRotate_Gacha.duration = 0f;
        // The rotation tween restarts from the camera's current pitch toward 0 with zero duration.
        // If no object named sq_pet_cam is found, the from value left by an earlier run is kept.
        if (sq_pet_cam != null)
        {
            sdGameLevel.instance.m_tweenRotate_Gacha.from = new Vector3(sq_pet_cam.transform.localEulerAngles.x, -180, 0);
        }
        sdGameLevel.instance.m_tweenRotate_Gacha.to = new Vector3(0, -180, 0);
        sdGameLevel.instance.m_tweenRotate_Gacha.ResetToBeginning();

        sdGameLevel.instance.m_FallObject.SetActive(false);
        // Cancelling every pending invoke and coroutine on this component before ResultEnd keeps
        // ShowCrystal, ActiveResult and the others from firing after the panel closes.
        CancelInvoke();
        StopAllCoroutines();
        ResultEnd();
    }

    private void OnChange()
    {
    }
}
