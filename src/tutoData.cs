/// <summary>
/// 임시 튜토리얼 데이터
/// </summary>
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Struct copies share the same four list references, and a default value holds them as null.
/// </summary>
public struct tutoData
{
	public int Level;
	public int AtkDmgMin;
	public int AtkDmgMax;

	//2번째 FMT튜토리얼
	public List<int>	Job1;
	public List<int>	Job4;
	public List<int>	Job7;
	public List<int>	Job10;
}
