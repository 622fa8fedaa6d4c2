/*
 * Each frame on world-map levels, shows or hides every renderer under this object depending on
 * whether the main character is within 8 units. Nothing changes while an attached actor reports
 * itself invisible. Renderers are only rewritten when the in-range state flips or on the first
 * evaluation.
 */
using UnityEngine;

public class eyeCharacterClipper : MonoBehaviour
{
	private const float CLIPPING_DISTANCE = 8.0f;	//클리핑 시작 거리

	sdGameActor_Impl actor;

	private bool curState = true;//current state
	private bool isFirst = true;


	void Awake()
	{
		actor = this.gameObject.GetComponent<sdGameActor_Impl>();
	}

	void Start()
	{
		isFirst = true;//init.
		doClip();
	}

	void Update()
	{
		doClip();
	}

	private void doClip()
	{
		if(null == sdGameLevel.instance)
			return;

		if(sdGameLevel.instance.levelType != sdGameLevel.LevelType.WorldMap) 
			return;
		
		if(null != actor){
			if(!actor.IsVisible)
				return;
		}

		if(null == Singleton<sdGlobalDatabase>.Instance.mainChar)
			return;

		Vector3 vPos	= Singleton<sdGlobalDatabase>.Instance.mainChar.transform.position;
		Vector3 vThisPos = this.gameObject.transform.position;
		float dis = (vPos - vThisPos).magnitude;

		// The boundary counts as in range: a distance of 8.0 shows the renderers, while 8.01 hides
		// them.
		bool bAccess = ( dis <= CLIPPING_DISTANCE ) ? true : false;
		// curState starts true, so without isFirst an in-range first frame would never apply the
		// state.
		if((curState == bAccess) && (!isFirst)){
			return;
		}

		Renderer[] aRenderer = this.gameObject.GetComponentsInChildren<Renderer>();
		for ( int i = 0; i < aRenderer.Length; ++i )
		{
			aRenderer[i].enabled = bAccess;
		}
		curState = bAccess;
		isFirst = false;
	}
}
