using UnityEngine;

public class DoUpdatePet : MonoBehaviour {

    public ChangePetTeam petTeam1;
    public ChangePetTeam petTeam2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Refreshes both pet team views; both fields must be assigned or this throws.
    /// </summary>
    public void UpdatePet() {
        petTeam1.UpdatePet();
        petTeam2.UpdatePet();
    }
}
