/*
 * Sorts sdGameItem objects through the non-generic IComparer. Items are compared by iRealSpell,
 * then quility, equipPos, upLevel, iSpellGrow and score, each in ascending order, and the first
 * key that differs decides.
 */
using System.Collections;
using UnityEngine;
public class saleSpellSort : System.Collections.IComparer
{
	//比较函数, compairsion function
	public int Compare(System.Object item1, System.Object item2)
	{
		sdGameItem a = item1 as sdGameItem;
		sdGameItem b = item2 as sdGameItem;
		// A return of 1 when the first item holds the larger value puts larger values later in the
		// sort.
		if (b.iRealSpell < a.iRealSpell)
			return 1;
		if (b.iRealSpell > a.iRealSpell)
			return -1;
		
		if (b.quility < a.quility)
			return 1;
		if (b.quility > a.quility)
			return -1;
		if (b.equipPos < a.equipPos)
			return 1;
		if (b.equipPos > a.equipPos)
			return -1;
		
		if (b.upLevel < a.upLevel)
			return 1;
		if (b.upLevel > a.upLevel)
			return -1;
		
		if( b.iSpellGrow < a.iSpellGrow )
			return 1;
		if( b.iSpellGrow > a.iSpellGrow)
			return -1;
		
		if (b.score < a.score)
			return 1;
		if (b.score > a.score)
			return -1;

		return 0;
	}
}
