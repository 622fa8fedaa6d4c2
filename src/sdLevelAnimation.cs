/*
 * Plays a level object's animation, effect and sound when a trigger hits it, and can hide the
 * object once the animation ends. The opening branch runs only when param[3] is 0 and sets
 * isStartOpen, which Update needs before AutoDeactive deactivates the object; the sound plays on
 * every hit.
 */
using UnityEngine;

public class sdLevelAnimation: sdTriggerReceiver
{
	public string 	animName;
	public string	effectName;
	public bool AutoDeactive;
	
	public float effectLife = 1.0f;
	
	bool isStartOpen = false;
	
	
	
	// Use this for initialization
	void Start () 
	{
		// Strips Windows line breaks, so a name entered as "Open\r\n" is used as "Open".
		animName = animName.Replace("\r\n",string.Empty);
		effectName = effectName.Replace("\r\n",string.Empty);
		if (effectLife < 0.0f )
			effectLife = 1.0f;
	}
	
	public override void OnTriggerHitted(GameObject obj, int[] param)
	{
		base.OnTriggerHitted(obj,param);
		
		if (param[3] == 0)
		{
			if (collider != null)
			{
				collider.enabled = false;
			}
			
			if (animName.Length > 0 && animation != null)
			{
				animation.Play(animName);
			}		
			
			isStartOpen = true;
			
			PlayEffect(effectName);
		}
		
		if (audio != null)
		{
			audio.Play();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (animation != null && !animation.isPlaying )
		{
			if (AutoDeactive  && isStartOpen)
			{
				gameObject.SetActive(false);
				isStartOpen = false;
			}
			
		}
	}
	
    void PlayEffect(string str)
    {
		ResLoadParams param = new ResLoadParams();
        param.userdata0 = transform;
        param.userdata2 = str;
        Singleton<EffectPool>.Instance.LoadResource(str, OnLoadEffect, param);
    }

    void OnLoadEffect(ResLoadParams param, Object obj)
    {
        if (this == null)
        {
            return;
        }

        Transform trans = param.userdata0 as Transform;

        GameObject effect = null;
        // When the request index equals uint.MaxValue, obj itself becomes the effect; otherwise a
        // copy is instantiated at the stored transform's position and rotation.
        if (param._reqIndex == uint.MaxValue)
        {
            effect = (GameObject)obj;
        }
        else
        {
            effect = Instantiate(obj, trans.position, trans.rotation) as GameObject;
        }

        if (effect != null)
        {
            effect.transform.parent = trans;

            sdAutoDestory autoDestory = effect.GetComponent<sdAutoDestory>();
            if (autoDestory == null)
            {
                autoDestory = effect.AddComponent<sdAutoDestory>();
            }

            if (autoDestory != null)
            {
                autoDestory.effectName = param._name;
                // The effect lives for effectLife, which Start forces to 1 when negative, and its
                // timer is reset to 0.
                autoDestory.Life = effectLife;
                autoDestory.current = 0;
            }
        }
    }

}
