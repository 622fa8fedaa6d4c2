/*
 * Pet actor driven over the network. init binds a pet property set and prepares movement sync,
 * animation names, the character controller and the render node. Update reads the render node and
 * move sync controller that init sets up. Each frame it refreshes height and the HP bar, copies
 * velocity from the sync controller, and shows or hides the model as HP crosses zero. Trigger
 * callbacks kill the pet on a flagged hit, point an attached movie scene at the parent level area,
 * and relay enter and leave events to configured receivers.
 */
using UnityEngine;

public class sdNetPet : sdNetChar
{
    public sdNetPet()
    {
    }

    public bool init( sdPetProperty prop )
    {
        mDBID = prop.DBID;
        mBaseProperty = prop;
        Property = prop.Clone();
        Property.HP = Property.MaxHP;
        Property.SP = Property.MaxSP;

        // Add move sync controller.
        if (null == _moveSyncController)
        {
            // Created only once, so calling init again does not add a second controller or
            // subscribe the animation handlers twice.
            _moveSyncController = gameObject.AddComponent<MoveSyncController>();
            _moveSyncController._gameActor = this;
            _moveSyncController.playidle += this.PlayIdle;                            
            _moveSyncController.playrun += this.PlayRun;
        }
        m_ildeAnim = "idle01";
        m_maincity_idleAnim = "idle01";
        m_runAnim = "walk01";
        m_miancity_runAnim = "walk01";


        actorType = ActorType.AT_Pet;

        CharacterController _characterController = gameObject.GetComponent<CharacterController>();
        if (null != _characterController)
        {
            _characterController.center = Vector3.up;
            _characterController.radius = 0.5f;
            _characterController.height = 2.0f;

            MotionController = _characterController;
            // The controller is configured and kept as MotionController but left disabled, like
            // the NavMeshAgent below.
            _characterController.enabled = false;
        }

        NavMeshAgent na = gameObject.GetComponent<NavMeshAgent>();
        na.enabled = false;

        renderNode = transform.FindChild("@RenderNode").gameObject;
        mAnimController = renderNode.GetComponent<Animation>();

        CreateSummon_SkillEffectTable();

        return true;
    }
   

    protected override void Update()
    {
        UpdateHexagonInject();
        // CorrectHeight runs only after more than one second has passed since mLastHeightFixTime.
        if (Time.time - mLastHeightFixTime > 1.0f)
        {
            CorrectHeight();
        }

		// Update hp bar.
		UpdateCommonHPBar ();


        _velocity = _moveSyncController._velocity;
        
        if (Property != null)
        {
            // The activeSelf checks make SetActive fire only when the state actually changes, for
            // example once when HP drops from 5 to 0, not every frame after.
            if (Property.HP <= 0 && renderNode.activeSelf)
            {
                renderNode.SetActive(false);

                if (CommonHPBar != null)
                {
                    CommonHPBar.SetActive(false);
                }
            }
            else if (Property.HP > 0 && !renderNode.activeSelf)
            {
                renderNode.SetActive(true);

                if (CommonHPBar != null)
                {
                    CommonHPBar.SetActive(true);
                }
            }
        }
    }

    public override void OnTriggerHitted(GameObject kObject, int[] kParam)
    {
        base.OnTriggerHitted( kObject, kParam );


        // Hp devil node.
        if (kParam[3] == 1)
        {
            AddHP( -GetCurrentHP() );
            return;
        }


        sdMovieScene movieScene = gameObject.GetComponent<sdMovieScene>();
        if ( null != movieScene )
        {
            sdLevelArea levelArea = transform.parent.gameObject.GetComponent<sdLevelArea>();
            if (null != levelArea)
            {
                movieScene.SetTarget(gameObject, levelArea);
            }
        }
    }

    protected override void WhenEnterTrigger(GameObject obj, int[] param)
    {
        base.WhenEnterTrigger(obj, param);
        // Receivers and iEnterParams are read by the same index, so the parameter array must be at
        // least as long as the receiver array.
        for (int i = 0; i < enterReceivers.Length; i++)
        {
            if (enterReceivers[i] != null)
            {
                enterReceivers[i].OnTriggerHitted(gameObject, iEnterParams[i].v);
            }
        }
    }

    protected override void WhenLeaveTrigger(GameObject obj, int[] param)
    {
        base.WhenLeaveTrigger(obj, param);
        // Same parallel indexing as the enter case, using leaveReceivers with iLeaveParams.
        for (int i = 0; i < leaveReceivers.Length; i++)
        {
            if (leaveReceivers[i] != null)
            {
                leaveReceivers[i].OnTriggerHitted(gameObject, iLeaveParams[i].v);
            }
        }
    }
}
