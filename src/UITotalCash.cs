using UnityEngine;


/// <summary>
/// 내 계정의 현재 가지고 있는 총 코인의 갯수를 표기합니다
/// </summary>
public class UITotalCash : MonoBehaviour {

	UILabel lblItem;

	void Awake()
	{
		lblItem = GetComponent<UILabel>();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Singleton<sdGlobalDatabase>.Instance.mainChar != null)
		{
			// Paid and free currency are added together and refreshed every frame. Nothing is
			// shown until mainChar exists.
			sdPlayerProperty sd = (sdPlayerProperty)Singleton<sdGlobalDatabase>.Instance.mainChar.Property;
			uint Value = 0;


			Value = sd.Cash + sd.NonCash;
			lblItem.text = Value.ToString();
		}
	}
}
