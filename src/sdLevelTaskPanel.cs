/*
 * Slide-in panel listing the level goals. Start hides it unless the level type is Fight or Kill,
 * fills the labels and binds itself with sdLevelTaskMgr.Init. Closing slides the panel from x 0 to
 * -500, then OnCloseSec slides the open button from -50 to 0 and OnCloseFinish activates it.
 * Showing slides the button from 0 to -100, then OnShowSec slides the panel from -300 to 0. Child
 * colliders stay disabled from the start of a move until its finish handler. Update closes the
 * panel after 10 unscaled seconds unless hasChange is already set.
 */
using UnityEngine;

public class sdLevelTaskPanel : MonoBehaviour {

    public GameObject open;
    public TweenPosition tp;
    /// <summary>
    /// Sized to the goal count; the manager indexes it by goal index.
    /// </summary>
    public UILabel[] taskLbl = new UILabel[sdLevelTaskMgr.TaskNum()];
    /// <summary>
    /// Once true, the auto-close timer stops for good.
    /// </summary>
    private bool hasChange = false;

    private float startTime = 0f;

    public void OnClose()
    {
        // When the guide manager reports its UI is not open, a message is shown and nothing
        // closes.
        if (!Singleton<sdGuideMgr>.Instance.IsUIOpen())
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
            return;
        }

        // Disabled so clicks during the slide are ignored; the finish handlers re-enable them.
        BoxCollider[] colliders = GetComponentsInChildren<BoxCollider>();
        for(int i = 0, max = colliders.Length; i < max; ++i)
        {
            colliders[i].enabled = false;
        }

        Vector3 v3 = this.transform.localPosition;
        v3.x = 0;
        tp.from = v3;
        v3.x = -500;
        tp.to = v3;

        // The tween is shared by show and close, so the earlier callback is cleared to keep it
        // from running too.
        tp.onFinished.Clear();
        tp.onFinished.Add(new EventDelegate(OnCloseSec));
        // Restarting from the beginning makes the tween play from the new from value.
        tp.ResetToBeginning();
        tp.enabled = true;

        hasChange = true;
    }

    public void OnCloseSec()
    {
        TweenPosition open_tp = open.GetComponent<TweenPosition>();

        Vector3 v3 = open.transform.localPosition;
        v3.x = 0;
        open_tp.to = v3;
        v3.x = -50;
        open_tp.from = v3;

        open_tp.onFinished.Clear();
        open_tp.onFinished.Add(new EventDelegate(OnCloseFinish));
        open_tp.ResetToBeginning();
        open_tp.enabled = true;
    }

    public void OnShowSec()
    {
        Vector3 v3 = transform.localPosition;
        v3.x = 0;
        tp.to = v3;
        v3.x = -300;
        tp.from = v3;

        tp.onFinished.Clear();
        tp.onFinished.Add(new EventDelegate(OnShowFinish));
        tp.ResetToBeginning();
        tp.enabled = true;
    }

    public void OnShow()
    {
        TweenPosition open_tp = open.GetComponent<TweenPosition>();

        BoxCollider[] colliders = GetComponentsInChildren<BoxCollider>();
        for (int i = 0, max = colliders.Length; i < max; ++i)
        {
            colliders[i].enabled = false;
        }

        Vector3 v3 = open.transform.localPosition;
        v3.x = 0;
        open_tp.from = v3;
        v3.x = -100;
        open_tp.to = v3;

        open_tp.onFinished.Clear();
        open_tp.onFinished.Add(new EventDelegate(OnShowSec));
        open_tp.ResetToBeginning();
        open_tp.enabled = true;

        hasChange = true;
    }

    public void OnShowFinish()
    {
        BoxCollider[] colliders = GetComponentsInChildren<BoxCollider>();
        for (int i = 0, max = colliders.Length; i < max; ++i)
        {
            colliders[i].enabled = true;
        }
    }

    public void OnCloseFinish()
    {
        // The button is shown again after the panel has slid out.
        open.SetActive(true);

        BoxCollider[] colliders = GetComponentsInChildren<BoxCollider>();
        for (int i = 0, max = colliders.Length; i < max; ++i)
        {
            colliders[i].enabled = true;
        }
    }

    public void Start()
    {
        if (sdGameLevel.instance.levelType != sdGameLevel.LevelType.Fight && sdGameLevel.instance.levelType != sdGameLevel.LevelType.Kill)
        {
            this.gameObject.SetActive(false);
            return;
        }
        else
        {
            this.gameObject.SetActive(true);
        }

        for (int i = 0; i < sdLevelTaskMgr.TaskNum(); i++)
        {
            taskLbl[i].text = sdConfDataMgr.Instance().GetScoreResult(Singleton<sdUICharacter>.Instance.iCurrentLevelID, i);
        }
        int curStar = sdWorldMapPath.GetLevelStar(Singleton<sdUICharacter>.Instance.iCurrentLevelID);
        // Below three stars the panel stays open, because the auto-close never runs.
        if (curStar != 3)
        {
            hasChange = true;
        }
        // Until Init runs, the manager has no panel, and its reports only change the score.
        Singleton<sdLevelTaskMgr>.Instance.Init(this);
        startTime = 0f;
    }

    void Update()
    {
        // No time accumulates while inactive or after any change.
        if (hasChange == true || !isActiveAndEnabled)
            return;
        // Unscaled time keeps the countdown running when the game's time scale is changed.
        startTime += Time.unscaledDeltaTime;
        if (startTime >= 10f)
        {
            // Set before OnClose, so a refused close is not retried.
            hasChange = true;
            OnClose();
        }
    }

    void Destroy()
    {
    }
}
