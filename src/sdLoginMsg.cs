/*
 * Registers itself with sdUICharacter on Start, then hides its own object.
 */
using UnityEngine;

public class sdLoginMsg : MonoBehaviour {

    public UILabel txt;
	// Use this for initialization
	void Start () {

        Singleton<sdUICharacter>.Instance.SetLoginMsg(this);

        this.gameObject.SetActive(false);
	}
}
