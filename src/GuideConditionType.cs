/// <summary>
/// What a guide step waits for before it runs; the values are the numbers the guide table and the
/// debug HUD use.
/// </summary>
public enum GuideConditionType
{
	None = 0,
	Level,
	FB,
	FBPass,
	GetItem,
	GetPet,
	Click,
	UseItem,
	PetLevel,
	EnterTrigger,
	LeaveTrigger,
	InWorldMap,
	ExistObj,
	NoObj,
	BetterEquip,
	Unlock,
	LevelUnlock,
	ChangeMode,
	BossSkill,
	HasTask,
	TaskFinish
}
