/*
 * Character model for the friends screen, built on sdLoginChar. It skips the shadow and remembers
 * its starting rotation so Reset can undo turning. After all its parts load, it reports its index
 * to NotifyOnAllLoadFinished and plays the idle animation. It becomes visible on the NGUI layer
 * only once an animation is playing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class sdFriAvatar : sdLoginChar
{
    public int m_Index; 
	protected Quaternion originRotation;
    public OnAllLoadFinishedEvent NotifyOnAllLoadFinished;
	
	protected override void Awake()
	{
		base.Awake();
		bLoadShadow = false;
		
		originRotation = transform.rotation;
	}
	
	public void Reset()
	{
		transform.rotation = originRotation;
	}
    
	
	public override void Clear()
	{
		base.Clear();
        this.m_Index = 0;
	}
	
	/// <summary>
	/// The method is recursive and changes the layer of descendants only, not of obj itself.
	/// </summary>
	private void ChangeLayer(GameObject obj, string layer = "NGUI")
	{
		   for (int i = 0, imax = obj.transform.childCount; i < imax; ++i)
        {
            Transform child = obj.transform.GetChild(i);
            child.gameObject.layer = LayerMask.NameToLayer(layer);
            ChangeLayer(child.gameObject, layer);
        }
	}
	
	protected override void OnAllLoadFinished()
	{
		bLoading = false;

        if (NotifyOnAllLoadFinished != null)
        {
            NotifyOnAllLoadFinished(m_Index);
        }
        
        PlayIdle();

		// The callback and idle run first; the coroutine starts only if the object still exists
		// and is active, since Unity cannot start coroutines on an inactive object.
		if (null == this || !gameObject.activeInHierarchy)
			return;

		StartCoroutine(DelayShow());
	}

    IEnumerator DelayShow()
    {
        while(true)
        {
            if (null != mAnimController && mAnimController.isPlaying)
                break;
            
            yield return null;
        }

        SetVisiable_WhenLoading(true);

        ChangeLayer(this.gameObject, "NGUI");
    }

	/// <summary>
	/// The look only shows on the model.
	/// </summary>
	public void RefreshAvatar()
	{
	}
}
