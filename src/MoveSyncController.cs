/*
 * Drives a remote actor's position, facing and run/idle animation from received movement records.
 * Other code fills m_moveSyncBuffer for town levels or sets m_MoveSyncInfo for dungeons, and each
 * Update picks one of the two paths by level type. After that path runs, Update turns the actor's
 * current facing toward m_TargetDir. In town, the record at the head of the buffer is handled by
 * its type: teleport and begin records are applied at once, while repeat and end records are
 * walked toward until they are reached. playidle, playrun and _gameActor must be assigned before
 * Update runs.
 */
using UnityEngine;
using System.Collections.Generic;


public class MoveSyncInfo
{
	// 坐标
	public Vector3 m_pos;
	// 朝向
	public Vector3 m_faceDir;
	// 移动类型
	public byte m_Type;
	// 时间戳
	public ulong m_time;
	public MoveSyncInfo(Vector3 pos, Vector3 dir, byte type, ulong t)
	{
		m_pos = pos;
		m_faceDir = dir;
		m_Type = type;
		m_time = t;
	}
}


public class MoveSyncController : MonoBehaviour
{
	// 缓冲移动序列
	public List<MoveSyncInfo> m_moveSyncBuffer = new List<MoveSyncInfo>();

	const int MAX_MOVE_BUFFER    = 3;	// 3帧，整个缓冲的时间是300毫秒

    public float _velocity = 5f;

	public MoveSyncInfo m_MoveSyncInfo = null;

    public PlayAnimCB playidle;
    public PlayAnimCB playrun;
    public sdGameActor _gameActor;


	const float  MAX_IDLE_TIME = 1f;	// 最大静止时间1秒
	MoveSyncInfo prevMoveSyncInfo = null;
	float        accumedIdleTime = 0;

	// 记住移动方向
	Vector3 m_currentDir = Vector3.forward;
	Vector3 m_TargetDir = Vector3.forward;


	void Start()
	{
		// Overrides the inspector default, so speed stays zero until a move reads GetMoveSpeed.
		_velocity = 0;
	}


    void SetDirection(sdGameActor actor, Vector3 dir,bool Imm = false)
    {
		// With Imm set, the current facing jumps as well, so Update's turn has no angle left to
		// cover.
		if (Imm) 
		{
			m_currentDir = dir;
		}
        m_TargetDir = dir;
        actor.TargetFaceDirection = dir;
    }
	
	public void SetPosition(Vector3 pos)
    {
        _gameActor.transform.position = pos;

    }

    public void SetDirection(Vector3 dir)
    {
        m_currentDir = dir;
        m_TargetDir = dir;
        _gameActor.TargetFaceDirection = dir;
    }
	    
	void Update() 
	{
		long timeDelta = sdGlobalDatabase.Instance.TimeDelta;
		// Scales the long delta by 1e-7, so a value of 1,000,000 gives 0.1 seconds. Only the town
		// path uses this value; the dungeon path uses Time.deltaTime.
		float fDeltaTime = timeDelta * 0.0000001f;

        if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldMap)
        {
            Move_Town(fDeltaTime);
        }
        else
        {
            Move_Dungeon();
        }
		
		
		float angle = Vector3.Angle(m_currentDir, m_TargetDir);
		Quaternion currentQ, targetQ;
		currentQ = targetQ = Quaternion.identity;
		currentQ = Quaternion.FromToRotation( Vector3.forward, m_currentDir );
		targetQ = Quaternion.FromToRotation( Vector3.forward, m_TargetDir );
		
		// The blend fraction grows with the angle left to turn: 3 degrees at a 0.0167 s frame
		// gives 3/6 = 0.5, which is halfway. At that frame time, gaps of 6 degrees or more clamp
		// to 1 and snap.
		float fLerpT = angle / (360.0f * Time.unscaledDeltaTime);
		if(fLerpT > 1)
			fLerpT = 1;

