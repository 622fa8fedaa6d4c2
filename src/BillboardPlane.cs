using UnityEngine;
 
[AddComponentMenu("LorvatiaGames/BillboardPlane")]
class BillboardPlane : MonoBehaviour
{
	/// <summary>
	/// Names which local axis is turned toward the camera; Reverse turns it away.
	/// </summary>
	public enum Axis {None,X,Y,Z,X_Reverse,Y_Reverse,Z_Reverse};
	public Axis m_Axis = Axis.Y;
    public bool m_bBillboard = false;
	public bool initRandomRotation = false; // 초기 랜덤 회전 여부
	float randomRotation = 0; // 각 축을 중심으로 한 랜덤 회전 변수
	
	Camera targetCamera; // 타겟 카메라 

	/// <summary>
	/// Each LateUpdate moves the object this far along forward again, so a non-zero value adds up
	/// every frame.
	/// </summary>
	public float ZIncreaseLength = 0f; // 앞쪽으로 더 돌출될 수 있도록 설정하는 변수 

	public float randomRotationDeltaMin = 0f; // 실행 중 랜덤 회전 차이를 두기 위한 배율 변수 설정(최소값)
	public float randomRotationDeltaMax = 0f; // 실행 중 랜덤 회전 차이를 두기 위한 배율 변수 설정(최대값)
    int guiLayerMask;
	float rotationDelta; // 실행 중 변화가 필요한 경우 시간 경과를 계산 하여 변수의 값 설정 
    Transform cachedTransform;

	public Transform trans
	{
		get
		{
			if (cachedTransform == null)
				cachedTransform = transform;
            return cachedTransform;
		}
	}
	/// <summary>
	/// A positive min or max enables periodic re-rolls of the random angle, replacing any initial
	/// one.
	/// </summary>
	void Start(){
		
		if(initRandomRotation == true)
			randomRotation = Random.Range(0,360);
		
		if(randomRotationDeltaMin > 0 || randomRotationDeltaMax>0)
		{
			rotationDelta = Random.Range(randomRotationDeltaMin,randomRotationDeltaMax);
			randomRotation = Random.Range(0,360);
		}

        guiLayerMask = LayerMask.NameToLayer("gui");
		if (Camera.main != null)
			targetCamera = Camera.main;
		
		// Called once here so the first frame is already aligned.
		LateUpdate();
	}
	
	void OnEnable()
	{
		if(initRandomRotation == true)
			randomRotation = Random.Range(0,360);
        targetCamera = Camera.main;
        // Falls back to a camera under an object named "@MainCamera" when no main camera is
        // tagged.
        if (targetCamera == null && GameObject.Find("@MainCamera") != null)
        {
            Camera Temp = GameObject.Find("@MainCamera").GetComponentInChildren<Camera>();
            if (Temp != null)
            {
                targetCamera = Temp;
            }
        }
	}
	
    void LateUpdate()
    {
        if (targetCamera == null)
            return;

		Vector3 forward;

        // Objects on the "gui" layer take a fixed direction instead of facing the camera.
        if (gameObject.layer == guiLayerMask)
        {
            forward = Vector3.right;
		}
        else
        {
            forward = targetCamera.transform.position - trans.position;
		
		    if(m_bBillboard)
			    forward.y = 0;
			forward.Normalize();
		}
		
		//시간경과에 변수 변경을 해야 하는 경우
		//randomRotationDelta가 0보다 크면 설정을 추가로 한 것, 0보다 작을 경우 설정을 하지 않은 것(기올 설정 사용)
		if(randomRotationDeltaMin > 0 || randomRotationDeltaMax >0)
		{
			// The countdown only starts if the first roll was positive; at zero it never re-rolls.
			if(rotationDelta > 0){ // 시간 감소 
				rotationDelta -= Time.deltaTime; // 카운팅 변수 실행 
				if(rotationDelta <= 0) //0보다 작거나 같아질 경우 새로운 랜덤 회전을 설정하여 보내준다. 
				{
					rotationDelta =  Random.Range(randomRotationDeltaMin,randomRotationDeltaMax);
					randomRotation = Random.Range(0,360);
				}
			}
		}
		
		switch(m_Axis)
		{
		case Axis.X:
			trans.right = forward;
			trans.Rotate(randomRotation,0,0);
			trans.position +=  forward * ZIncreaseLength;
			break;
		case Axis.Y:
			trans.up = forward;
			trans.Rotate(0,randomRotation,0);
			trans.position += forward * ZIncreaseLength;
			break;
		case Axis.Z:
			trans.forward = forward;
			trans.Rotate(0,0,randomRotation);
			trans.position += forward * ZIncreaseLength;
			break;
		case Axis.X_Reverse:
			trans.right = -forward;
			trans.Rotate(randomRotation,0,0);
			trans.position += -forward * ZIncreaseLength;
			break;
		case Axis.Y_Reverse:
			trans.up = -forward;
			trans.Rotate(0,randomRotation,0);
			trans.position += -forward * ZIncreaseLength;
			break;
		case Axis.Z_Reverse:
			trans.forward = -forward;
			trans.Rotate(0,0,randomRotation);
			trans.position += -forward * ZIncreaseLength;
			break;
		}
	}
}
