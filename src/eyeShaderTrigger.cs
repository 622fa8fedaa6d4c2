/*
 * When an actor enters, swaps the shader on every material of that actor's meshes for a blend
 * shader, fades the material colour alpha from m_fStartValue toward m_fDestValue, and then
 * restores the original shaders. Start loads the shader and textures and precomputes the timeline.
 * Contact entry or OnTriggerHitted records the actor and its mesh list and calls Change_Shader,
 * which saves the original shaders in m_oriShaderList. Update then runs the timeline: after the
 * start delay it notifies the enter receivers once, advances alpha through Excute_Shader during
 * the work time, and after the end delay calls Return_Shader and notifies the leave receivers.
 * Only SHADER_PLAYER_BLEND touches materials; SHADER_CUSTOM only runs the timing and receiver
 * notifications.
 */
using UnityEngine;
using System.Collections.Generic;

public class eyeShaderTrigger : sdPhysicsTrigger {

    public enum SHADER_TYPE
    {
        SHADER_PLAYER_BLEND = 0,
        SHADER_CUSTOM
    }

    public string                   m_strShaderPath;
    public SHADER_TYPE              m_ShaderType;   

    private Shader                  m_Shader;
    /// <summary>
    /// Original shaders in the order Change_Shader visits renderers and non-null materials;
    /// Return_Shader reads them back by that same running index.
    /// </summary>
    private List<Shader>            m_oriShaderList = new List<Shader>();

    public float                    m_fStartDelayTime;
    public float                    m_fEndDelayTime;
    public float                    m_fWorkTime;
    public float                    m_fStartValue = 0.0f;
    public float                    m_fDestValue;
    
    private float                   m_fDeltaValue;
    private float                   m_fCurValue;

    private float                   m_fTime;
    private float                   m_fTotalWorkTime;
    private float                   m_fTotalTime;
    /// <summary>
    /// Set on entry and cleared after restore; Update does nothing while it is false.
    /// </summary>
    private bool                    m_isUpdate = false;
    /// <summary>
    /// Marks that the current run has passed the start delay and has already notified the enter
    /// receivers.
    /// </summary>
    private bool                    m_isShader = false;

    private sdGameActor             m_Actor;
    private List<GameObject>        m_meshList;

    private Texture2D               m_Tex1;
    private Texture2D               m_Tex2;
	// Use this for initialization
	protected override void Start () {
        // Only the blend type loads resources; SHADER_CUSTOM leaves m_Shader and both textures
        // unset.
        switch(m_ShaderType)
        {
            case SHADER_TYPE.SHADER_PLAYER_BLEND:
                {
                    m_strShaderPath = string.Empty;
                    GameObject go = Singleton<sdResourceMgr>.Instance.Load("BlendShader") as GameObject;
                    // A failed load returns before the timeline values below are computed, leaving
                    // them at zero.
                    if (null == go)
                        return;

                    ShaderList list = go.GetComponent<ShaderList>();
                    // The blend shader is the first entry of the ShaderList component on the
                    // loaded prefab.
                    m_Shader = list.shaderList[0];

                    m_Tex1 = Resources.Load("shader2/SDShaders/sliceTex") as Texture2D;
                    m_Tex2 = Resources.Load("shader2/SDShaders/burnRamp") as Texture2D;
                }
                break;
        }

        // With start delay 1, work 2 and end delay 0.5, fading runs while m_fTime is below 3 and
        // shaders are restored once m_fTime exceeds 3.5.
        m_fTotalWorkTime = m_fStartDelayTime + m_fWorkTime;
        m_fTotalTime = m_fStartDelayTime + m_fWorkTime + m_fEndDelayTime;
        // Alpha change per second, e.g. from 0 to 1 over 2 s gives 0.5 per second.
        m_fDeltaValue = (m_fDestValue - m_fStartValue) / m_fWorkTime;

        m_fCurValue = m_fStartValue;
	}

    // Update is called once per frame
    protected override void Update()
    {
        // Nothing runs until WhenEnterTrigger has started a run.
        if (false == m_isUpdate)
            return;

        m_fTime += Time.deltaTime;

        if (m_fTime < m_fStartDelayTime)
            return;

        // The first frame past the start delay is spent notifying the enter receivers; alpha only
        // starts advancing on the following frame.
        if (false == m_isShader)
        {
            m_isShader = true;
            // m_isShader is already set, so with no enter receivers the run still carries on from
            // the next frame.
            if (null == enterReceivers)
                return;

            for (int ii = 0; ii < enterReceivers.Length; ++ii)
            {
                if (enterReceivers[ii] != null)
                    enterReceivers[ii].OnTriggerHitted(gameObject, iEnterParams[ii].v);
            }
        }
        else
        {
            // Alpha moves by rate times frame time, e.g. at 0.5 per second and 60 fps each frame
            // adds about 0.0083.
            if (m_fTime < m_fTotalWorkTime)
            {
                m_fCurValue += m_fDeltaValue * Time.deltaTime;
                Excute_Shader();
            }
            // Past the end delay the original shaders come back and all run state is reset, so a
            // later entry starts a fresh timeline.
            if (m_fTime > m_fTotalTime)
            {
                Return_Shader();
                m_isUpdate = false;
                m_isShader = false;
                m_fTime = 0.0f;
                m_fCurValue = m_fStartValue;
                
                // Leave receivers get the actor recorded at entry, not this trigger's object.
                WhenLeaveTrigger(m_Actor.gameObject, new int[] { 0, 0, 0, 0 });
            }
        }
    }

