/*
 * Adds a public UILabel slot, m_LB, to the character-data label component.
 */
using UnityEngine;

public class sdUICharacterChildScore : sdUICharacterChild
{
    public UILabel	m_LB;
}
