/// <summary>
/// Kind of a monster behaviour state.
/// </summary>
public enum EBehaviourStateType
{
	E_BST_NONE = 0,
	enBST_Skill,
}
