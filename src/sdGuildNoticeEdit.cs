/*
 * Runs a dialog for editing the guild notice. Show activates the object and Initialize fills in
 * the heading, the length counter and the input with the manager's current notice. OnConfirm
 * rejects empty or blocked text and otherwise sends a change request. The manager's notice-changed
 * event hides the dialog.
 */
using UnityEngine;

public class sdGuildNoticeEdit : MonoBehaviour
{
    public UILabel declarationLabel = null; // 宣言
    public UILabel countLabel       = null; // 当前的个数
    public UIInput editInput        = null; // 可修改的输入插件
    public UILabel editLabel        = null; // 可改变的标签
    public int maxCount;                    // 最大允许字数

    private void Awake()
    {
        // The handler is added in Awake and removed in OnDestroy, so it is attached exactly as
        // long as the component exists.
        Singleton<sdGuildManager>.Instance.OnGuildNoticeChanaged += OnClose;
    }

    void Update()
    {
       
    }

    private void OnDestroy()
    {
        Singleton<sdGuildManager>.Instance.OnGuildNoticeChanaged -= OnClose;
    }

    /// <summary>
    /// 初始化对话框
    /// </summary>
    private void Initialize()
    {
        // 初始化字面显式
        declarationLabel.text = EyeLocale.GetLocalText("5448");   
        // 重置里面字面显示
        OnChangeContext();
        editInput.value = Singleton<sdGuildManager>.Instance.m_notice.ToString();
        // The input's character limit uses the same maxCount that OnChangeContext shows as the
        // counter's denominator.
        editInput.characterLimit = maxCount;
    }

    /// <summary>
    /// 显示编辑游戏公会公告对话框
    /// </summary>
    public void Show()
    {
        this.gameObject.SetActive(true);
        Initialize();        
    }

    /// <summary>
    /// 隐藏编辑游戏公会公告对话框
    /// </summary>
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 当修改上下文的内容
    /// 主要改变计数值
    /// </summary>
    public void OnChangeContext()
    {
         // The count is taken from editLabel's text, not editInput.value. For example, a
         // 12-character label with maxCount 60 shows "12/60".
         countLabel.text = editLabel.text.Length + "/" + maxCount.ToString();
    }

    /// <summary>
    /// 当关闭的时候
    /// 隐藏整个GameObject
    /// </summary>
    public void OnClose()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 当确认按钮
    /// 发送信息
    /// </summary>
    public void OnConfirm()
    {
        string str = editInput.value;

        if (string.Empty == str || string.Empty == str)
        {
            Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("declarationempty"), null);
            return;
        }

        // 屏蔽字检查
        bool isAllowed = sdMaskWordMgr.IsAllowedWordString(str);
        // Text holding a disallowed word is refused here. Mask then runs as a second check, and if
        // it changed the string the same message shows and nothing is sent.
        if (!isAllowed)
        {
            Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5776"));
            return;
        }

        // 屏蔽处理
        bool isMasked = sdMaskWordMgr.Mask(ref str);
        if (isMasked)
        {
            Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5776"));
            return;
        }

        sdGuildMsg.Send_CSID_GUILD_CHANGE_NOTICE_REQ(str);
    }
}
