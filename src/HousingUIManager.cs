/*
 * Loads a UI prefab by path through sdResourceMgr. When loading finishes, it instantiates the
 * prefab at the origin with unit scale on the "Npc" layer. A null load result is ignored, and the
 * instance is neither parented nor kept.
 */
using UnityEngine;

/// <summary>
/// Housing U.I
/// </summary>
public class HousingUIManager : MonoBehaviour {

	GameObject buildingInteractionUI;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LoadUI(string _uiPath )
	{
		ResLoadParams _param = new ResLoadParams();
		
		_param.pos			= new Vector3(0.0f, 0.0f, 0.0f);
		
		Singleton<sdResourceMgr>.Instance.LoadResource(_uiPath, LoadUIObject, _param);
	}

	private void LoadUIObject(ResLoadParams param, Object obj)
	{
		if (obj == null)
		{	
			return;
		}
		
		GameObject prefab = (GameObject)GameObject.Instantiate(obj);
		
		prefab.transform.localPosition = new Vector3(0.0f, 0.0f,0.0f);
		prefab.transform.localScale = Vector3.one;
		prefab.SetActive(true);	
		prefab.layer = LayerMask.NameToLayer("Npc");
	}
}
