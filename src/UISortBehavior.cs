/**
@brief UIの深度ソートに同調して動作する
*/
using UnityEngine;

using System.Collections.Generic;

/**
@class UISortBehavior
*/
[ExecuteInEditMode]
public class UISortBehavior : MonoBehaviour {

///////////////////////////////////////////////////////////////////////////////
//  Enum
///////////////////////////////////////////////////////////////////////////////

    /// @enum     SORT_TYPE
    /// @brief    ソートのタイプ
    public enum SORT_TYPE{
        BACK,       ///< 後ろにする
        FRONT       ///< 前にする
    }


///////////////////////////////////////////////////////////////////////////////
//  定数定義
///////////////////////////////////////////////////////////////////////////////

    private const int originRenderQueue = 3000;


///////////////////////////////////////////////////////////////////////////////
//  プロパティ
///////////////////////////////////////////////////////////////////////////////

    /** @property   TargetWidget
    */
    public UIWidget TargetWidget{
        get{return m_TargetWidget;}
        set{
            // Assigning null always passes this test, even when the field is already null.
            // Assigning the same non-null widget does nothing.
            if(null == value || value != this.m_TargetWidget){
                m_TargetWidget = value;
                // 即時チェンジ
                if(IsEditMode){
                    // In edit mode the queue is written at once, into shared materials (see
                    // GetMaterials), instead of waiting for LateUpdate.
                    ChangeRenderQueue();
                }
                // 次のUpdate時にチェックしてチェンジ
                else{
                    // In play mode the flag makes the next LateUpdate reapply the queue even if
                    // the draw call's queue is unchanged.
                    m_isChangeRenderQueue = true;
                }
            }
        }
    }

    /** @property   SortType
    */
    public SORT_TYPE SortType{
        get{return m_SortType;}
        set{
            if(value != m_SortType){
                m_SortType = value;
                // 即時チェンジ
                if(IsEditMode){
                    ChangeRenderQueue();
                }
                // 次のUpdate時にチェックしてチェンジ
                else{
                    m_isChangeRenderQueue = true;
                }
            }
        }
    }

    /** @property   IsChildRenderers
    */
    public bool IsChildRenderers{
        get{return m_isChildRenderers;}
        set{
            // Switching modes rebuilds the renderer cache, because the single renderer and the
            // child list are gathered separately.
            if(value != m_isChildRenderers){
                m_isChildRenderers = value;
                ChangeRenderer();
            }
        }
    }

///////////////////////////////////////////////////////////////////////////////
//  メンバ変数
///////////////////////////////////////////////////////////////////////////////

    /// @var TargetWidget
    [SerializeField]
    private UIWidget m_TargetWidget;

    /// @var SortType
    [SerializeField]
    private SORT_TYPE m_SortType;

    /// @var IsChildRenderers
    [SerializeField]
    private bool m_isChildRenderers;

    private Renderer m_Renderer;
    /// <summary>
    /// Rebuilt only by ChangeRenderer, so child renderers added later are picked up only on Init or
    /// a mode change.
    /// </summary>
    private List<Renderer> m_Renderers;

    private bool m_isChangeRenderQueue;
    /// <summary>
    /// Holds the widget's draw-call queue at the last apply. The starting value -1 matches no real
    /// queue.
    /// </summary>
    private int m_CurrentRenderQueue = -1;

///////////////////////////////////////////////////////////////////////////////
//  MonoBehaviour
///////////////////////////////////////////////////////////////////////////////

    /** @method Awake
    /// MonoBehaviour インタフェース
    /// オブジェクトの初期化
    */
    void Awake()
    {
        // Awake and OnEnable both call Init, so the cache is rebuilt and a reapply is scheduled
        // each time the component becomes active.
        Init();
    }

    /** @method OnDisable
    /// MonoBehaviour インタフェース
    /// オブジェクトが無効になる時に一度だけ、初期化時、シーン切り替え時に呼ばれる
    /// Behaviorのリソースなどもここで解放しておく
    */
    void OnDisable()
    {
        // Disabling restores the base queue 3000, so the materials stop following the widget while
        // this component is off.
        if(this.m_isChildRenderers){
            ResetRenderQueues();
        }
        else{
            ResetRenderQueue();
        }
    }

    
    /** @method OnEnable
    /// MonoBehaviour インタフェース
    /// オブジェクトが有効になった時に一度だけ、初期化時、シーン切り替え時に呼ばれる
    */
    void OnEnable()
    {
        Init();
    }

    /** @method LateUpdate
    /// MonoBehaviour インタフェース
    /// 毎フレームごとにUpdateのすぐ後に呼ばれる
    */
    void LateUpdate()
    {
        // With no widget, or no draw call yet, the materials fall back to 3000 every frame. The
        // flag makes the queue reapply as soon as a draw call exists.
        if(null == m_TargetWidget || null == m_TargetWidget.drawCall){
            if(m_isChildRenderers){
                ResetRenderQueues();
            }
            else{
                ResetRenderQueue();
            }
            m_isChangeRenderQueue = true;
            return;
        }

        // Reapplies when flagged or when the draw call's queue has moved. For example, a widget
        // queue going from 3002 to 3005 no longer matches the stored 3002.
        if(m_isChangeRenderQueue || m_CurrentRenderQueue != m_TargetWidget.drawCall.renderQueue){
            if(this.m_isChildRenderers){
                ChangeRenderQueues();
            }
            else{
                ChangeRenderQueue();
            }
        }
    }

///////////////////////////////////////////////////////////////////////////////
//  関数
///////////////////////////////////////////////////////////////////////////////

