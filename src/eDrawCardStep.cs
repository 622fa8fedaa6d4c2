/*
 * Ordered steps run from eDCS_Init at 0 to eDCS_Over at 16, with each In step directly before its
 * Out step.
 */
using UnityEngine;

public enum eDrawCardStep
{
	eDCS_Init,
	eDCS_CoinFlapIn,
	eDCS_CoinFlapOut,
	eDCS_DiamondFlapIn,
	eDCS_DiamondFlapOut,
	eDCS_Coin2FlapIn,
	eDCS_Coin2FlapOut,
	eDCS_Diamond2FlapIn,
	eDCS_Diamond2FlapOut,
	eDCS_FlapOver,	
	eDCS_Drawing,
	eDCS_DrawingEnd,	
	eDCS_CardShowing,
	eDCS_CardShowingEnd,
	eDCS_CardFlaping,
	eDCS_FlapContinue,

	eDCS_Over
}