		Quaternion lerpQ = Quaternion.Lerp(currentQ, targetQ, fLerpT);
        m_currentDir = lerpQ * Vector3.forward;
        _gameActor.spinToTargetDirection(m_currentDir);
        _gameActor.TargetFaceDirection = m_currentDir;
	}
	
	
	// 副本的走位逻辑
	public void Move_Dungeon()
	{
        if (m_MoveSyncInfo == null)
        {
            playidle();
        }
        else
        {
            playrun();

            _velocity = _gameActor.GetMoveSpeed();
            _gameActor.transform.position += m_MoveSyncInfo.m_faceDir.normalized * _velocity * Time.deltaTime;
        }
	}
	
	// 城镇的走位逻辑
	public void Move_Town(float timeDelta)
	{

		// 没有任何缓冲那么就idle
		if (0 >= m_moveSyncBuffer.Count)
		{
			// Idle plays only after more than one second without records, so short gaps between
			// packets keep the run animation going.
			accumedIdleTime += timeDelta;
			if (accumedIdleTime > MAX_IDLE_TIME)
			{
                playidle();
				prevMoveSyncInfo = null;
				accumedIdleTime = 0f;
			}
			
			return;
		}
		
		accumedIdleTime = 0f;
		// 最多保存此帧最新的3个数据，大于3个开始移除旧的数据
		if (MAX_MOVE_BUFFER < m_moveSyncBuffer.Count)		
		{
			// Drops only the oldest record each frame, so a backlog of five records takes two
			// frames to shrink to three.
			m_moveSyncBuffer.RemoveRange(0, 1);	
		}

        playrun();


		// 开始处理每个buffer中的移动流程
		MoveSyncInfo data = m_moveSyncBuffer[0];
		// A record whose type matches no case is left at the head and checked again next frame.
		switch(data.m_Type)
		{
		case (byte)HeaderProto.EMoveActionType.MOVE_ACTION_TYPE_INSTANT:	// 瞬移
			SetDirection(_gameActor, data.m_faceDir, true);
			_gameActor.transform.position = data.m_pos;
			m_moveSyncBuffer.RemoveAt(0);
			prevMoveSyncInfo = data;
            _velocity = 0;
			break;

		case (byte)HeaderProto.EMoveActionType.MOVE_ACTION_TYPE_BEGIN:		// 开始移动
            SetDirection(_gameActor, data.m_faceDir);
			m_moveSyncBuffer.RemoveAt(0);
			prevMoveSyncInfo = data;
			break;

		case (byte)HeaderProto.EMoveActionType.MOVE_ACTION_TYPE_RPT:		// 同步移动
			moveSync(data, timeDelta);
				
			break;

		case (byte)HeaderProto.EMoveActionType.MOVE_ACTION_TYPE_END:		// 移动结束
			moveSync(data, timeDelta, true);				

			break;
		}
	}
	
	// 统一同步函数
	void moveSync(MoveSyncInfo moveSyncInfo, float timeDelta, bool isEnd = false)
	{
		// 重复的数据就直接过滤掉，避免微小的调够对位置作用
		if (null != prevMoveSyncInfo)
		{
			float fDis = (moveSyncInfo.m_pos - prevMoveSyncInfo.m_pos).magnitude;
			// A record at the same position as the last applied one only turns the actor and is
			// dropped. prevMoveSyncInfo stays unchanged, and a dropped end record leaves idle to
			// the one-second timer.
			if (float.Epsilon >= fDis)
			{
                SetDirection(_gameActor, moveSyncInfo.m_faceDir);
				m_moveSyncBuffer.RemoveAt(0);
				return;
			}	
		}
        _velocity = _gameActor.GetMoveSpeed();
        Vector3 deltaMove = moveSyncInfo.m_pos - _gameActor.transform.position;
        float dis = deltaMove.magnitude;

		// 无限趋近的话就认为到了
		if (float.Epsilon >= dis) 
		{
            SetDirection(_gameActor, moveSyncInfo.m_faceDir);
			m_moveSyncBuffer.RemoveAt(0);

			prevMoveSyncInfo = moveSyncInfo;
			if (isEnd) 
			{
				_gameActor.transform.position = moveSyncInfo.m_pos;

                playidle();
				prevMoveSyncInfo = null;
                _velocity = 0f;
			}
		}
		else if (dis < _velocity * timeDelta)            // 1帧左右能够走到点上，那么直接定位到点上（移除第一个数据）
		{
            SetDirection(_gameActor, deltaMove.normalized);
			m_moveSyncBuffer.RemoveAt(0);
			prevMoveSyncInfo = moveSyncInfo;
			if (isEnd) 
			{
                SetDirection(_gameActor, moveSyncInfo.m_faceDir);
				_gameActor.transform.position = moveSyncInfo.m_pos;

                playidle();
				prevMoveSyncInfo = null;
                _velocity = 0f;
			}
		}
		else
		{
            SetDirection(_gameActor, deltaMove.normalized);
            // The record stays at the head, so later frames keep stepping until one of the
            // branches above pops it.
            _gameActor.transform.position += deltaMove.normalized * _velocity * timeDelta;
		}
	}


}
