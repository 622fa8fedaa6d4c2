using UnityEngine;

/// <summary>
/// Stores a system name and an effect from InitEffect. Start records the starting world x position.
/// </summary>
public class SystemUnlockEffect : MonoBehaviour
{
    bool bHaveShown = false;
    float iStartPos = 0;
    string mSys;		//功能名
    GameObject mEffect;	//特效
    // Use this for initialization
    void Start()
    {
        iStartPos = this.gameObject.transform.position.x;

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void InitEffect(string strSys, GameObject effect)
    {
        mSys = strSys;
        mEffect = effect;
    }

}
