/*
 * Observer list icon for one actor: Set_data sets the job icon and the tracked actor, and Update
 * turns the actor's HP into a fill amount and shows the cover when it reaches zero. The camera can
 * be set to follow the same actor.
 */
using UnityEngine;

public class Observer_Icon : MonoBehaviour {
    sdGameActor m_actor;
    public ulong m_DBID;

    public UISprite sp_job;
    public UISprite sp_hp;
    public GameObject cover;


    public void Set_data(byte _job_code, sdGameActor _pActor, ulong _dbid)
    {
       // A null actor empties the HP bar but leaves any earlier m_actor unchanged.
       if (_pActor == null)
       {
			sp_hp.fillAmount = 0.0f;
       }
       else
       {            
           m_actor = _pActor;
       }

        m_DBID = _dbid;
        
        sdConfDataMgr.Instance().LoadJobAtlas(_job_code, sp_job);
        sp_job.spriteName = sdConfDataMgr.Instance().GetJobIcon(_job_code);
    }


    public void SetCameraFollow()
    {
        sdGameLevel.instance.mainCamera.followActor = m_actor;
    }
    void Update()
	{
        if (m_actor == null) 
            return;
        // HP ratio, e.g. 300 / 1200 gives 0.25 fill; zero or below turns the cover on.
        float fhp = (float)m_actor.Property.HP / (float)m_actor.Property.MaxHP;
        
        sp_hp.fillAmount = fhp ;
		if(cover != null)
		{
			cover.SetActive( fhp > 0.0f ? false : true );
        }
    }
}
