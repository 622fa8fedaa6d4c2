using UnityEngine;

public class sdAutoCastSkill : MonoBehaviour {
	public int SkillID;	
	public	float	TimeDelta = 1.0f;
	public	float	Delay = 0.0f;
	
	private	float	fTime = 0.0f;
	private	float	fCurrentDelay = 0.0f;
	
	private sdGameActor actor;
	
	private	bool	bFirstCast = false;	// 딜레이 지난후 가장 먼저 기술을 한번 쓴다.
	// Use this for initialization
	void Start () {
		actor = gameObject.GetComponent<sdGameActor>();
	}
	
	// Update is called once per frame
	void Update () {
		if (null == actor)
			return;
		
		if (!actor.IsActive())
			return;
		
		// The delay only counts while the actor is active.
		if (fCurrentDelay < Delay) {
			fCurrentDelay += Time.deltaTime;
			return;
		}
		
		if (!bFirstCast) {
			bFirstCast = true;
			actor.CastSkill(SkillID);
		}
		
		fTime += Time.deltaTime;
		// Subtracting carries leftover time so the interval doesn't drift; there is at most one
		// cast per frame.
		if (fTime > TimeDelta) {
			fTime -= TimeDelta;
			actor.CastSkill(SkillID);
		}
	}
	
	void	Reset() {
		fTime = 0.0f;
		fCurrentDelay = 0.0f;
		bFirstCast = false;
	}
}
