/*
 * Declares a MonoBehaviour whose Start and Update callbacks do nothing.
 */
using UnityEngine;

public class RewardBox : MonoBehaviour {

    void Start () 
    {
    }
	
    void Update () 
    {
    }
}