    public override void OnTriggerEnter(Collider obj)
    {
        // Contact entry needs a live trigger, an sdGameActor on the collider and CheckCondition to
        // accept that actor.
        if (false == live)
            return;

        sdGameActor actor = obj.GetComponent<sdGameActor>();
        if(null == actor)
            return;

        if (CheckCondition(actor))
            WhenEnterTrigger(actor.gameObject, new int[] { 0, 0, 0, 0 });
    }

    public override void OnTriggerExit(Collider obj)
    {
        if (false == live)
            return;

        sdGameActor actor = obj.GetComponent<sdGameActor>();
        if (null == actor)
            return;

        // Exit notifies the leave receivers at once but leaves a running fade and the swapped
        // shaders alone; Update still restores them later.
        if (CheckCondition(actor))
            WhenLeaveTrigger(actor.gameObject, new int[] { 0, 0, 0, 0 });
    }

    public override void OnTriggerHitted(GameObject obj, int[] param)
    {
        base.OnTriggerHitted(obj, param);

        if (false == live)
            return;

        // A hit from another trigger skips CheckCondition but still needs an sdGameActor on the
        // object.
        sdGameActor actor = obj.GetComponent<sdGameActor>();
        if (null == actor)
            return;

        WhenEnterTrigger(actor.gameObject, new int[] { 0, 0, 0, 0 });
    }

    protected override void WhenEnterTrigger(GameObject obj, int[] param)
    {
        base.WhenEnterTrigger(obj, param);

        // OnceLife blocks every later entry after this one.
        if (OnceLife)
            live = false;

        // A new entry during a running fade first restores the previous actor's shaders, because
        // Change_Shader overwrites m_oriShaderList; m_fTime is not reset, so the new run continues
        // the current timeline.
        if (m_isUpdate)
            Return_Shader();

        m_Actor = obj.GetComponent<sdGameActor>();
        m_meshList = m_Actor.meshList;
        m_isUpdate = true;

        Change_Shader();
    }

    protected override void WhenLeaveTrigger(GameObject obj, int[] param)
    {
        base.WhenLeaveTrigger(obj, param);

        if (null == leaveReceivers)
            return;

        for (int ii = 0; ii < leaveReceivers.Length; ++ii)
        {
            if (leaveReceivers[ii] != null)
                leaveReceivers[ii].OnTriggerHitted(obj, iLeaveParams[ii].v);
        }
    }

    private void Change_Shader()
    {
        switch(m_ShaderType)
        {
            case SHADER_TYPE.SHADER_PLAYER_BLEND:
                {
                    // In Unity, reading rend.materials gives this renderer its own material
                    // instances, so materials shared with other renderers are left as they were.
                    if (null == m_meshList)
                        return;

                    m_oriShaderList.Clear();

                    for(int ii = 0; ii < m_meshList.Count; ++ii)
                    {
                        GameObject go = m_meshList[ii];

                        Renderer rend = go.GetComponent<Renderer>();
                        // Each renderer is forced visible with shadow casting and receiving on,
                        // both here and on restore.
                        rend.enabled = true;
                        rend.castShadows = true;
                        rend.receiveShadows = true;

                        Material[] mat = rend.materials;
                        for (int jj = 0; jj < mat.Length; ++jj )
                        {
                            if (null != mat[jj])
                            {
                                m_oriShaderList.Add(mat[jj].shader);
                                mat[jj].shader = m_Shader;
                                mat[jj].SetTexture("_SliceGuide", m_Tex1);
                                mat[jj].SetTexture("_BurnRamp", m_Tex2);     

                                Color color = mat[jj].GetColor("_Color");
                                // Alpha starts at m_fStartValue so the swapped materials match the
                                // fade's starting point before Update advances it.
                                color.a = m_fStartValue;
                                mat[jj].SetColor("_Color", color);
                            }
                        }
                    }
                }
                break;
        }
    }

    private void Return_Shader()
    {
        switch(m_ShaderType)
        {
            case SHADER_TYPE.SHADER_PLAYER_BLEND:
                {
                    if (null == m_meshList)
                        return;

                    // refNum walks m_oriShaderList in the order it was filled, so the meshes and
                    // their material arrays must match those Change_Shader saw.
                    int refNum = 0;

                    for (int ii = 0; ii < m_meshList.Count; ++ii)
                    {
                        GameObject go = m_meshList[ii];

                        Renderer rend = go.GetComponent<Renderer>();
                        rend.enabled = true;
                        rend.castShadows = true;
                        rend.receiveShadows = true;

                        Material[] mat = rend.materials;
                        for (int jj = 0; jj < mat.Length; ++jj)
                        {
                            if (null != mat[jj])
                            {
                                mat[jj].shader = m_oriShaderList[refNum];
                                
                                Color color = mat[jj].GetColor("_Color");
                                // Restored materials end fully opaque whatever m_fStartValue or
                                // m_fDestValue were.
                                color.a = 1.0f;
                                mat[jj].SetColor("_Color", color);

                                ++refNum;
                            }
                        }
                    }
                }
                break;
        }
    }

    private void Excute_Shader()
    {
        switch(m_ShaderType)
        {
            case SHADER_TYPE.SHADER_PLAYER_BLEND:
                {
                    // Writes the current alpha into _Color of every material of every mesh on each
                    // frame of the work time.
                    for (int ii = 0; ii < m_meshList.Count; ++ii )
                    {
                        GameObject go = m_meshList[ii];
                        Renderer rend = go.GetComponent<Renderer>();
                        Material[] mat = rend.materials;

                        for (int jj = 0; jj < mat.Length; ++jj)
                        {
                            Color color = mat[jj].GetColor("_Color");
                            color.a = m_fCurValue;
                            mat[jj].SetColor("_Color", color);
                        }
                    }
                }
                break;
        }
    }
}