    /** @method Init
    /// 初期化
    @return void
    */
    public void Init(){
        m_isChangeRenderQueue = true;
        ChangeRenderer();
    }


///////////////////////////////////////////////////////////////////////////////
//  プライベート関数
///////////////////////////////////////////////////////////////////////////////
    /** @method ChangeRenderer
    /// 描画パラメータの変更
    @return void
    */
    private void ChangeRenderer(){
        // GetComponentsInChildren also returns this object's own Renderer and, by default, skips
        // inactive children.
        if(m_isChildRenderers){
            Renderer[] Renderers = transform.GetComponentsInChildren<Renderer>();
            m_Renderers = new List<Renderer>();
            for(int i=0; i<Renderers.Length; i++){
                m_Renderers.Add(Renderers[i]);
            }
            if(null != m_Renderers){
                ChangeRenderQueues();
            }
        }
        else{
            m_Renderer = this.renderer;
            if(null != m_Renderer){
                ChangeRenderQueue();
            }
        }

    }

    /** @method ChangeRenderQueues
    /// 描画プライオリティを更新
    @return void
    */
    private void ChangeRenderQueues(){
    
        // Returns without clearing the flag, so a pending update stays pending until a draw call
        // exists.
        if(null == m_TargetWidget || null == m_TargetWidget.drawCall){
            return;
        }

        int queue = originRenderQueue;
        // The queue is one step from the widget's. With a draw-call queue of 3005, FRONT gives
        // 3004 and BACK gives 3006. 3000 is kept only for a value outside both cases.
        switch(m_SortType){
            case SORT_TYPE.FRONT:
                queue = m_TargetWidget.drawCall.renderQueue - 1;
                break;
            case SORT_TYPE.BACK:
                queue = m_TargetWidget.drawCall.renderQueue + 1;
                break;
        }

        // Every material on every cached renderer gets the same queue; null slots are skipped.
        for(int i=0; i<m_Renderers.Count; i++){
            Material[] materials = GetMaterials(m_Renderers[i]);
            if(null != materials){
                foreach(Material material in materials){
                    if(null != material){
                        material.renderQueue = queue;
                    }
                }
            }
        }
        // The widget's queue is stored rather than the written one, because LateUpdate compares
        // against the widget's draw-call queue.
        this.m_CurrentRenderQueue = m_TargetWidget.drawCall.renderQueue;
        this.m_isChangeRenderQueue = false;
    }

    /** @method ChangeRenderQueue
    /// 描画プライオリティを更新
    @return void
    */
    private void ChangeRenderQueue(){
        
        if(null == m_TargetWidget || null == m_TargetWidget.drawCall){
            return;
        }

        int queue = originRenderQueue;
        switch(m_SortType){
            case SORT_TYPE.FRONT:
                queue = m_TargetWidget.drawCall.renderQueue - 1;
                break;
            case SORT_TYPE.BACK:
                queue = m_TargetWidget.drawCall.renderQueue + 1;
                break;
        }

        Material[] materials = GetMaterials();
        if(null != materials){
            foreach(Material material in materials){
                if(null != material){
                    material.renderQueue = queue;
                }
            }
        }

        this.m_CurrentRenderQueue = m_TargetWidget.drawCall.renderQueue;
        this.m_isChangeRenderQueue = false;
    }

    /** @method ResetRenderQueues
    /// 描画プライオリティを初期化
    @return void
    */
    private void ResetRenderQueues()
    {
        // The list exists only once ChangeRenderer has run in child mode.
        if(null == m_Renderers){
            Debug.Log("Renderers is null");
            return;
        }

        for(int i=0; i<m_Renderers.Count; i++){
            Material[] materials = GetMaterials(m_Renderers[i]);
            if(null != materials){
                foreach(Material material in materials){
                    if(null != material){
                        // Writes the constant 3000, not whatever queue the material had before it
                        // was first changed.
                        material.renderQueue = originRenderQueue;
                    }
                }
            }
        }
    }

    /** @method ResetRenderQueue
    /// 描画プライオリティを初期化
    @return void
    */
    private void ResetRenderQueue()
    {
        Material[] materials = GetMaterials();
        if(null != materials){
            foreach(Material material in materials){
                if(null != material){
                    material.renderQueue = originRenderQueue;
                }
            }
        }
    }

    /** @method GetMaterials
    /// マテリアル取得
    /// @return Material[]
    */
    private Material[] GetMaterials(){
        if(null == m_Renderer){
            return null;
        }

        // In edit mode sharedMaterials are changed, which alters the material assets for every
        // renderer using them. In play mode Unity's materials property gives this renderer its own
        // copies.
        return IsEditMode ? m_Renderer.sharedMaterials : m_Renderer.materials;
        
    }

    /** @method GetMaterials
    /// マテリアル取得
    /// @return Material[]
    */
    private Material[] GetMaterials(Renderer render){
        if(null == render){
            return null;
        }

        return IsEditMode ? render.sharedMaterials : render.materials;
        
    }
    /** @method IsEditMode
    /// エディットモード
    */
    private bool IsEditMode
    {
        get{
            // True only in the editor outside play mode, where ExecuteInEditMode lets these
            // callbacks run on scene edits.
            return (Application.isEditor && !Application.isPlaying);
        }
    }

}
