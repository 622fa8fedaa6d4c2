/*
 * Shows a pet in the city under two name labels, each written to a front mesh and a background
 * mesh. Set fills the labels and sorts the Animation component's clips into idle and skill lists
 * by name. It then starts a coroutine that loops a random idle clip for idleDuration seconds,
 * followed by a random skill clip for that clip's length. OnEnable restarts the loop and OnDisable
 * stops it, but nothing plays until Set has run once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static HeaderProto;

public class sdCityPet : MonoBehaviour
{
    [SerializeField]
    private TextMesh nameTextMesh;

    [SerializeField]
    private TextMesh nameBGTextMesh;

    [SerializeField]
    private TextMesh name2TextMesh;

    [SerializeField]
    private TextMesh nameBG2TextMesh;

    /// <summary>
    /// Kept only so ShowInfo can pass it to the pet tip panel.
    /// </summary>
    uint templateID;

    private Transform renderNode;

    /// <summary>
    /// Stays false until Set runs, and StartAnimation returns early before then, so OnEnable on a
    /// fresh object starts nothing.
    /// </summary>
    private bool isSet;

    private Coroutine coroutine;

    private Animation petAnim;

    [SerializeField]
    private float idleDuration = 3f;

    private List<string> idleList = new List<string>();

    private List<string> skillList = new List<string>();

    public void Set(uint templateID, string firstName, string secondName)
    {
        this.templateID = templateID;
        this.nameTextMesh.text = secondName;
        this.nameBGTextMesh.text = secondName;
        this.name2TextMesh.text = firstName;
        this.nameBG2TextMesh.text = firstName;
        isSet = true;
        // The clips come from the Animation component on the child named "@RenderNode", looked up
        // again on each Set.
        petAnim = transform.FindChild("@RenderNode").GetComponent<Animation>();
        CheckAnimations();
        StartAnimation();
    }

    public void ShowInfo()
    {
        EyeSDK.Log(string.Format("Pet name:{0}, templateID:{1}", name, templateID));
        Singleton<sdUIPetControl>.Instance.ActivePetBigTipPnl(null, templateID, 0, 1, 0);
    }

    void OnEnable()
    {
        StartAnimation();
    }

    void OnDisable()
    {
        StopAnimation();
    }

    /// <summary>
    /// A clip whose name contains "idle" goes only to idleList, even if it also contains "skill";
    /// clips matching neither word are ignored.
    /// </summary>
    private void CheckAnimations()
    {
        idleList.Clear();
        skillList.Clear();

        var iter = petAnim.GetEnumerator();
        while (iter.MoveNext())
        {
            var anim = (AnimationState)iter.Current;
            if (anim.name.Contains("idle"))
            {
                idleList.Add(anim.name);
            }
            else if (anim.name.Contains("skill"))
            {
                skillList.Add(anim.name);
            }
        }
    }

    private string PickRandomIdle()
    {
        // The int overload of Random.Range excludes its maximum, so with 3 clips the index is 0, 1
        // or 2.
        var index = Random.Range(0, idleList.Count);
        return idleList[index];
    }

    private string PickRandomSkill()
    {
        var index = Random.Range(0, skillList.Count);
        return skillList[index];
    }

    private void StopAnimation()
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            coroutine = null;
        }
        // Disabling the component also stops playback, so the model stays still while the loop is
        // off.
        petAnim.enabled = false;
    }

    private void StartAnimation()
    {
        if (!isSet)
        {
            return;
        }
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        // Stopping first means only one DoAnimation coroutine runs when Set is called again on an
        // active object.
        StopAnimation();

        petAnim.enabled = true;
        coroutine = StartCoroutine(DoAnimation());
    }

    IEnumerator DoAnimation()
    {
        // Built once per coroutine, so a change to idleDuration takes effect only when the loop is
        // restarted.
        var idleWait = new WaitForSeconds(this.idleDuration);
        while (true)
        {
            var idleAnim = PickRandomIdle();
            this.petAnim.Play(idleAnim);
            yield return idleWait;

            var skillAnim = PickRandomSkill();
            this.petAnim.Play(skillAnim);
            // 等待技能动作播放完
            yield return new WaitForSeconds(this.petAnim[skillAnim].length);
        }
    }
}
