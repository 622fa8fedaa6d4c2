/*
 * Feeds server messages straight into the client's protocol layer without a network and checks how
 * the bag, a passive skill and the pets follow them. Receive encodes a message with SGDP, decodes
 * the bytes back and processes the queue, so each message takes the same dispatch path as a real
 * reply. The constructor registers the protocol coders and the item handlers that path needs.
 */
using System.Collections;
using Xunit;

[Collection("engine")]
public class ItemTests
{
	public ItemTests()
	{
		CliProto.AddEncode_Decode();
		sdItemMsg.init();
	}

	internal static void Receive(CMessage msg)
	{
		CNetData data = new CNetData();
		// Encode returns the length it wrote, and only that many bytes of m_Buffer are decoded.
		int iLen = SGDP.GetInstance().Encode(msg, ref data);
		SGDP.GetInstance().Push(SGDP.GetInstance().Decode(data.m_Buffer, 0, iLen));
		SGDP.GetInstance().Process();
	}

	/// <summary>
	/// Fills every gem slot, and for each index of m_RD both m_RD and m_RD2, with new empty
	/// entries.
	/// </summary>
	static HeaderProto.SXITEM Item(ulong uid, int tid, int count)
	{
		HeaderProto.SXITEM item = new HeaderProto.SXITEM();
		item.m_UID = uid;
		item.m_TID = tid;
		item.m_CT = count;
		for (int i = 0; i < item.m_GEM.Length; ++i)
		{
			item.m_GEM[i] = new HeaderProto.SXGEM();
		}
		for (int i = 0; i < item.m_RD.Length; ++i)
		{
			item.m_RD[i] = new HeaderProto.SXSAP();
			item.m_RD2[i] = new HeaderProto.SXSAP();
		}
		return item;
	}

	/// <summary>
	/// The item array has a fixed size: m_ItemCount holds the real count, and the remaining slots
	/// get empty items.
	/// </summary>
	static CliProto.SC_ROLE_BAG_NTF Bag(params HeaderProto.SXITEM[] items)
	{
		CliProto.SC_ROLE_BAG_NTF ntf = new CliProto.SC_ROLE_BAG_NTF();
		ntf.m_MaxRoleBagCount = 40;
		ntf.m_Items.m_ItemCount = (ushort)items.Length;
		for (int i = 0; i < ntf.m_Items.m_Items.Length; ++i)
		{
			ntf.m_Items.m_Items[i] = i < items.Length ? items[i] : Item(0, 0, 0);
		}
		return ntf;
	}

	[Fact]
	public void BagFollowsTheServersItemMessages()
	{
		sdGameItemMgr mgr = sdGameItemMgr.Instance;
		// The second bag message replaces the first: item 1 is gone, and template 500 counts 2,
		// not 9.
		Receive(Bag(Item(1, 500, 3), Item(2, 500, 4), Item(3, 102, 1)));
		Receive(Bag(Item(4, 500, 2), Item(5, 102, 9)));
		Assert.Equal(40, mgr.maxBagNum);
		Assert.Null(mgr.getItem(1));
		Assert.Equal(2, mgr.GetItemCount(500));
		Assert.Equal(2, mgr.GetBagItemCount());

		CliProto.SC_ROLE_BAG_SINGLE_ENTER_NTF enter = new CliProto.SC_ROLE_BAG_SINGLE_ENTER_NTF();
		enter.m_Item = Item(6, 500, 5);
		Receive(enter);
		// A single enter adds 5, making 7, and marks the item new; the leave of uid 4 takes its 2
		// away; an absent template gives ulong.MaxValue.
		Assert.True(mgr.getItem(6).isNew);
		Assert.Equal(7, mgr.GetItemCount(500));

		CliProto.SC_ROLE_BAG_SINGLE_LEAVE_NTF leave = new CliProto.SC_ROLE_BAG_SINGLE_LEAVE_NTF();
		leave.m_ItemUUID = 4;
		Receive(leave);
		Assert.Equal(5, mgr.GetItemCount(500));
		Assert.Equal(ulong.MaxValue, mgr.getItemUIDByTID(77));
	}

	[Fact]
	public void PassiveSkillCanBeLearnedFromItsLevel()
	{
		sdSkillProperty active = new sdSkillProperty();
		active.dwTemplateID = 102;
		sdSkillProperty passive = new sdSkillProperty();
		passive.dwTemplateID = 201;
		passive.dwClassID = 201;
		passive.byIsPassive = 1;
		passive.parentid = 10200;
		passive.nLearnLevel = 5;
		sdHashtable allSkill = new sdHashtable();
		allSkill[102] = active;
		allSkill[201] = passive;
		sdActorProperty prop = new sdActorProperty();

		// The active skill 102 can raise the passive 201 only from level 5, and the passive itself
		// never qualifies.
		prop.Level = 4;
		Assert.False(active.CanPassiveUp(prop, allSkill));
		prop.Level = 5;
		Assert.True(active.CanPassiveUp(prop, allSkill));
		Assert.False(passive.CanPassiveUp(prop, allSkill));
	}

	static CliProto.SPetInfo Pet(ulong dbid, uint tid, int up)
	{
		CliProto.SPetInfo pet = new CliProto.SPetInfo();
		pet.m_DBID = dbid;
		pet.m_TemplateID = tid;
		pet.m_Up = up;
		pet.m_Level = 3;
		return pet;
	}

	[Fact]
	public void PetsFollowTheServersPetMessages()
	{
		sdPetMsg.init();
		sdPetProperty template = new sdPetProperty();
		template.Name = "wolf";
		sdConfDataMgr.Instance().PetProperty[9001] = template;
		sdNewPetMgr mgr = sdNewPetMgr.Instance;

		CliProto.SC_USER_PETS_NTF pets = new CliProto.SC_USER_PETS_NTF();
		// Pet 13 uses template 9002, which has no PetProperty entry, and is dropped, so two pets
		// are kept; Ability follows m_Up.
		pets.m_PetCount = 3;
		pets.m_PetsInfo[0] = Pet(11, 9001, 3);
		pets.m_PetsInfo[1] = Pet(12, 9001, 0);
		pets.m_PetsInfo[2] = Pet(13, 9002, 0);
		Receive(pets);
		Assert.Equal(2, mgr.GetMyPetCount());
		Assert.Equal(3, mgr.GetPetInfo(11).Ability);
		Assert.Equal("wolf", mgr.GetPetInfo(12).Name);
		Assert.Null(mgr.GetPetInfo(13));
		Assert.True(mgr.hasPet(9001));

		CliProto.SC_PET_SINGLE_LEAVE_NTF leave = new CliProto.SC_PET_SINGLE_LEAVE_NTF();
		leave.m_DBID = 11;
		Receive(leave);
		// After pet 11 leaves, pet 12 is the only pet marked as called.
		Assert.Equal(12uL, Assert.Single(mgr.m_petBagList.FindAll(p => p.bIsCalled)).uuPetDBID);
	}
}
