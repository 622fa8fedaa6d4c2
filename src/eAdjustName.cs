/*
 * Ordered tracking names, with None at -1 and the rest counting up from 0.
 */
using UnityEngine;

public enum eAdjustName
{
	None = -1,
	FirstGameLoading = 0,
	TOY_Login,
	Game_Contents_DL_Start,
	Game_Contents_DL_End,
	Game_Login,
	Character_Create,
	Tutorial_Start,
	Tutorial_End,
	Tutorial_Skip,
	Town_Tutorial_Start,
	Town_Tutorial_End,
	/// <summary>
	/// Stages 1 to 12 take values 11 to 22, so Stage_N_6_Cleared equals N + 10: Stage_5_6_Cleared
	/// is 15.
	/// </summary>
	Stage_1_6_Cleared,
	Stage_2_6_Cleared,
	Stage_3_6_Cleared,
	Stage_4_6_Cleared,
	Stage_5_6_Cleared,
	Stage_6_6_Cleared,
	Stage_7_6_Cleared,
	Stage_8_6_Cleared,
	Stage_9_6_Cleared,
	Stage_10_6_Cleared,
	Stage_11_6_Cleared,
	Stage_12_6_Cleared,
	Made_First_Frend,
	Multi_First_Play,
	Guerrilla_Boss_FirstPlay,
	PVP_Contents_1_FirstPlay,
	PVP_Contents_2_FirstPlay,
	PVP_Contents_3_FirstPlay,
	PVP_Contents_4_FirstPlay,
	Purchase,
	Stamina_Purchase,
	Start_30minutes_Point,
	Start_60minutes_Point,
}
