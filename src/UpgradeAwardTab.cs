/*
 * Defines an upgrade award tab on top of TabBase whose overrides add nothing of their own:
 * activation and deactivation only run the base logic, and refresh does nothing even when active.
 */
using UnityEngine;

public class UpgradeAwardTab : TabBase
{
    public UpgradeAwardTab(GameObject goTabRoot):base(goTabRoot)
	{
	}

 	void Start () {
 	
 	}

	// Update is called once per frame
	void Update () {
 	}

	void OnDestory()
	{}




	public override void Init()
	{

    }

	public override void RefreshUserInterface(bool resetPos)
    {
        //所有的界面刷新都根据 isActive设置 

        if (_isActive)
        {

        }
    }

    public override void OnActive()
    {
        base.OnActive();

    }

	public override void OnDeactive()
	{
        base.OnDeactive();

	}


}
