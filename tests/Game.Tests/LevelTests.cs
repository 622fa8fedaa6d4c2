/*
 * Drives level pieces one at a time inside the shared engine: timed and entered triggers passing
 * their hit on to receivers, a scene goal scored through the task manager and its panel, grid path
 * finding around blocked tiles, server messages reaching subscribers and net pets, and the fight
 * HUD with its auto-mode button. Each test builds bare GameObjects that carry only the components
 * the code under test reads. It then calls their hooks directly or advances engine time, and
 * destroys what it made so later tests in the collection start from an empty scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The "engine" collection keeps these tests from running in parallel with the other classes that
/// share the same engine and singletons.
/// </summary>
[Collection("engine")]
public class LevelTests
{
	[Fact]
	public void CountdownFiresItsLeaveReceiverWhenTimeRunsOut()
	{
		GameObject door = new GameObject("door");
		// The door starts inactive, so its activation is the only sign that the countdown reached
		// its receiver.
		door.SetActive(false);
		eyeObjectTrigger open = new GameObject("open").AddComponent<eyeObjectTrigger>();
		open.m_ActiveObj = door;
		sdLevelCountDown countdown = new GameObject("countdown").AddComponent<sdLevelCountDown>();
		// Leave receivers and leave parameters pair up by index, so the one receiver gets one
		// default parameter.
		countdown.leaveReceivers = new sdTriggerReceiver[] { open };
		countdown.iLeaveParams = new TriggerParam[] { new TriggerParam() };
		// The hook is called twice, each time with a different parameter array. The asserts below
		// only check the timing: the door is still shut after 1.4 s of engine time and open after
		// 1.6 s.
		countdown.OnTriggerHitted(null, new int[] { 0, 0, 1000, 1 });
		countdown.OnTriggerHitted(null, new int[] { 0, 0, 500, 2 });
		UnityTests.Run(1.4f);
		Assert.False(door.activeSelf);
		UnityTests.Run(0.2f);
		Assert.True(door.activeSelf);
		Object.Destroy(countdown.gameObject);
		Object.Destroy(open.gameObject);
		Object.Destroy(door);
	}

	[Fact]
	public void SceneGoalPassesOnceItIsHitAsOftenAsItNeeds()
	{
		sdLevelTaskPanel panel = new GameObject("goals").AddComponent<sdLevelTaskPanel>();
		// Every task slot the manager reports gets a label. Each label has a sprite as its first
		// child, which is read back below as the goal's mark, and two TweenScale components.
		for (int i = 0; i < sdLevelTaskMgr.TaskNum(); i++)
		{
			panel.taskLbl[i] = new GameObject("goal" + i).AddComponent<UILabel>();
			new GameObject("mark").AddComponent<UISprite>().transform.parent = panel.taskLbl[i].transform;
			panel.taskLbl[i].gameObject.AddComponent<TweenScale>();
			panel.taskLbl[i].gameObject.AddComponent<TweenScale>();
		}
		// Init ties the singleton manager to this panel, and the manager keeps the score the
		// asserts read.
		Singleton<sdLevelTaskMgr>.Instance.Init(panel);
		sdLevelTaskScene goal = new GameObject("reach").AddComponent<sdLevelTaskScene>();
		// Index 2 selects the third label, whose mark is checked below. A need count of 2 leaves
		// the score at 0 after the first hit and raises it to 1 after the second.
		goal.taskIndex = 2;
		goal.needCount = 2;
		goal.OnTriggerHitted(goal.gameObject, new int[] { 0, 0, 0, 0 });
		Assert.Equal(0, Singleton<sdLevelTaskMgr>.Instance.TaskScore);
		goal.OnTriggerHitted(goal.gameObject, new int[] { 0, 0, 0, 0 });
		Assert.Equal(1, Singleton<sdLevelTaskMgr>.Instance.TaskScore);
		Assert.Equal("tg6", panel.taskLbl[2].transform.GetChild(0).GetComponent<UISprite>().spriteName);
		Object.Destroy(goal.gameObject);
		Object.Destroy(panel.gameObject);
	}

	[Fact]
	public void TriggerEnteredByTheHeroMovesItButNotByAMonster()
	{
		GameObject hero = new GameObject("hero");
		hero.AddComponent<sdMainChar>();
		// The hero and the wolf differ only in sdMainChar versus sdGameMonster, and each has a
		// capsule collider that is passed to the gate.
		Collider heroBody = hero.AddComponent<CapsuleCollider>();
		GameObject wolf = new GameObject("wolf");
		wolf.AddComponent<sdGameMonster>();
		Collider wolfBody = wolf.AddComponent<CapsuleCollider>();
		GameObject spot = new GameObject("spot");
		spot.transform.position = new Vector3(5f, 0f, 5f);
		eyeForcePositionTrigger move = new GameObject("move").AddComponent<eyeForcePositionTrigger>();
		// The receiver's name matches the hero GameObject's name, and its target is the spot at
		// (5, 0, 5).
		move.m_strName = "hero";
		move.m_Position = spot.transform;
		GameObject gateObject = new GameObject("gate");
		gateObject.AddComponent<BoxCollider>();
		eyeForcePositionTrigger gate = gateObject.AddComponent<eyeForcePositionTrigger>();
		gate.enterReceivers = new sdTriggerReceiver[] { move };
		gate.iEnterParams = new TriggerParam[] { new TriggerParam() };
		// Entering with the monster's collider leaves the hero at the origin. Only the hero's
		// collider moves it onto the spot.
		gate.OnTriggerEnter(wolfBody);
		Assert.Equal(Vector3.zero, hero.transform.position);
		gate.OnTriggerEnter(heroBody);
		Assert.Equal(spot.transform.position, hero.transform.position);
		// The gate's box collider ends up as a trigger even though the test never set it, so the
		// trigger component does that on its own.
		Assert.True(gateObject.GetComponent<BoxCollider>().isTrigger);
		foreach (GameObject go in new[] { hero, wolf, spot, move.gameObject, gateObject })
		{
			Object.Destroy(go);
		}
	}

	[Fact]
	public void PathGoesAroundABuildingAndNotThroughAClosedWall()
	{
		// Untouched tiles keep the default ObjUID. Setting 7 at x = 2 for y 0 to 3 walls off that
		// column and leaves (2, 4) as the only gap.
		HousingTileInfo[,] tiles = new HousingTileInfo[5, 5];
		for (int y = 0; y < 4; y++)
		{
			tiles[2, y].ObjUID = 7;
		}
		PathFind.Grid grid = new PathFind.Grid(5, 5, tiles);
		// Eight points, with the gap at index 3, fit a path that leaves out the start and allows
		// diagonal moves. That is four steps to (2, 4), each raising y by one, then four more back
		// down to (4, 0).
		List<PathFind.Point> path = PathFind.Pathfinding.FindPath(grid, new PathFind.Point(0, 0), new PathFind.Point(4, 0));
		List<string> steps = path.ConvertAll(p => p.x + "," + p.y);
		Assert.Equal(8, steps.Count);
		Assert.Equal("2,4", steps[3]);
		Assert.Equal("4,0", steps[7]);
		// Closing the gap leaves no route at all, and FindPath then returns an empty list rather
		// than null.
		tiles[2, 4].ObjUID = 7;
		Assert.Empty(PathFind.Pathfinding.FindPath(new PathFind.Grid(5, 5, tiles), new PathFind.Point(0, 0), new PathFind.Point(4, 0)));
	}

	[Fact]
	public void HousingAckFromTheServerReachesItsSubscriber()
	{
		GameObject root = UiTests.UIRoot();
		// The codecs and the housing message handlers are registered before the ack is fed in
		// through the receive helper.
		CliProto.AddEncode_Decode();
		HousingMsg.Init();
		CliProto.SC_HOUSING_BUY_ACTIONPOINT_ACK ack = new CliProto.SC_HOUSING_BUY_ACTIONPOINT_ACK();
		ack.m_AP = 40;
		int iAP = -1;
		System.Action<CliProto.SC_HOUSING_BUY_ACTIONPOINT_ACK> onAck = msg => iAP = msg.m_AP;
		// The ack event is static, so the handler is removed before the assert; otherwise it would
		// keep firing in later tests.
		HousingMsg.HOUSING_BUY_ACTIONPOINT_ACK += onAck;
		ItemTests.Receive(ack);
		HousingMsg.HOUSING_BUY_ACTIONPOINT_ACK -= onAck;
		Assert.Equal(40, iAP);
		Object.Destroy(root);
	}

	[Fact]
	public void StoryTriggerHidesTheFightHudAndTheAutoButtonLetsTheHeroFightAlone()
	{
		GameObject root = UiTests.UIRoot();
		sdGameLevel level = new GameObject("@GameLevel").AddComponent<sdGameLevel>();
		sdUICharacter hub = Singleton<sdUICharacter>.Instance;
		// ShowFightUi builds the fight HUD, whose "Set" child is the object the two UI triggers
		// hide and show.
		hub.ShowFightUi();
		GameObject set = hub.GetFightUi().transform.Find("Set").gameObject;
		eyeUITrigger hide = new GameObject("hide").AddComponent<eyeUITrigger>();
		hide.m_UiType = eyeUITrigger.UI_TYPE.DEACTVIE_FIGHT_UI;
		eyeUITrigger show = new GameObject("show").AddComponent<eyeUITrigger>();
		show.m_UiType = eyeUITrigger.UI_TYPE.ACTIVE_FIGHT_UI;
		// The parameter array is all zeros. Only m_UiType decides what the hit does.
		hide.OnTriggerHitted(null, new int[4]);
		Assert.False(set.activeSelf);
		show.OnTriggerHitted(null, new int[4]);
		Assert.True(set.activeSelf);

		GameObject button = new GameObject("atmt");
		UISprite icon = new GameObject("Background").AddComponent<UISprite>();
		icon.transform.parent = button.transform;
		sdATMTBtn atmt = button.AddComponent<sdATMTBtn>();
		// With fightmode at 0, each click flips the level's AutoMode and swaps the sprite of the
		// button's Background child.
		hub.fightmode = 0;
		atmt.OnClick();
		Assert.True(level.AutoMode);
		Assert.Equal("Gbtn_br001", icon.spriteName);
		atmt.OnClick();
		Assert.False(level.AutoMode);
		Assert.Equal("Gbtn_br000", icon.spriteName);
		foreach (GameObject go in new[] { root, level.gameObject, hide.gameObject, show.gameObject, button })
		{
			// DestroyImmediate removes the HUD and the level at once rather than at the end of the
			// frame, so the next test cannot find them by name.
			Object.DestroyImmediate(go);
		}
	}

	[Fact]
	public void PetDisappearNoticeFromTheServerKillsOnlyThatNetPet()
	{
		GameObject root = UiTests.UIRoot();
		sdGameLevel level = new GameObject("@GameLevel").AddComponent<sdGameLevel>();
		// The level is PVE with an sdTuiTuLogic component. The leader takes the database's main
		// character slot, and the previous one is put back afterwards.
		level.levelType = sdGameLevel.LevelType.PVE;
		level.tuiTuLogic = level.gameObject.AddComponent<sdTuiTuLogic>();
		sdMainChar hero = new GameObject("leader").AddComponent<sdMainChar>();
		sdMainChar before = Singleton<sdGlobalDatabase>.Instance.mainChar;
		Singleton<sdGlobalDatabase>.Instance.mainChar = hero;
		sdNetPet[] pets = new sdNetPet[2];
		for (int i = 0; i < 2; i++)
		{
			pets[i] = new GameObject("pet" + i).AddComponent<sdNetPet>();
			pets[i].Property = new sdPetProperty();
			// The two pets get object IDs 70 and 71, each at its full 100 HP.
			pets[i].Property.ObjID = 70UL + (ulong)i;
			pets[i].Property.MaxHP = 100;
			pets[i].Property.HP = 100;
		}
		CliProto.AddEncode_Decode();
		CliProto.SC_PET_DISAPPEAR ntf = new CliProto.SC_PET_DISAPPEAR();
		// The notice lists a single object, 71, so only the second pet drops to 0 HP while the
		// first keeps 100.
		ntf.m_Count = 1;
		ntf.m_ObjID[0] = 71UL;
		ItemTests.Receive(ntf);
		Assert.Equal(100, pets[0].GetCurrentHP());
		Assert.Equal(0, pets[1].GetCurrentHP());
		Singleton<sdGlobalDatabase>.Instance.mainChar = before;
		foreach (GameObject go in new[] { root, level.gameObject, hero.gameObject, pets[0].gameObject, pets[1].gameObject })
		{
			Object.DestroyImmediate(go);
		}
	}
}
