/*
 * Runs the game client against a GameServer it starts itself, to check the social features end to
 * end: area chat and whispers, the chat link window, town interaction, duels, party invites, mail,
 * and guilds with their parties, bosses and banners. SocialTown is the shared fixture: it starts
 * the server, signs the game in through its real login and role-creation windows, and offers
 * helpers that step the game's frames. SocialPeer is a second player that speaks the raw protocol
 * over TCP; a background reader queues each decoded message for Wait and Got on the test thread.
 * Tests build state through the game's UI, through a peer, or straight in the server's social
 * state under its lock, then step frames with Until until the expected widget, text or message
 * appears. Most tests then undo what they changed (level, guild, bag, a role setting, open
 * windows) and return to the town, because every test in the class shares this one signed-in game.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The game server on free ports and the game signed in to it, in the town as a role of its own
/// with the new role's daily sign-in popup closed, for the tests of the social part; afterwards
/// the game is taken back to the login scene.
/// </summary>
public class SocialTown : IDisposable
{
	/// <summary>
	/// Shared by every test in the class. Its HTTP port serves the login that the game and
	/// SocialPeer both use, and its TCP port carries the game protocol that SocialPeer connects to.
	/// </summary>
	public GameServer m_Server;
	/// <summary>
	/// The name typed into role creation. Tests compare chat senders, notices and labels against
	/// it, and Online looks up this role's server session by it.
	/// </summary>
	public string m_Name;

	/// <summary>
	/// Runs once for the whole class through IClassFixture, so every test starts from the town
	/// state this leaves behind. It clicks through the real flow: login scene, guest login, a
	/// hand-built server entry, role creation, role selection and entering the town.
	/// </summary>
	public SocialTown()
	{
		// Comes first, ahead of the server and any client traffic, all of which use CliProto
		// messages.
		CliProto.AddEncode_Decode();
		// The two ports are not stored here; they are read back later as m_HttpPort and m_TcpPort.
		m_Server = new GameServer(FreePort(), FreePort());
		m_Server.Start();
		SdkTests.LogoSdk();
		m_Name = "Tess";
		// LoadLevel, and any scene change the game makes later, goes through Scenes.Load.
		PlayerLoop.sceneLoader = Scenes.Load;
		PlayerLoop.LoadLevel("login");
		// Waits for the login window before reading its component; calling GetComponent on a
		// failed Find would throw.
		Until(() => GameObject.Find("LoginUI") != null);
		LoginUI login = GameObject.Find("LoginUI").GetComponent<LoginUI>();
		LoginUI.m_bAgreementOver = true;
		EyeSDK.Login_with_guest();
		// The server entry that the enter button uses is built by hand: server 1 on loopback, at
		// the fixture's HTTP port given as a string.
		EyeGlobal.selectedServerInfo = new ServerInfo();
		EyeGlobal.selectedServerInfo.ServerID = "1";
		EyeGlobal.selectedServerInfo.IP = "127.0.0.1";
		EyeGlobal.selectedServerInfo.Port = m_Server.m_HttpPort.ToString();
		login.OnClick_EnterGameButton();
		Until(() => GameObject.Find("SelectRole/CreateRoleWnd") != null);
		// The name field is filled before Create is clicked, so the new role is created under
		// m_Name.
		GameObject.Find("SelectRole/CreateRoleWnd/input_name").GetComponent<UIInput>().value = m_Name;
		UICamera.Click(GameObject.Find("SelectRole/CreateRoleWnd/bt_Create"));
		// Role selection only appears once creation has finished, so its Enter button is clicked
		// only after this wait.
		Until(() => GameObject.Find("SelectRole/SelectRoleWnd") != null);
		UICamera.Click(GameObject.Find("SelectRole/SelectRoleWnd/bt_Enter"));
		// Both conditions are required. The head widget shows that the town UI is up, and Online
		// shows that the server has registered the session, which tests reach through m_Server
		// right away.
		Until(() => GameObject.Find("NGUIRoot/UICamera/$TownUi/MainCity/head") != null && Online(m_Name) != null);
		// The new role's daily sign-in popup is closed here, so every test starts with only the
		// town on screen.
		LoginTests.CloseSignInPopup();
	}

	public void Dispose()
	{
		// Runs once after the last test of the class and takes the game back to the login scene.
		LoginTests.SignOut();
	}

	/// <summary>
	/// Binding to port 0 makes the operating system choose an unused port. The listener reads that
	/// port back and stops at once, which frees the port for the server to bind.
	/// </summary>
	public static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>
	/// Runs the game's frames until done holds.
	/// </summary>
	public static void Until(Func<bool> done)
	{
		// At most 400 frames of 0.05 s each, which is about 20 s of game clock and at least 2 s of
		// real sleep. The 5 ms sleeps give the server and reader threads real time to work. The
		// loop stops as soon as done holds.
		for (int i = 0; i < 400 && !done(); i++)
		{
			PlayerLoop.Frame(0.05f);
			Thread.Sleep(5);
		}
		// done is evaluated once more here, so a condition that turned true on the last frame
		// still passes. A condition that never held fails the test.
		Assert.True(done());
	}

	/// <summary>
	/// Lets the game's clock pass, as the area channel takes one line in three seconds.
	/// </summary>
	public static void Pass(float seconds)
	{
		// Steps whole 0.05 s frames until t reaches seconds, so Pass(3.1f) runs about 62 frames.
		// Unlike Until it never sleeps, so the game clock moves while very little real time
		// passes.
		for (float t = 0f; t < seconds; t += 0.05f)
		{
			PlayerLoop.Frame(0.05f);
		}
	}

	/// <summary>
	/// Returns the server's session for a role name, or whatever FindOnline returns when that role
	/// is not on line; the constructor waits for that result to be non-null.
	/// </summary>
	public GameSession Online(string name)
	{
		// The social state is shared with the server's threads, so every read and write of it in
		// this class goes through this lock.
		lock (m_Server.m_Social.m_Lock)
		{
			return m_Server.m_Social.FindOnline(name);
		}
	}

	public static GameObject Find(string path)
	{
		return GameObject.Find(path);
	}

	public static void Click(string path)
	{
		// Fails when UICamera.Click reports that it could not click, and puts the path in the
		// failure message, so a missing widget names itself.
		Assert.True(UICamera.Click(Find(path)), path);
	}
}

/// <summary>
/// Another player: a role of its own on the same server, signed in over the game's protocol, that
/// keeps what the server tells it.
/// </summary>
public class SocialPeer : IDisposable
{
	/// <summary>
	/// One connection for the peer's whole life. The reader thread reads from it, the test thread
	/// writes to it, and Dispose closes it.
	/// </summary>
	TcpClient m_Client;
	/// <summary>
	/// Filled by the reader thread and drained by Wait on the test thread, so every access locks
	/// the list itself.
	/// </summary>
	List<CMessage> m_Received = new List<CMessage>();
	/// <summary>
	/// The role the server created, taken from GC_CREATEROLE. Tests use its m_DBRoleId to find this
	/// player in the town or to address it in requests.
	/// </summary>
	public HeaderProto.SRoleInfo m_Role;

	/// <summary>
	/// Repeats the game's sign-in over the raw protocol. An HTTP login gives a session id; then,
	/// over TCP, the peer logs in, creates a role named name with job 1, selects it and enters the
	/// scene. The constructor returns only after SC_SELF_APPEAR, once the role stands in the scene
	/// where the town can see it.
	/// </summary>
	public SocialPeer(GameServer server, string name)
	{
		// A fresh random token each time gives every peer its own account. The query also sends
		// the token's length as token_len.
		string token = Guid.NewGuid().ToString("N") + ";peer";
		// .Result blocks until the HTTP login reply has arrived.
		string json = new HttpClient().GetStringAsync("http://127.0.0.1:" + server.m_HttpPort + "/login?server_group=1&token=" + token + "&token_len=" + token.Length).Result;
		CliProto.LGPKG_LOGIN_ACK login = EyeJson.Parse<CliProto.LGPKG_LOGIN_ACK>(json);
		m_Client = new TcpClient("127.0.0.1", server.m_TcpPort);
		// The reader starts before the first Send, so no reply can arrive before anyone is
		// reading.
		Thread reader = new Thread(Read);
		reader.IsBackground = true;
		reader.Start();
		CliProto.CG_LOGIN req = new CliProto.CG_LOGIN();
		// The session id from the HTTP reply ties this TCP connection to that login.
		req.m_LoginData = login.m_Reply.m_Succ.m_SessionID;
		Send(req);
		CliProto.CG_CREATEROLE create = new CliProto.CG_CREATEROLE();
		create.m_RoleInfo.m_RoleName = Encoding.UTF8.GetBytes(name);
		create.m_RoleInfo.m_Job = 1;
		Send(create);
		// The create reply carries the role id that the select request needs, so it must be
		// awaited before selecting. The fit accepts the first GC_CREATEROLE.
		m_Role = Wait<CliProto.GC_CREATEROLE>(m => true).m_RoleInfo;
		CliProto.CG_SELECTROLE select = new CliProto.CG_SELECTROLE();
		select.m_RoleDBID = m_Role.m_DBRoleId;
		Send(select);
		// Entering the scene is only sent after selecting, and SC_SELF_APPEAR below confirms it.
		Send(new CliProto.CS_ENTERSCENE());
		Wait<CliProto.SC_SELF_APPEAR>(m => true);
	}

	/// <summary>
	/// Runs on the background thread for the life of the connection. Each loop reads one fixed-size
	/// header, takes the packet length from it, reads the rest of the packet, decodes one message
	/// and queues it. Any exception ends the thread silently, as happens when Dispose closes the
	/// client.
	/// </summary>
	void Read()
	{
		// One buffer of the protocol's maximum size is reused for every packet, because each
		// packet is decoded before the next read starts.
		byte[] buffer = new byte[SGDP.BUFFER_MAX_SIZE];
		NetworkStream stream = m_Client.GetStream();
		try
		{
			while (true)
			{
				int got = 0;
				// stream.Read may return fewer bytes than asked for, so the header and the body
				// are each read in a loop until complete.
				while (got < SGDP.HEAD_SIZE)
				{
					got += stream.Read(buffer, got, SGDP.HEAD_SIZE - got);
				}
				// The length includes the header: reading goes on from got, which already counts
				// HEAD_SIZE bytes, up to len. For example, a 40-byte packet with a 12-byte header
				// needs 28 more bytes.
				int len = SGDP.GetPacketLen(buffer, 0, buffer.Length);
				while (got < len)
				{
					got += stream.Read(buffer, got, len - got);
				}
				// Decodes the whole packet, header included, from offset 0.
				CMessage msg = SGDP.GetInstance().Decode(buffer, 0, len);
				// Taken here and in Wait and Got, so a message is never added while the test
				// thread is searching the list.
				lock (m_Received)
				{
					m_Received.Add(msg);
				}
			}
		}
		catch (Exception)
		{
		}
	}

	public void Send(CMessage msg)
	{
		// Each message is encoded into a fresh CNetData. Only the encoded length is written from
		// its buffer.
		CNetData data = new CNetData();
		int len = SGDP.GetInstance().Encode(msg, ref data);
		m_Client.GetStream().Write(data.m_Buffer, 0, len);
	}

	/// <summary>
	/// The first message of that type the server sent that fits, taken from those kept; the game
	/// runs its frames meanwhile.
	/// </summary>
	public T Wait<T>(Func<T, bool> fits) where T : CMessage
	{
		// found lives outside the lambda. Once a match is taken, later polls keep it instead of
		// searching again.
		T found = null;
		SocialTown.Until(() =>
		{
			lock (m_Received)
			{
				// The ?? keeps a match from an earlier poll. Otherwise List.Find returns the
				// oldest queued message of type T that fits, in arrival order.
				found = found ?? (T)m_Received.Find(m => m is T && fits((T)m));
				// The match leaves the queue, so the next Wait for the same type gets the next
				// message; the link window test relies on this when it waits for SC_CHAT three
				// times. Remove(null) does nothing while there is no match.
				m_Received.Remove(found);
			}
			return found != null;
		});
		// Until has already asserted that found is set, so it is not null here.
		return found;
	}

	/// <summary>
	/// Checks whether any message of that type is still queued and leaves it there. Messages
	/// already taken by Wait do not count, so after a Wait it reports only messages that came
	/// later.
	/// </summary>
	public bool Got<T>() where T : CMessage
	{
		lock (m_Received)
		{
			return m_Received.Exists(m => m is T);
		}
	}

	public void Dispose()
	{
		// Closes the connection, which ends the reader thread. The server then drops the role: the
		// character leaves the town and shows as off line in the friend list, as the town
		// interaction test checks.
		m_Client.Close();
	}
}

/// <summary>
/// Every class in the engine collection shares one xUnit collection, so their tests never run at
/// the same time. They all drive the same static scene and singletons.
/// </summary>
[Collection("engine")]
public class SocialPartTests : IClassFixture<SocialTown>
{
	/// <summary>
	/// Path of the big chat panel under the town UI; Unity adds the (Clone) suffix to the name of
	/// an instantiated prefab.
	/// </summary>
	const string Chat = "NGUIRoot/UICamera/$TownUi/chatBigPanel2RE(Clone)";
	/// <summary>
	/// Item template id that the full-bag test gives one at a time to fill the bag and later takes
	/// back.
	/// </summary>
	const int SwordTID = 1001;

	SocialTown m_Town;

	public SocialPartTests(SocialTown town)
	{
		m_Town = town;
	}

	/// <summary>
	/// Decodes the protocol's byte fields with the server's own helper, so names and chat text are
	/// compared the way the server reads them.
	/// </summary>
	static string Text(byte[] bytes)
	{
		return GameServer.Text(bytes);
	}

	/// <summary>
	/// Opens the chat from the town's switch and waits for its message panel. It then picks the
	/// channel from the combo list; channel is the item's name suffix, such as cur or private.
	/// </summary>
	static void OpenChat(string channel)
	{
		SocialTown.Click("NGUIRoot/UICamera/$TownUi/MainCity/left/btn_chat_switch");
		SocialTown.Until(() => SocialTown.Find(Chat + "/BgPanel/ChatMsgPanel") != null);
		SocialTown.Click(Chat + "/TopMoving/btn_combo");
		SocialTown.Click(Chat + "/TopMoving/list_combo/channel_" + channel);
	}

	/// <summary>
	/// input is the name of the field under the panel, because the private channel types into
	/// chatInput2 rather than chatInput.
	/// </summary>
	static void Say(string input, string text)
	{
		SocialTown.Find(Chat + "/" + input).GetComponent<UIInput>().value = text;
		SocialTown.Click(Chat + "/btn_Send");
	}

	[Fact]
	public void AreaLineReachesThePlayerBesideAndTheirLineComesBackWithBannedWordsMasked()
	{
		// The peer enters the scene before the chat opens, so it stands beside this role and gets
		// the area line.
		using (SocialPeer peer = new SocialPeer(m_Town.m_Server, "Ulla"))
		{
			OpenChat("cur");
			// Waits past the three seconds the area channel needs between lines, in case an
			// earlier step has just spoken.
			SocialTown.Pass(3.1f);
			Say("chatInput", "hello over there");
			// The peer is new, so the first SC_CHAT it receives is this line.
			CliProto.SC_CHAT heard = peer.Wait<CliProto.SC_CHAT>(m => true);
			Assert.Equal((byte)HeaderProto.EChatType.CHAT_TYPE_SCENE, heard.m_Chat.m_ChatType);
			Assert.Equal(m_Town.m_Name, Text(heard.m_Chat.m_Who));
			Assert.Equal("hello over there", Text(heard.m_Chat.m_Content));

			// The peer's answer contains a banned word. In the game's scene chat list that word is
			// replaced by one star per letter, giving "ask the *****".
			CliProto.CS_CHAT answer = new CliProto.CS_CHAT();
			answer.m_Chat.m_ChatType = (byte)HeaderProto.EChatType.CHAT_TYPE_SCENE;
			answer.m_Chat.m_Content = Encoding.UTF8.GetBytes("ask the admin");
			peer.Send(answer);
			// The answer reaches the chat manager's scene list first; the panel label is checked
			// after it.
			SocialTown.Until(() => Singleton<sdChatMgr>.Instance.chatListScene.Exists(c => c.from == "Ulla"));
			Assert.Equal("ask the *****", Singleton<sdChatMgr>.Instance.chatListScene.Find(c => c.from == "Ulla").txt);
			// The panel shows the masked text behind [000000], which NGUI reads as a colour tag
			// for black.
			SocialTown.Until(() => Array.Exists(SocialTown.Find(Chat + "/BgPanel/ChatMsgPanel").GetComponentsInChildren<UILabel>(), l => l.text == "[000000]ask the *****"));
		}
	}

	/// <summary>
	/// Each pick sends or prepares a chat line. It first lets the area channel's interval pass,
	/// then opens the link window with btn_Em, switches to tab and clicks item.
	/// </summary>
	static void PickInLinkWindow(string tab, string item)
	{
		SocialTown.Pass(3.1f);
		SocialTown.Click(Chat + "/btn_Em");
		SocialTown.Click(Chat + "/linkWnd/" + tab);
		SocialTown.Click(Chat + "/linkWnd/" + item);
	}

	[Fact]
	public void LinkWindowSendsAnEmoticonAStampAndAnItemLinkToThePlayerBeside()
	{
		using (SocialPeer peer = new SocialPeer(m_Town.m_Server, "Xena"))
		{
			OpenChat("cur");
			// An emoticon is sent as soon as it is picked.
			PickInLinkWindow("tab0", "EmotiPanel/emotiItem1");
			// The sent content is the emoticon's tag, not its picture.
			Assert.Equal("[emoti_laugh]", Text(peer.Wait<CliProto.SC_CHAT>(m => true).m_Chat.m_Content));
			// A stamp only fills the input, so Send must still be clicked; the stamp arrives as
			// its text.
			PickInLinkWindow("tab4", "StampPanel/stampItem2");
			SocialTown.Click(Chat + "/btn_Send");
			Assert.Equal("Shall we team up?", Text(peer.Wait<CliProto.SC_CHAT>(m => true).m_Chat.m_Content));
			// An item link also only fills the input.
			PickInLinkWindow("tab1", "LinkPanel/linkItem0");
			SocialTown.Click(Chat + "/btn_Send");
			HeaderProto.SCHAT link = peer.Wait<CliProto.SC_CHAT>(m => true).m_Chat;
			// Linked equipment is marked by its data type.
			Assert.Equal((byte)HeaderProto.EChatDataType.CHAT_DATA_TYPE_EQUIP, link.m_ChatDataType);
			// The link's user data is a comma-separated list whose first field repeats the visible
			// content.
			Assert.Equal(Text(link.m_Content), Text(link.m_ChatUserData).Split(',')[0]);
			// Sending the link closes the link window.
			Assert.Null(SocialTown.Find(Chat + "/linkWnd"));
		}
	}

	[Fact]
	public void WhisperReachesOnlyItsRoleAndIsRefusedWhileThatRoleIsOffLine()
	{
		using (SocialPeer peer = new SocialPeer(m_Town.m_Server, "Vera"))
		using (SocialPeer other = new SocialPeer(m_Town.m_Server, "Wim"))
		{
			// The private target is set before the private channel opens.
			Singleton<sdUICharacter>.Instance.ChangeChatToPrivate("Vera");
			OpenChat("private");
			Say("chatInput2", "just for you");
			// The addressed peer gets the whisper.
			Assert.Equal("just for you", Text(peer.Wait<CliProto.SC_CHAT>(m => true).m_Chat.m_Content));
			// The sender's private list also keeps the line.
			SocialTown.Until(() => Singleton<sdChatMgr>.Instance.chatListPrivate.Exists(c => c.txt == "just for you"));
			// The other peer never calls Wait, so any SC_CHAT it had been sent would still be
			// queued and Got would see it.
			Assert.False(other.Got<CliProto.SC_CHAT>());

			// Changing the name field to a role that is not on line sends the next whisper to
			// nobody.
			SocialTown.Find(Chat + "/privateName").GetComponent<UIInput>().value = "Nobody";
			Say("chatInput2", "anyone?");
			// The refusal comes as the floating message line.
			SocialTown.Until(() => SocialTown.Find("NGUIRoot/UICamera/MsgLine(Clone)/Label") != null && SocialTown.Find("NGUIRoot/UICamera/MsgLine(Clone)/Label").GetComponent<UILabel>().text == "That player is not online.");
			// A refused whisper is not added to the private list.
			Assert.False(Singleton<sdChatMgr>.Instance.chatListPrivate.Exists(c => c.txt == "anyone?"));
		}
	}

	[Fact]
	public void PlayerBesideIsSeenInTheTownAndTheirChatHeadOffersFriendAndTip()
	{
		using (SocialPeer peer = new SocialPeer(m_Town.m_Server, "Xeno"))
		{
			// Waits until the peer's character exists in the town before it speaks, so its chat
			// head can be linked to it.
			SocialTown.Until(() => sdGameLevel.instance.FindNetCharByDBID(peer.m_Role.m_DBRoleId) != null);
			CliProto.CS_CHAT line = new CliProto.CS_CHAT();
			line.m_Chat.m_ChatType = (byte)HeaderProto.EChatType.CHAT_TYPE_SCENE;
			line.m_Chat.m_Content = Encoding.UTF8.GetBytes("wave");
			peer.Send(line);
			OpenChat("cur");
			SocialTown.Until(() => Singleton<sdChatMgr>.Instance.chatListScene.Exists(c => c.from == "Xeno"));
			// The chat head next to the peer's line carries the sender's charinfo. It is picked by
			// name because earlier lines from other roles may still be in the panel.
			sdChatHeadClick head = Array.Find(SocialTown.Find(Chat + "/BgPanel/ChatMsgPanel").GetComponentsInChildren<sdChatHeadClick>(), h => h.charinfo.name == "Xeno");
			Assert.True(UICamera.Click(head.gameObject));
			string wnd = "NGUIRoot/UICamera/TownInteraction(Clone)";
			// Clicking the head opens the town interaction window for the sender.
			Assert.Equal("Xeno", SocialTown.Find(wnd + "/characterOne/lb_name").GetComponent<UILabel>().text);

			SocialTown.Click(wnd + "/btn_addfriend");
			// The add-friend button makes the peer a friend in the game's friend manager.
			SocialTown.Until(() => Singleton<sdFriendMgr>.Instance.IsFriend("Xeno"));
			// The equipment button opens the role tip with the peer's name, level 1 for a new
			// role, and its first equipment icon.
			SocialTown.Click(wnd + "/btn_equip");
			string tip = "NGUIRoot/UICamera/RoleTipWnd(Clone)";
			SocialTown.Until(() => SocialTown.Find(tip) != null);
			Assert.Equal("Xeno", SocialTown.Find(tip + "/lb_name").GetComponent<UILabel>().text);
			Assert.Equal("1", SocialTown.Find(tip + "/lb_level").GetComponent<UILabel>().text);
			Assert.Equal("sword1", SocialTown.Find(tip + "/equip0/icon").GetComponent<UISprite>().spriteName);
			SocialTown.Click(tip + "/btn_close");
			// Closing the tip destroys its window.
			Assert.Null(SocialTown.Find(tip));

			// The early close takes the peer off line while the test still holds it; the using
			// block calls Dispose again at its end.
			peer.Dispose();
			SocialTown.Until(() => sdGameLevel.instance.FindNetCharByDBID(peer.m_Role.m_DBRoleId) == null);
			// GetFriends is keyed by the role id as a string. The friend added above stays in the
			// list but shows as off line.
			Assert.False(((sdFriend)Singleton<sdFriendMgr>.Instance.GetFriends()[peer.m_Role.m_DBRoleId.ToString()]).isOnline);
		}
	}

	/// <summary>
	/// Waits for the floating message line to show exactly text. The widget may not exist yet, so
	/// it is looked up again on every poll.
	/// </summary>
	static void Line(string text)
	{
		SocialTown.Until(() => SocialTown.Find("NGUIRoot/UICamera/MsgLine(Clone)/Label") != null && SocialTown.Find("NGUIRoot/UICamera/MsgLine(Clone)/Label").GetComponent<UILabel>().text == text);
	}

	/// <summary>
	/// A duel asked from the town interaction reaches the player beside, whose no is told back; a
	/// duel asked of this player shows the town's duel button, whose box answers no; a player not
	/// in the scene can't be asked.
	/// </summary>
	[Fact]
	public void DuelRequestReachesThePlayerBesideAndTheAnswerComesBack()
	{
		using (SocialPeer peer = new SocialPeer(m_Town.m_Server, "Pia"))
		{
			// The charInfo that the interaction window needs is built by hand, instead of clicking
			// the peer in the world.
			charInfo pia = new charInfo();
			pia.DBID = peer.m_Role.m_DBRoleId;
			pia.name = "Pia";
			pia.level = "1";
			Singleton<sdUICharacter>.Instance.ShowTownInteraction(true, new List<charInfo> { pia });
			SocialTown.Click("NGUIRoot/UICamera/TownInteraction(Clone)/btn_pk");
			// The apply notice names this role. The fit takes only notices whose id is MyID.
			Assert.Equal(m_Town.m_Name, Text(peer.Wait<CliProto.SC_SOLO_APPLY_NTF>(m => m.m_RoleDBID == MyID).m_RoleName));
			// Only the asker's id is set in the reply. The game then shows the peer's refusal as
			// the message line.
			CliProto.CS_SOLO_REPLY_REQ no = new CliProto.CS_SOLO_REPLY_REQ();
			no.m_RoleDBID = MyID;
			peer.Send(no);
			Line("Pia turned down the duel.");
			// The interaction window is closed before the peer asks in turn.
			Singleton<sdUICharacter>.Instance.ShowTownInteraction(false, null);

			// The peer now asks this role, which puts up the town's duel button.
			CliProto.CS_SOLO_APPLY_REQ ask = new CliProto.CS_SOLO_APPLY_REQ();
			ask.m_RoleDBID = MyID;
			peer.Send(ask);
			string button = "NGUIRoot/UICamera/$TownUi/MainCity/topbtns/Btn_actSolo";
			// GuideFinishDialogue is saved, set to Clear while the duel button is used, and
			// restored after the accepted duel below.
			string guide = sdConfDataMgr.Instance().GetRoleSetting("GuideFinishDialogue");
			sdConfDataMgr.Instance().SetRoleSetting("GuideFinishDialogue", "Clear");
			SocialTown.Until(() => SocialTown.Find(button) != null);
			SocialTown.Click(button);
			// The message box is one shared object. Its text is polled because the same box serves
			// both requests.
			sdMsgBox box = Singleton<sdUICharacter>.Instance.GetMsgBox();
			SocialTown.Until(() => box.m_lbText.text == "Pia asks you for a duel.");
			// Cancel answers the peer.
			Assert.True(UICamera.Click(box.m_btnCancel));
			// The peer receives result 0 for the cancel. The fit takes only replies about this
			// role at position 0.
			Assert.Equal(0, peer.Wait<CliProto.SC_SOLO_REPLY_NTF>(m => m.m_RoleDBID == MyID && m.m_Position == 0).m_Result);

			// The same request is sent again, this time to be accepted.
			peer.Send(ask);
			SocialTown.Until(() => SocialTown.Find(button) != null);
			SocialTown.Click(button);
			SocialTown.Until(() => box.m_lbText.text == "Pia asks you for a duel.");
			// Accepting starts the fight: the peer gets SC_CHAOS_START_NTF and the game loads the
			// arena as a synced PVP level.
			Assert.True(UICamera.Click(box.m_btnOk));
			sdConfDataMgr.Instance().SetRoleSetting("GuideFinishDialogue", guide);
			peer.Wait<CliProto.SC_CHAOS_START_NTF>(m => true);
			SocialTown.Until(() => Application.loadedLevelName == "$Abattoir_1");
			Assert.Equal(sdGameLevel.LevelType.PVP_Sync, sdGameLevel.instance.levelType);
		}
		// With the peer gone, the game returns to the town, and a duel asked of role id 1 is
		// refused as not on line.
		BackToTown();
		sdActorMsg.sendSOLO_APPLY_REQ(1);
		Line("That player is not online.");
	}

	/// <summary>
	/// The party lobby's invite button lists the friends on line; one invited is told, and its
	/// button waits out the 30 s before it sends again.
	/// </summary>
	[Fact]
	public void FriendInvitedToThePartyIsToldAndNotAgainInsideTheCooldown()
	{
		using (SocialPeer peer = new SocialPeer(m_Town.m_Server, "Quin"))
		{
			// The friend request goes through the game's own message by name; the wait confirms
			// the server accepted it.
			sdFriendMsg.notifyAddFri("Quin");
			SocialTown.Until(() => Singleton<sdFriendMgr>.Instance.IsFriend("Quin"));
			// Creating a team for scene 1011 opens the party lobby.
			sdTeamMsg.notifyCreateTeam(1011);
			string lobby = "NGUIRoot/UICamera/SyncPartyLobbyWnd(Clone)";
			SocialTown.Until(() => SocialTown.Find(lobby + "/btn_invite") != null);
			SocialTown.Click(lobby + "/btn_invite");
			eyeSyncFriIcon quin = null;
			// The assignment inside the lambda keeps the icon once the grid lists it. The grid
			// fills after the button is clicked, so it is searched again on each poll.
			SocialTown.Until(() => (quin = Array.Find(SocialTown.Find(lobby + "/FriInviteWnd/grid").GetComponentsInChildren<eyeSyncFriIcon>(), f => f.m_strName == "Quin")) != null);
			Assert.True(UICamera.Click(quin.m_btnInvite.gameObject));
			// The invite notice names this role as the inviter.
			Assert.Equal(m_Town.m_Name, Text(peer.Wait<CliProto.SC_TEAM_INVITE_NTF>(m => true).m_RoleName));
			// The button is disabled right after sending, for the 30 s cooldown.
			Assert.False(quin.m_btnInvite.isEnabled);

			// A click during the cooldown must send nothing.
			UICamera.Click(quin.m_btnInvite.gameObject);
			SocialTown.Pass(1f);
			// Real time in which the server and the reader would deliver a second notice, before
			// Got looks for one. The first notice was already taken by Wait.
			System.Threading.Thread.Sleep(200);
			Assert.False(peer.Got<CliProto.SC_TEAM_INVITE_NTF>());
			// The button label shows the seconds left, which after about one second of game time
			// lies between 1 and 29.
			Assert.InRange(int.Parse(quin.m_btnLabel.text), 1, 29);
			SocialTown.Click(lobby + "/FriInviteWnd/btn_close");
			// Cancelling the lobby asks for confirmation, and the OK leaves the team.
			SocialTown.Click(lobby + "/btn_cancel");
			SocialTown.Click("NGUIRoot/UICamera/msgBoxPrefab(Clone)/bg/msg_ok");
			SocialTown.Until(() => SocialTown.Find("NGUIRoot/UICamera/TeamFight(Clone)/createPanel/SyncPanel") != null);
			// Once the team is left, its id is 0.
			Assert.Equal(0ul, Singleton<sdTeamMgr>.Instance.CurTeamId);
			SocialTown.Until(() => UIMgr.Get_LastUI_type() == eUI.PARTY_DUNGEON);
		}
		// Hides every UI the party screens left open, so later tests start in the bare town.
		UIMgr.Hide_all();
	}

	/// <summary>
	/// Path of the mail window prefab's instance.
	/// </summary>
	const string Mail = "NGUIRoot/UICamera/MailWnd(Clone)";

	/// <summary>
	/// The signed-in role's database id, read from the game's side each time it is used.
	/// </summary>
	ulong MyID
	{
		get { return Singleton<sdGlobalDatabase>.Instance.mainChar.DBID; }
	}

	/// <summary>
	/// The mail button opens the box with the server's mail; a mail clicked is read, and its
	/// attachments come into the bag and are shown.
	/// </summary>
	[Fact]
	public void MailButtonOpensTheBoxAndTheMailsAttachmentsComeIntoTheBag()
	{
		// The mail is posted straight into the server's social state, under the lock the server's
		// threads share.
		lock (m_Town.m_Server.m_Social.m_Lock)
		{
			// One mail titled Parcel with an attachment of three welcome items.
			m_Town.m_Server.m_Social.Post(MyID, "Parcel", GameSession.Item(0, GameSession.WelcomeItemTID, 3));
		}
		// The count is taken before the claim so the later check is relative; earlier tests may
		// have left welcome items in the bag.
		int iHad = Singleton<sdGameItemMgr>.Instance.GetItemCount(GameSession.WelcomeItemTID);
		SocialTown.Click("NGUIRoot/UICamera/$TownUi/MainCity/topbtns/Btn_mail");
		SocialTown.Until(() => SocialTown.Find(Mail) != null && Array.Exists(SocialTown.Find(Mail + "/Grid").GetComponentsInChildren<UILabel>(), l => l.text == "Parcel"));
		// The mail's row is the parent of its title label.
		Transform row = Array.Find(SocialTown.Find(Mail + "/Grid").GetComponentsInChildren<UILabel>(), l => l.text == "Parcel").transform.parent;
		// A new mail shows its new marker.
		Assert.True(row.FindChild("sp_new").gameObject.activeSelf);

		Assert.True(UICamera.Click(row.gameObject));
		// Opening the mail marks it read, which hides the marker.
		SocialTown.Until(() => !row.FindChild("sp_new").gameObject.activeSelf);
		SocialTown.Click(Mail + "/btn_get");
		// Both conditions are needed: the bag count has to rise by exactly 3, and the row's
		// attachment marker has to go away.
		SocialTown.Until(() => Singleton<sdGameItemMgr>.Instance.GetItemCount(GameSession.WelcomeItemTID) == iHad + 3 && !row.FindChild("sp_item").gameObject.activeSelf);
		// The claimed-items panel shows a single icon with count 3.
		Assert.Equal("3", SocialTown.Find(Mail + "/GetItem/Icon0/count").GetComponent<UILabel>().text);
		Assert.Null(SocialTown.Find(Mail + "/GetItem/Icon1"));
		SocialTown.Click(Mail + "/btn_close");
		Assert.Null(SocialTown.Find(Mail));
		// After the box closes, the UI manager's list is empty.
		Assert.Equal(0, UIMgr.Get_ListUI_Count());
	}

	[Fact]
	public void AttachmentIsRefusedWhileTheBagIsFullAndStaysInTheMail()
	{
		HeaderProto.SMailDetail mail;
		// The server session of this role, used to give and take items without the UI.
		GameSession me = m_Town.Online(m_Town.m_Name);
		// The bag counts as full at 50 items. filler is how many single swords make up the
		// difference; it is 0 or less when the bag already holds 50 or more, and then the loop
		// gives nothing.
		int filler = 50 - Singleton<sdGameItemMgr>.Instance.GetBagItemCount();
		for (int i = 0; i < filler; i++)
		{
			me.GiveItem(SwordTID, 1);
		}
		// Waits until the game has seen every item given.
		SocialTown.Until(() => Singleton<sdGameItemMgr>.Instance.GetBagItemCount() == 50);
		lock (m_Town.m_Server.m_Social.m_Lock)
		{
			// Post returns the mail's detail; its id is used to find and claim the mail.
			mail = m_Town.m_Server.m_Social.Post(MyID, "Too much", GameSession.Item(0, GameSession.WelcomeItemTID, 1));
		}
		// The game must know the mail before it can claim it.
		SocialTown.Until(() => Singleton<sdMailMgr>.Instance.GetMail(mail.m_MailID) != null);
		// The claim goes straight through the mail manager instead of the window.
		Singleton<sdMailMgr>.Instance.Send_CS_GET_ITEM_FROM_MAIL_REQ(mail.m_MailID);
		SocialTown.Until(() => Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text == "Your bag is full.");
		// The refused attachment stays in the mail with its one item.
		Assert.Equal(1, Singleton<sdMailMgr>.Instance.GetMail(mail.m_MailID).m_ItemCount);
		// Takes back exactly the swords given, so the bag returns to its earlier count.
		me.TakeItems(SwordTID, filler);
	}

	/// <summary>
	/// Types a name into the guild creation window and clicks Create; the aim field is left as it
	/// is.
	/// </summary>
	static void CreateGuild(string name)
	{
		SocialTown.Find("NGUIRoot/UICamera/GuildCreate(Clone)/input_name").GetComponent<UIInput>().value = name;
		SocialTown.Click("NGUIRoot/UICamera/GuildCreate(Clone)/btn_create");
	}

	/// <summary>
	/// Waits for the message box text, then blanks it. Without the blanking, a second call
	/// expecting the same text would pass on the earlier message.
	/// </summary>
	static void Refused(string text)
	{
		SocialTown.Until(() => Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text == text);
		Singleton<sdUICharacter>.Instance.GetMsgBox().m_lbText.text = string.Empty;
	}

	/// <summary>
	/// The guild button opens the list; a name too short or taken is refused, a free one makes the
	/// guild and takes its leader to the guild scene, whose room takes in a player who asked to join
	/// and lets only a leader kick.
	/// </summary>
	[Fact]
	public void GuildIsMadeFromTheTownAndItsLeaderTakesInAndKicksAMember()
	{
		using (SocialPeer owner = new SocialPeer(m_Town.m_Server, "Yuri"))
		using (SocialPeer member = new SocialPeer(m_Town.m_Server, "Zed"))
		{
			CliProto.CS_GUILD_CREATE_REQ taken = new CliProto.CS_GUILD_CREATE_REQ();
			taken.m_Req.m_GuildName = Encoding.UTF8.GetBytes("Owls");
			taken.m_Req.m_GuildAim = Encoding.UTF8.GetBytes("Night");
			// The first peer makes Owls first, so the name is taken when this role tries it.
			owner.Send(taken);
			// The peer's creation must succeed for the later taken-name check to mean anything.
			Assert.Equal((int)HeaderProto.EGuildCreateResult.EGuildCreateResult_OK, owner.Wait<CliProto.SC_GUILD_CREATE_ACK>(m => true).m_Ack.m_Result);

			SocialTown.Click("NGUIRoot/UICamera/$TownUi/MainMenu/Btn_Community");
			SocialTown.Click("NGUIRoot/UICamera/$TownUi/MainMenu/SubMenu_Community/Btn_Guild");
			// Row 0 of the guild list holds the peer's guild.
			SocialTown.Until(() => SocialTown.Find("NGUIRoot/UICamera/GuildViewWnd(Clone)/ScrollView/Grid/0/LB_name") != null);
			Assert.Equal("Owls", SocialTown.Find("NGUIRoot/UICamera/GuildViewWnd(Clone)/ScrollView/Grid/0/LB_name").GetComponent<UILabel>().text);
			SocialTown.Click("NGUIRoot/UICamera/GuildViewWnd(Clone)/btn_create");
			SocialTown.Until(() => SocialTown.Find("NGUIRoot/UICamera/GuildCreate(Clone)") != null);
			// A one-letter name and the taken name are each refused in turn, and then a free name
			// succeeds.
			CreateGuild("A");
			Refused("The guild name is too short.");
			CreateGuild("Owls");
			Refused("That guild name is taken.");
			CreateGuild("Lions");
			// Making a guild moves its leader to the guild scene under the new name.
			SocialTown.Until(() => Application.loadedLevelName == "$GuildScene" && Singleton<sdGuildManager>.Instance.m_name == "Lions");
			// A few more frames after the load so the guild scene's UI is up before its room
			// button is clicked.
			SocialTown.Pass(0.1f);
			SocialTown.Click("@GameLevel/GuildUI/btn_room");
			string room = "NGUIRoot/UICamera/GuildRoomWnd(Clone)";
			SocialTown.Until(() => SocialTown.Find(room + "/Members/Grid/0/LB_position") != null);
			// The founder is listed as President.
			Assert.Equal("President", SocialTown.Find(room + "/Members/Grid/0/LB_position").GetComponent<UILabel>().text);

			CliProto.CS_GUILD_ENTER_REQ ask = new CliProto.CS_GUILD_ENTER_REQ();
			ask.m_Req.m_GuildDBId = Singleton<sdGuildManager>.Instance.m_DBID;
			// The second peer asks to join before the join list opens, so the list shows its
			// request.
			member.Send(ask);
			SocialTown.Click(room + "/btn_apply");
			SocialTown.Until(() => SocialTown.Find(room + "/JoinPanel/ScrollView/Grid/0/LB_name") != null);
			// Accepting the request tells the new member the guild's base info.
			SocialTown.Click(room + "/JoinPanel/ScrollView/Grid/0/btn_accept");
			Assert.Equal("Lions", Text(member.Wait<CliProto.SC_GUILD_BASEINFO_ACK>(m => true).m_Ack.m_GuildName));
			SocialTown.Until(() => Singleton<sdGuildManager>.Instance.m_memberList.Count == 2);
			// Asks for the guild detail again, then gives the server real time and the game a few
			// frames to apply it before the room's member rows are counted.
			sdGuildMsg.Send_CSID_GUILD_DETAIL_REQ();
			Thread.Sleep(200);
			SocialTown.Pass(0.2f);
			Assert.Equal(2, SocialTown.Find(room + "/Members/Grid").GetComponentsInChildren<GuildRoomItem>().Length);
			Assert.Equal("2", SocialTown.Find(room + "/Info/LB_member").GetComponent<UILabel>().text);

			CliProto.CS_GUILD_KICKOUT_REQ kick = new CliProto.CS_GUILD_KICKOUT_REQ();
			kick.m_Req.m_RoleId = MyID;
			member.Send(kick);
			// A plain member's kick of the leader is refused with the server's not-leader code.
			Assert.Equal(GameSession.KICK_ERR_NOT_LEADER, member.Wait<CliProto.SC_GUILD_KICKOUT_ACK>(m => true).m_Ack.m_Result);
			// The leader's kick of the member is confirmed in the box, and the kicked peer gets a
			// leave ack.
			sdGuildMsg.Send_CS_GUILD_KICKOUT_REQ(member.m_Role.m_DBRoleId);
			Refused("Zed was removed from the guild.");
			Assert.Equal((int)HeaderProto.EGuildLeaveResult.EGuildLeaveResult_OK, member.Wait<CliProto.SC_GUILD_LEAVE_ACK>(m => true).m_Ack.m_Result);
			SocialTown.Until(() => Singleton<sdGuildManager>.Instance.m_memberList.Count == 1);
			// The leader, now alone, leaves, so the guild is gone before the next test.
			sdGuildMsg.Send_CSID_GUILD_LEAVE_REQ();
			SocialTown.Until(() => Singleton<sdGuildManager>.Instance.m_DBID == 0);
		}
		BackToTown();
	}

	/// <summary>
	/// This player makes a guild of that name, which takes it to the guild scene, and takes in the
	/// other player, who asks to join.
	/// </summary>
	static void MakeGuildWith(SocialPeer member, string name)
	{
		sdGuildManager guild = Singleton<sdGuildManager>.Instance;
		// Creates the guild by request instead of through the window, with an aim and 0 as the
		// last argument.
		sdGuildMsg.Send_CSID_GUILD_CREATE_REQ(name, "Ours", 0);
		SocialTown.Until(() => Application.loadedLevelName == "$GuildScene" && guild.m_name == name);
		SocialTown.Pass(0.1f);
		CliProto.CS_GUILD_ENTER_REQ ask = new CliProto.CS_GUILD_ENTER_REQ();
		ask.m_Req.m_GuildDBId = guild.m_DBID;
		member.Send(ask);
		// The enter ack is awaited so the join request is on the server before it is accepted.
		member.Wait<CliProto.SC_GUILD_ENTER_ACK>(m => true);
		// Accepts the member by id and by name decoded from its role record.
		sdGuildMsg.Send_CSID_GUILD_ENTER_ACCEPT_REQ(member.m_Role.m_DBRoleId, GameServer.Text(member.m_Role.m_RoleName), 1);
		SocialTown.Until(() => guild.m_memberList.Count == 2);
	}

	/// <summary>
	/// The member leaves first, because a president cannot leave while others remain, as the
	/// appointment test shows. Only then does this role leave, which brings its guild id back to 0.
	/// </summary>
	static void LeaveGuildWith(SocialPeer member)
	{
		member.Send(new CliProto.CS_GUILD_LEAVE_REQ());
		SocialTown.Until(() => Singleton<sdGuildManager>.Instance.m_memberList.Count == 1);
		sdGuildMsg.Send_CSID_GUILD_LEAVE_REQ();
		SocialTown.Until(() => Singleton<sdGuildManager>.Instance.m_DBID == 0);
	}

	/// <summary>
	/// No guild window is left over the town, whose award centre button opens the award centre.
	/// </summary>
	static void TownButtonsWork()
	{
		// A guild window still open over the town would fail this check.
		Assert.Null(SocialTown.Find("NGUIRoot/UICamera/GuildMainWnd(Clone)"));
		SocialTown.Click("NGUIRoot/UICamera/$TownUi/MainCity/topbtns/Btn_awardcenter");
		SocialTown.Until(() => UIMgr.Get_LastUI_type() == eUI.AWARD_CENTER && SocialTown.Find("NGUIRoot/UICamera/AwardCenterWnd(Clone)") != null);
		// The award centre's back button closes it and leaves no UI in the manager's list.
		SocialTown.Click("NGUIRoot/UICamera/TownTopUI(Clone)/Btn_back");
		Assert.Equal(0, UIMgr.Get_ListUI_Count());
	}

	/// <summary>
	/// Jumps to the world map and waits for the town head widget, so callers end in the town
	/// whatever scene they were in.
	/// </summary>
	static void BackToTown()
	{
		sdUICharacter.JumpToWorldMap();
		SocialTown.Until(() => Application.loadedLevelName == "$worldmap_3" && SocialTown.Find("NGUIRoot/UICamera/$TownUi/MainCity/head") != null);
	}

	/// <summary>
	/// The president can't leave while others stay; only the president names positions, a vice
	/// president can't kick the president, and a president who hands the post over may leave.
	/// </summary>
	[Fact]
	public void OnlyThePresidentAppointsAndLeavesOnlyOnceThePostIsHandedOver()
	{
		sdGuildManager guild = Singleton<sdGuildManager>.Instance;
		using (SocialPeer member = new SocialPeer(m_Town.m_Server, "Oona"))
		{
			MakeGuildWith(member, "Bears");

			// Leaving as president while the member stays is refused.
			sdGuildMsg.Send_CSID_GUILD_LEAVE_REQ();
			Refused("The president cannot leave while others remain.");
			CliProto.CS_GUILD_SET_POSITION_REQ demote = new CliProto.CS_GUILD_SET_POSITION_REQ();
			demote.m_Req.m_RoleId = MyID;
			demote.m_Req.m_Position = (int)HeaderProto.EGuildPosition.EGuildPosition_Common;
			member.Send(demote);
			// The member's attempt to demote the president fails with result 2.
			Assert.Equal(2, member.Wait<CliProto.SC_GUILD_SET_POSITION_ACK>(m => true).m_Ack.m_Result);
			sdGuildMsg.Send_CS_GUILD_SET_POSITION_REQ(member.m_Role.m_DBRoleId, HeaderProto.EGuildPosition.EGuildPosition_VicePresident);
			// Refused only waits for the box text and clears it; here the text confirms the
			// appointment.
			Refused("Oona is now Vice president.");
			CliProto.CS_GUILD_KICKOUT_REQ kick = new CliProto.CS_GUILD_KICKOUT_REQ();
			kick.m_Req.m_RoleId = MyID;
			member.Send(kick);
			// Even as vice president, the member still cannot kick the president.
			Assert.Equal(GameSession.KICK_ERR_NOT_LEADER, member.Wait<CliProto.SC_GUILD_KICKOUT_ACK>(m => true).m_Ack.m_Result);

			// Handing over the presidency makes this role a common member.
			sdGuildMsg.Send_CS_GUILD_SET_POSITION_REQ(member.m_Role.m_DBRoleId, HeaderProto.EGuildPosition.EGuildPosition_President);
			Refused("Oona is now President.");
			Assert.Equal(HeaderProto.EGuildPosition.EGuildPosition_Common, guild.m_position);
			sdGuildMsg.Send_CSID_GUILD_LEAVE_REQ();
			// As a common member this role may now leave.
			SocialTown.Until(() => guild.m_DBID == 0);
			lock (m_Town.m_Server.m_Social.m_Lock)
			{
				// The guild stays on the server with one member, the new president.
				Assert.Single(m_Town.m_Server.m_Social.GuildOf(member.m_Role.m_DBRoleId).m_Members);
			}
		}
		BackToTown();
	}
	/// <summary>
	/// The newcomer event's guild boss task opens the guild's bosses; its president summons one
	/// for the guild's activity, refused while the guild has too little.
	/// </summary>
	[Fact]
	public void GuildBossIsSummonedFromTheEventTaskForTheGuildsActivity()
	{
		sdGuildManager guild = Singleton<sdGuildManager>.Instance;
		// The guild is made by request with no other member, and its activity is too low for the
		// summon, as the refusal below shows.
		sdGuildMsg.Send_CSID_GUILD_CREATE_REQ("Wolves", "Howl", 0);
		SocialTown.Until(() => Application.loadedLevelName == "$GuildScene" && guild.m_name == "Wolves");
		BackToTown();
		SocialTown.Click("NGUIRoot/UICamera/$TownUi/MainCity/topbtns/Btn_awardcenter");
		SocialTown.Pass(0.1f);
		SocialTown.Click("NGUIRoot/UICamera/AwardCenterWnd(Clone)/PanelFrame/btn_Event");
		// item2 of the event's task list is the guild boss task, as the label check confirms.
		string task = "NGUIRoot/UICamera/ActivityOnline(Clone)/Sprite_right_task/Scroll View/item2";
		SocialTown.Until(() => SocialTown.Find(task) != null);
		Assert.StartsWith("Fight a guild boss", SocialTown.Find(task + "/Label_name").GetComponent<UILabel>().text);
		SocialTown.Click(task + "/btn_get");
		string card = "NGUIRoot/UICamera/GuildBossListWnd(Clone)/myBossList/GuildBossCard1";
		// A boss that has not been summoned offers Summon.
		SocialTown.Until(() => SocialTown.Find(card + "/btnEnter/lb_desc") != null && SocialTown.Find(card + "/btnEnter/lb_desc").GetComponent<UILabel>().text == "Summon");
		sdMsgBox box = Singleton<sdUICharacter>.Instance.GetMsgBox();
		SocialTown.Click(card + "/btnEnter");
		// The confirm box states the cost of 100 guild activity.
		Assert.Equal("Summon the boss for 100 guild activity?", box.m_lbText.text);
		Assert.True(UICamera.Click(box.m_btnOk));
		Line("Not enough guild activity.");

		lock (m_Town.m_Server.m_Social.m_Lock)
		{
			// Raising the server's activity to 150 lets the summon pass and leaves 150 − 100 = 50,
			// which the list window then shows.
			m_Town.m_Server.m_Social.GuildOf(MyID).m_Activity = 150;
		}
		// The game only learns the new activity when it asks for the guild detail again.
		sdGuildMsg.Send_CSID_GUILD_DETAIL_REQ();
		SocialTown.Until(() => guild.m_activity == 150);
		SocialTown.Click(card + "/btnEnter");
		Assert.True(UICamera.Click(box.m_btnOk));
		Line("Stone Golem has been summoned!");
		Assert.Equal("50", SocialTown.Find("NGUIRoot/UICamera/GuildBossListWnd(Clone)/Label_activity").GetComponent<UILabel>().text);
		SocialTown.Until(() => SocialTown.Find(card + "/btnEnter/lb_desc").GetComponent<UILabel>().text == "Challenge");
		// A freshly summoned boss shows 3 of 3 tries left.
		Assert.Equal("3/3", SocialTown.Find(card + "/lbzhcs").GetComponent<UILabel>().text);
		SocialTown.Click(card + "/btnEnter");
		string boss = "NGUIRoot/UICamera/GuildBossWnd(Clone)/";
		SocialTown.Until(() => SocialTown.Find(boss + "AwardPanel/award2/lbState") != null);
		// The boss window shows damage against the boss's total of 100000.
		Assert.Equal("0/100000", SocialTown.Find(boss + "lbDamage").GetComponent<UILabel>().text);
		Assert.Equal("50", SocialTown.Find(boss + "AwardPanel/award2/lbDamage").GetComponent<UILabel>().text);
		Assert.Equal("Not reached", SocialTown.Find(boss + "AwardPanel/award2/lbState").GetComponent<UILabel>().text);
		SocialTown.Click(boss + "TabRank");
		// The rank tab replaces the award panel with the rank panel.
		Assert.Null(SocialTown.Find(boss + "AwardPanel"));
		Assert.NotNull(SocialTown.Find(boss + "RankPanel"));
		SocialTown.Click(boss + "guildbossWndClose");
		SocialTown.Click("NGUIRoot/UICamera/GuildBossListWnd(Clone)/gbListClose");
		// Closes both boss windows first, so no guild window is left over the town.
		TownButtonsWork();
		sdGuildMsg.Send_CSID_GUILD_LEAVE_REQ();
		SocialTown.Until(() => guild.m_DBID == 0);
		BackToTown();
	}

	/// <summary>
	/// The newcomer event's guild party task opens the guild's parties: a member holds one for its
	/// cost, and another member sees it and joins it, once.
	/// </summary>
	[Fact]
	public void GuildPartyIsHeldFromTheEventTaskAndAnotherMemberJoinsIt()
	{
		sdGuildManager guild = Singleton<sdGuildManager>.Instance;
		using (SocialPeer member = new SocialPeer(m_Town.m_Server, "Ivo"))
		{
			MakeGuildWith(member, "Hawks");
			BackToTown();

			// Money before holding, to check the party's 200 cost.
			uint gold = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.NonMoney;
			SocialTown.Click("NGUIRoot/UICamera/$TownUi/MainCity/topbtns/Btn_awardcenter");
			SocialTown.Pass(0.1f);
			SocialTown.Click("NGUIRoot/UICamera/AwardCenterWnd(Clone)/PanelFrame/btn_Event");
			// item3 of the event's task list opens the guild's parties.
			string task = "NGUIRoot/UICamera/ActivityOnline(Clone)/Sprite_right_task/Scroll View/item3";
			SocialTown.Until(() => SocialTown.Find(task) != null);
			SocialTown.Click(task + "/btn_get");
			// Waits for the first party slot to be empty.
			SocialTown.Until(() => SocialTown.Find("NGUIRoot/UICamera/GuildParty(Clone)/panel/scrollview/item0/Sprite_empty") != null);
			Assert.Equal("Parties left today: 3/3", SocialTown.Find("NGUIRoot/UICamera/GuildParty(Clone)/FullscreenFrame/lb_count").GetComponent<UILabel>().text);
			SocialTown.Click("NGUIRoot/UICamera/GuildParty(Clone)/panel/scrollview/item0/Sprite_empty");
			SocialTown.Click("NGUIRoot/UICamera/GuildPartyHold(Clone)/scroll view/item0/Sprite_bottom/btn_hold");
			string seats = "NGUIRoot/UICamera/GuildPartyDetail(Clone)/addSaucePanel/right/";
			// The holder takes seat char0.
			SocialTown.Until(() => SocialTown.Find(seats + "char0/Label_name") != null && SocialTown.Find(seats + "char0/Label_name").GetComponent<UILabel>().text == m_Town.m_Name);
			SocialTown.Until(() => Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.NonMoney == gold - 200);
			// The member is told of the new party. m_Sponsor indexes its participants and points
			// at this role.
			HeaderProto.SGuildParty party = member.Wait<CliProto.SC_GUILD_PARTY_NTF>(m => true).m_Ntf;
			Assert.Equal(m_Town.m_Name, Text(party.m_Participants[party.m_Sponsor].m_Name));

			CliProto.CS_GUILD_PARTY_ENTER_REQ enter = new CliProto.CS_GUILD_PARTY_ENTER_REQ();
			enter.m_Req.m_UID = party.m_UID;
			member.Send(enter);
			// Result 0 means the member got in.
			Assert.Equal(0, member.Wait<CliProto.SC_GUILD_PARTY_ENTER_ACK>(m => true).m_Ack.m_Result);
			// The member takes seat char2.
			SocialTown.Until(() => SocialTown.Find(seats + "char2/Label_name").GetComponent<UILabel>().text == "Ivo");
			member.Send(enter);
			// Entering a second time is refused as already in.
			Assert.Equal((int)HeaderProto.EGuildParty.EGuildParty_Already, member.Wait<CliProto.SC_GUILD_PARTY_ENTER_ACK>(m => true).m_Ack.m_Result);

			SocialTown.Click("NGUIRoot/UICamera/GuildPartyDetail(Clone)/FullscreenFrame/btn_close");
			TownButtonsWork();
			LeaveGuildWith(member);
		}
		BackToTown();
	}

	/// <summary>
	/// A party host's banner: the town is told of it, and back in the town (from the guild scene)
	/// the banner stands over the host with its dungeon and how full the party is.
	/// </summary>
	[Fact]
	public void PartyBannerOfAHostIsSeenOverTheHostInTheTown()
	{
		using (SocialPeer host = new SocialPeer(m_Town.m_Server, "Kai"))
		{
			CliProto.CS_TEAM_CREATE_REQ create = new CliProto.CS_TEAM_CREATE_REQ();
			create.m_SceneID = 1011;
			host.Send(create);
			// The peer makes a team for scene 1011 and opens its banner, which the server must
			// accept with result 0.
			host.Send(new CliProto.CS_TEAM_BANNER_OPEN_REQ());
			Assert.Equal(0, host.Wait<CliProto.SC_TEAM_BANNER_OPEN_ACK>(m => true).m_ResultCode);
			// Going to the guild scene and back makes the town load again, so the banner has to
			// come with the host's character in the freshly loaded town.
			sdGuildMsg.Send_CSID_GUILD_CREATE_REQ("Foxes", "Den", 0);
			SocialTown.Until(() => Application.loadedLevelName == "$GuildScene" && Singleton<sdGuildManager>.Instance.m_name == "Foxes");
			BackToTown();
			SocialTown.Until(() => sdGameLevel.instance.FindNetCharByDBID(host.m_Role.m_DBRoleId) != null && sdGameLevel.instance.FindNetCharByDBID(host.m_Role.m_DBRoleId).transform.FindChild("PartyBannerWnd(Clone)/Name") != null);
			// The banner shows the dungeon name and the party's members out of its places: one of
			// three for a new team.
			Assert.Equal("Goblin Lair(1/3)", sdGameLevel.instance.FindNetCharByDBID(host.m_Role.m_DBRoleId).transform.FindChild("PartyBannerWnd(Clone)/Name").GetComponent<TextMesh>().text);
			sdGuildMsg.Send_CSID_GUILD_LEAVE_REQ();
			SocialTown.Until(() => Singleton<sdGuildManager>.Instance.m_DBID == 0);
		}
		// Resets the banner manager so this host's banner does not carry into later tests.
		Singleton<PartyBannerMgr>.Instance.Initialize();
	}

	/// <summary>
	/// The town's banner list may come on a level's first frame, before the level's guild banner
	/// manager has started.
	/// </summary>
	[Fact]
	public void BannerListBeforeTheBannerManagerStartsIsTaken()
	{
		// With the level's banner root destroyed, the list handler has to make the root again when
		// a list arrives.
		Object.DestroyImmediate(sdGameLevel.instance.guildbanner_root);
		CMessage ntf = new CliProto.SC_ALL_BANNER_LIST_NTF();
		// The handler is called directly with an empty list and 0 as its first argument.
		sdGuildMsg.msg_SCID_ALL_BANNER_LIST_NTF(0, ref ntf);
		Assert.NotNull(sdGameLevel.instance.guildbanner_root);
	}

	/// <summary>
	/// The leader's clear button turns down every request to join at once, and the list empties.
	/// </summary>
	[Fact]
	public void LeaderClearsAllRequestsToJoin()
	{
		sdGuildManager guild = Singleton<sdGuildManager>.Instance;
		using (SocialPeer member = new SocialPeer(m_Town.m_Server, "Rook"))
		{
			sdGuildMsg.Send_CSID_GUILD_CREATE_REQ("Hawks", "Ours", 0);
			SocialTown.Until(() => Application.loadedLevelName == "$GuildScene" && guild.m_name == "Hawks");
			SocialTown.Pass(0.1f);
			CliProto.CS_GUILD_ENTER_REQ ask = new CliProto.CS_GUILD_ENTER_REQ();
			ask.m_Req.m_GuildDBId = guild.m_DBID;
			// The peer's request to join is awaited before the room opens, so the join list has
			// one row.
			member.Send(ask);
			member.Wait<CliProto.SC_GUILD_ENTER_ACK>(m => true);
			SocialTown.Click("@GameLevel/GuildUI/btn_room");
			string join = "NGUIRoot/UICamera/GuildRoomWnd(Clone)/JoinPanel";
			SocialTown.Until(() => SocialTown.Find("NGUIRoot/UICamera/GuildRoomWnd(Clone)/btn_apply") != null);
			SocialTown.Click("NGUIRoot/UICamera/GuildRoomWnd(Clone)/btn_apply");
			SocialTown.Until(() => SocialTown.Find(join + "/ScrollView/Grid/0/LB_name") != null);
			// The clear button turns down every request at once.
			SocialTown.Click(join + "/btn_clear");
			SocialTown.Until(() => SocialTown.Find(join + "/ScrollView/Grid/0") == null);
			// The guild manager's list of requests empties too.
			Assert.Empty(guild.m_memberApplyList);
			sdGuildMsg.Send_CSID_GUILD_LEAVE_REQ();
			SocialTown.Until(() => guild.m_DBID == 0);
		}
		BackToTown();
	}

	/// <summary>
	/// The guild room shows the guild's activity today against its top gift's need; a member's
	/// prayer raises it on the open room, and the member is told too.
	/// </summary>
	[Fact]
	public void GuildRoomShowsTheDaysActivityWhichRisesWithAMembersPrayer()
	{
		using (SocialPeer member = new SocialPeer(m_Town.m_Server, "Uma"))
		{
			MakeGuildWith(member, "Doves");
			SocialTown.Click("@GameLevel/GuildUI/btn_room");
			string progress = "NGUIRoot/UICamera/GuildRoomWnd(Clone)/Info/LB_progress";
			// The day's activity starts at 0 against the top gift's need of 150.
			SocialTown.Until(() => SocialTown.Find(progress) != null && SocialTown.Find(progress).GetComponent<UILabel>().text == "0/150");
			CliProto.CS_GUILD_PRAY_REQ pray = new CliProto.CS_GUILD_PRAY_REQ();
			// Prayer type 2 adds 50 activity, as the checks that follow show.
			pray.m_Req.m_Type = 2;
			member.Send(pray);
			SocialTown.Until(() => SocialTown.Find(progress).GetComponent<UILabel>().text == "50/150");
			// The bar's value is the same ratio, 50/150 ≈ 0.333, compared to three decimal places.
			Assert.Equal(50f / 150, SocialTown.Find("NGUIRoot/UICamera/GuildRoomWnd(Clone)/Info/ProgressBar").GetComponent<UIProgressBar>().value, 3);
			// The member is also told the new day activity; the fit skips earlier base infos that
			// still carry 0.
			Assert.Equal(50, member.Wait<CliProto.SC_GUILD_BASEINFO_ACK>(m => m.m_Ack.m_DayActivity == 50).m_Ack.m_DayActivity);

			SocialTown.Click("NGUIRoot/UICamera/TownTopUI(Clone)/Btn_back");
			LeaveGuildWith(member);
		}
		BackToTown();
	}

	/// <summary>
	/// The party's invite window lists the guild's members on line under its guild tab.
	/// </summary>
	[Fact]
	public void GuildMemberIsOfferedUnderThePartyInvitesGuildTab()
	{
		using (SocialPeer member = new SocialPeer(m_Town.m_Server, "Vale"))
		{
			MakeGuildWith(member, "Crows");
			BackToTown();
			sdTeamMsg.notifyCreateTeam(1011);
			string invite = "NGUIRoot/UICamera/SyncPartyLobbyWnd(Clone)/FriInviteWnd";
			SocialTown.Until(() => SocialTown.Find("NGUIRoot/UICamera/SyncPartyLobbyWnd(Clone)/btn_invite") != null);
			SocialTown.Click("NGUIRoot/UICamera/SyncPartyLobbyWnd(Clone)/btn_invite");
			SocialTown.Click(invite + "/tab_guild");
			// The member shows under the guild tab but not under the friend tab, because the two
			// never became friends.
			Assert.Contains(SocialTown.Find(invite + "/grid").GetComponentsInChildren<eyeSyncFriIcon>(), f => f.m_strName == "Vale");
			SocialTown.Click(invite + "/tab_friend");
			Assert.DoesNotContain(SocialTown.Find(invite + "/grid").GetComponentsInChildren<eyeSyncFriIcon>(), f => f.m_strName == "Vale");
			SocialTown.Click(invite + "/btn_close");
			SocialTown.Click("NGUIRoot/UICamera/SyncPartyLobbyWnd(Clone)/btn_cancel");
			SocialTown.Click("NGUIRoot/UICamera/msgBoxPrefab(Clone)/bg/msg_ok");
			SocialTown.Until(() => UIMgr.Get_LastUI_type() == eUI.PARTY_DUNGEON);
			// This time the member is kicked instead of leaving on its own.
			sdGuildMsg.Send_CS_GUILD_KICKOUT_REQ(member.m_Role.m_DBRoleId);
			SocialTown.Until(() => Singleton<sdGuildManager>.Instance.m_memberList.Count == 1);
			sdGuildMsg.Send_CSID_GUILD_LEAVE_REQ();
			SocialTown.Until(() => Singleton<sdGuildManager>.Instance.m_DBID == 0);
		}
		UIMgr.Hide_all();
	}

	/// <summary>
	/// A summoned guild boss's window refuses a role below the boss row's level and one whose tries
	/// are spent; at the level a try enters the boss's stage, whose fight ends when another member
	/// fells the boss, and the fight's damage counts to the boss, which both members are told.
	/// </summary>
	[Fact]
	public void GuildBossFightEndsWhenAnotherMemberFellsTheBossAndCountsItsTry()
	{
		sdGuildManager guild = Singleton<sdGuildManager>.Instance;
		using (SocialPeer member = new SocialPeer(m_Town.m_Server, "Vic"))
		{
			MakeGuildWith(member, "Ravens");
			// The server's role record for this role; its level is raised directly for the boss's
			// level check and set back at the end.
			HeaderProto.SRoleInfo me = m_Town.Online(m_Town.m_Name).Role;
			lock (m_Town.m_Server.m_Social.m_Lock)
			{
				// Activity exactly covers the summon cost of 100, and the member's level is raised
				// to 10 so it may fight.
				m_Town.m_Server.m_Social.GuildOf(MyID).m_Activity = 100;
				m_Town.Online("Vic").Role.m_Level = 10;
			}
			sdGuildMsg.Send_CSID_GUILD_DETAIL_REQ();
			SocialTown.Until(() => guild.m_activity == 100);
			BackToTown();
			SocialTown.Click("NGUIRoot/UICamera/$TownUi/MainCity/topbtns/Btn_awardcenter");
			SocialTown.Pass(0.1f);
			SocialTown.Click("NGUIRoot/UICamera/AwardCenterWnd(Clone)/PanelFrame/btn_Event");
			string task = "NGUIRoot/UICamera/ActivityOnline(Clone)/Sprite_right_task/Scroll View/item2/btn_get";
			SocialTown.Until(() => SocialTown.Find(task) != null);
			SocialTown.Click(task);
			string card = "NGUIRoot/UICamera/GuildBossListWnd(Clone)/myBossList/GuildBossCard1/btnEnter";
			SocialTown.Until(() => SocialTown.Find(card + "/lb_desc") != null && SocialTown.Find(card + "/lb_desc").GetComponent<UILabel>().text == "Summon");
			SocialTown.Click(card);
			Assert.True(UICamera.Click(Singleton<sdUICharacter>.Instance.GetMsgBox().m_btnOk));
			SocialTown.Until(() => SocialTown.Find(card + "/lb_desc").GetComponent<UILabel>().text == "Challenge");
			SocialTown.Click(card);
			string boss = "NGUIRoot/UICamera/GuildBossWnd(Clone)/";
			SocialTown.Until(() => SocialTown.Find(boss + "btnBegin") != null);
			SocialTown.Click(boss + "btnBegin");
			// At level 1 the boss window refuses this role.
			Line("Your level is too low to challenge this boss.");

			// The level is raised on the server record and in the game's own properties, which are
			// then refreshed, so both sides agree on level 10.
			me.m_Level = 10;
			Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Level = 10;
			Singleton<sdGlobalDatabase>.Instance.mainChar.RefreshProp();
			// The boss's uid is read here for the member's requests.
			int uid = Singleton<sdGuildBossMgr>.Instance.GetGuildBossByTID(1).m_UID;
			SocialTown.Click(boss + "btnBegin");
			SocialTown.Until(() => sdGameLevel.instance.levelType == sdGameLevel.LevelType.GuildBoss && SocialTown.Find("NGUIRoot/UICamera/FightUi") != null);
			CliProto.CS_GUILD_BOSS_ENTER_REQ enter = new CliProto.CS_GUILD_BOSS_ENTER_REQ();
			enter.m_Req.m_UID = uid;
			member.Send(enter);
			Assert.Equal(0, member.Wait<CliProto.SC_GUILD_BOSS_ENTER_ACK>(m => true).m_Ack.m_Result);
			CliProto.CS_GUILD_BOSS_RESULT_REQ felled = new CliProto.CS_GUILD_BOSS_RESULT_REQ();
			felled.m_Req.m_UID = uid;
			// A damage of 100000 equals the boss's total shown as 0/100000 in the summon test, so
			// the member's result fells it.
			felled.m_Req.m_Damage = 100000;
			member.Send(felled);
			// This role, still fighting, gets the defeat notice, then the result window.
			SocialTown.Until(() => SocialTown.Find("NGUIRoot/UICamera/AwardMsgDlg(Clone)/lbText") != null && SocialTown.Find("NGUIRoot/UICamera/AwardMsgDlg(Clone)/lbText").GetComponent<UILabel>().text.StartsWith("The guild boss has been defeated!"));
			SocialTown.Until(() => SocialTown.Find("NGUIRoot/UICamera/JiesuanWnd(Clone)/Btn3") != null);
			// After the fight the battle type is back to 0.
			Assert.Equal(0, Singleton<sdUICharacter>.Instance.GetBattleType());
			// The member's notice with state 4 counts one try for the first participant.
			Assert.Equal(1, member.Wait<CliProto.SC_GUILD_BOSS_NTF>(m => m.m_Ntf.m_State == 4).m_Ntf.m_Participants[0].m_AttackCount);
			SocialTown.Click("NGUIRoot/UICamera/JiesuanWnd(Clone)/Btn3");
			SocialTown.Until(() => Application.loadedLevelName == "$worldmap_3" && SocialTown.Find("NGUIRoot/UICamera/$TownUi/MainCity/head") != null);

			lock (m_Town.m_Server.m_Social.m_Lock)
			{
				// The boss goes back to summoned with the first participant's tries set to 3, so
				// the window's next refusal is about tries rather than state.
				m_Town.m_Server.m_Social.GuildOf(MyID).m_Bosses[0].m_State = 1;
				m_Town.m_Server.m_Social.GuildOf(MyID).m_Bosses[0].m_Participants[0].m_AttackCount = 3;
			}
			sdGuildMsg.Send_CSID_GUILD_DETAIL_REQ();
			SocialTown.Until(() => Singleton<sdGuildBossMgr>.Instance.GetGuildBossByTID(1).m_State == 1);
			// Opens the boss window for template 1 directly, without the event task.
			Singleton<sdGuildBossControl>.Instance.ActiveGuildBossWnd(null, 1);
			SocialTown.Click(boss + "btnBegin");
			Line("You have no challenges left against this boss.");
			SocialTown.Click(boss + "guildbossWndClose");
			// Sets the level back on the server record and in the game's properties.
			me.m_Level = 1;
			Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Level = 1;
			Singleton<sdGlobalDatabase>.Instance.mainChar.RefreshProp();
			LeaveGuildWith(member);
		}
		BackToTown();
	}

	/// <summary>
	/// A summoned guild boss leaves when its row's seconds have passed: a member's fight against it
	/// stops with the time-up notice and then its result, and its window refuses another try.
	/// </summary>
	[Fact]
	public void GuildBossWhoseTimePassesStopsTheFight()
	{
		sdGuildManager guild = Singleton<sdGuildManager>.Instance;
		// The boss level table's row is changed in place. Its lifetime is kept so it can be
		// restored once this boss has been summoned with a 3 s life.
		Dictionary<string, string> row = GameSession.Table("guildbosslevel")[1];
		string seconds = row["iExistSeconds"];
		HeaderProto.SRoleInfo me = m_Town.Online(m_Town.m_Name).Role;
		sdGuildMsg.Send_CSID_GUILD_CREATE_REQ("Owls", "Hoot", 0);
		SocialTown.Until(() => Application.loadedLevelName == "$GuildScene" && guild.m_name == "Owls");
		BackToTown();
		lock (m_Town.m_Server.m_Social.m_Lock)
		{
			m_Town.m_Server.m_Social.GuildOf(MyID).m_Activity = 100;
			m_Town.m_Server.m_Social.FindOnline(MyID).Items().m_Money += GameSocial.GuildGoldPrice;
			// Level 10 passes the boss's level check.
			me.m_Level = 10;
			row["iExistSeconds"] = "3";
		}
		sdGuildBossMsg.Send_CS_GUILD_BOSS_OPEN_REQ(1, 3001);
		SocialTown.Until(() => Singleton<sdGuildBossMgr>.Instance.GetGuildBossByTID(1).m_State == 1);
		// Restored right after the summon; the summoned boss keeps its 3 s.
		row["iExistSeconds"] = seconds;
		sdGuildBossMsg.Send_CS_GUILD_BOSS_ENTER_REQ(Singleton<sdGuildBossMgr>.Instance.GetGuildBossByTID(1).m_UID);
		SocialTown.Until(() => sdGameLevel.instance.levelType == sdGameLevel.LevelType.GuildBoss && SocialTown.Find("NGUIRoot/UICamera/FightUi") != null);
		// Real seconds for the boss's three-second life to run out.
		Thread.Sleep(3000);
		// The fight stops with the time-up notice before its result window.
		SocialTown.Until(() => SocialTown.Find("NGUIRoot/UICamera/AwardMsgDlg(Clone)/lbText") != null && SocialTown.Find("NGUIRoot/UICamera/AwardMsgDlg(Clone)/lbText").GetComponent<UILabel>().text.StartsWith("The guild boss's time is up."));
		SocialTown.Until(() => SocialTown.Find("NGUIRoot/UICamera/JiesuanWnd(Clone)/Btn3") != null);
		SocialTown.Click("NGUIRoot/UICamera/JiesuanWnd(Clone)/Btn3");
		SocialTown.Until(() => Application.loadedLevelName == "$worldmap_3" && SocialTown.Find("NGUIRoot/UICamera/$TownUi/MainCity/head") != null);
		Singleton<sdGuildBossControl>.Instance.ActiveGuildBossWnd(null, 1);
		SocialTown.Until(() => SocialTown.Find("NGUIRoot/UICamera/GuildBossWnd(Clone)/btnBegin") != null);
		SocialTown.Click("NGUIRoot/UICamera/GuildBossWnd(Clone)/btnBegin");
		// Once its time is over, the boss can no longer be challenged.
		Line("This boss can't be challenged now.");
		SocialTown.Click("NGUIRoot/UICamera/GuildBossWnd(Clone)/guildbossWndClose");
		me.m_Level = 1;
		sdGuildMsg.Send_CSID_GUILD_LEAVE_REQ();
		SocialTown.Until(() => guild.m_DBID == 0);
		BackToTown();
	}

	/// <summary>
	/// The guild boss window's rank page lists the boss's fighters by the damage each dealt, best
	/// first, with their names in the guild.
	/// </summary>
	[Fact]
	public void GuildBossRankPageListsItsFightersByTheirDamageBestFirst()
	{
		using (SocialPeer member = new SocialPeer(m_Town.m_Server, "Wes"))
		{
			// Money is added before the guild is made.
			m_Town.Online(m_Town.m_Name).Items().m_Money += GameSocial.GuildGoldPrice;
			MakeGuildWith(member, "Kites");
			HeaderProto.SGuildBossParticipant mine = new HeaderProto.SGuildBossParticipant();
			mine.m_RoleDBID = MyID;
			mine.m_Damage = 100;
			lock (m_Town.m_Server.m_Social.m_Lock)
			{
				HeaderProto.SGuildBoss boss = m_Town.m_Server.m_Social.GuildOf(MyID).m_Bosses[0];
				boss.m_State = 1;
				// Adds this role as a participant with 100 damage and counts it in m_Count.
				boss.m_Participants[boss.m_Count++] = mine;
				m_Town.Online("Wes").Role.m_Level = 10;
			}
			Singleton<sdGuildBossControl>.Instance.ActiveGuildBossWnd(null, 1);
			string wnd = "NGUIRoot/UICamera/GuildBossWnd(Clone)/";
			SocialTown.Until(() => SocialTown.Find(wnd + "TabRank") != null);
			SocialTown.Click(wnd + "TabRank");
			CliProto.CS_GUILD_BOSS_ENTER_REQ enter = new CliProto.CS_GUILD_BOSS_ENTER_REQ();
			// The member enters the boss by uid 1.
			enter.m_Req.m_UID = 1;
			member.Send(enter);
			member.Wait<CliProto.SC_GUILD_BOSS_ENTER_ACK>(m => true);
			CliProto.CS_GUILD_BOSS_RESULT_REQ result = new CliProto.CS_GUILD_BOSS_RESULT_REQ();
			result.m_Req.m_UID = 1;
			result.m_Req.m_Damage = 300;
			member.Send(result);
			string rank = wnd + "RankPanel/Grid/rank";
			// The member's 300 damage ranks first and this role's 100 second, each with its name
			// in the guild.
			SocialTown.Until(() => SocialTown.Find(rank + "1/lbDamage") != null && SocialTown.Find(rank + "1/lbDamage").GetComponent<UILabel>().text == "300");
			Assert.Equal("Wes", SocialTown.Find(rank + "1/lbName").GetComponent<UILabel>().text);
			Assert.Equal(m_Town.m_Name, SocialTown.Find(rank + "2/lbName").GetComponent<UILabel>().text);
			Assert.Equal("100", SocialTown.Find(rank + "2/lbDamage").GetComponent<UILabel>().text);
			SocialTown.Click(wnd + "guildbossWndClose");
			LeaveGuildWith(member);
		}
		BackToTown();
	}

	/// <summary>
	/// A guild boss fight entered from the town leaves no guild window of the town over it, and the
	/// next one, entered from the town again in the fight mode the first chose, ends with its result.
	/// </summary>
	[Fact]
	public void GuildBossFightsEnteredFromTheTownLeaveNoTownWindowAndEachEnds()
	{
		sdGuildManager guild = Singleton<sdGuildManager>.Instance;
		HeaderProto.SRoleInfo me = m_Town.Online(m_Town.m_Name).Role;
		sdGuildMsg.Send_CSID_GUILD_CREATE_REQ("Owls", "Ours", 0);
		SocialTown.Until(() => Application.loadedLevelName == "$GuildScene" && guild.m_name == "Owls");
		lock (m_Town.m_Server.m_Social.m_Lock)
		{
			m_Town.m_Server.m_Social.GuildOf(MyID).m_Activity = 100;
			m_Town.Online(m_Town.m_Name).Items().m_Money += GameSocial.GuildGoldPrice;
			me.m_Level = 10;
		}
		// The boss is summoned by request while in the guild scene, then the game goes back to the
		// town.
		sdGuildBossMsg.Send_CS_GUILD_BOSS_OPEN_REQ(1, 0);
		SocialTown.Until(() => Singleton<sdGuildBossMgr>.Instance.GetGuildBossByTID(1) != null && Singleton<sdGuildBossMgr>.Instance.GetGuildBossByTID(1).m_State == 1);
		BackToTown();
		// The game's own level is raised too, so its boss window lets this role in.
		Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Level = 10;
		Singleton<sdGlobalDatabase>.Instance.mainChar.RefreshProp();
		string task = "NGUIRoot/UICamera/ActivityOnline(Clone)/Sprite_right_task/Scroll View/item2/btn_get";
		string card = "NGUIRoot/UICamera/GuildBossListWnd(Clone)/myBossList/GuildBossCard1/btnEnter";
		// Two fights from the town. Only the first turns on auto fight, and the second runs in the
		// mode the first left set.
		for (int fight = 0; fight < 2; fight++)
		{
			SocialTown.Click("NGUIRoot/UICamera/$TownUi/MainCity/topbtns/Btn_awardcenter");
			SocialTown.Pass(0.1f);
			SocialTown.Click("NGUIRoot/UICamera/AwardCenterWnd(Clone)/PanelFrame/btn_Event");
			SocialTown.Until(() => SocialTown.Find(task) != null);
			SocialTown.Click(task);
			SocialTown.Until(() => SocialTown.Find(card) != null);
			SocialTown.Click(card);
			SocialTown.Until(() => SocialTown.Find("NGUIRoot/UICamera/GuildBossWnd(Clone)/btnBegin") != null);
			SocialTown.Click("NGUIRoot/UICamera/GuildBossWnd(Clone)/btnBegin");
			SocialTown.Until(() => sdGameLevel.instance.levelType == sdGameLevel.LevelType.GuildBoss && SocialTown.Find("NGUIRoot/UICamera/FightUi") != null);
			// None of the boss list, boss or guild windows is left open over the fight.
			Assert.Null(SocialTown.Find("NGUIRoot/UICamera/GuildBossListWnd(Clone)"));
			Assert.Null(SocialTown.Find("NGUIRoot/UICamera/GuildBossWnd(Clone)"));
			Assert.Null(SocialTown.Find("NGUIRoot/UICamera/GuildMainWnd(Clone)"));
			if (fight == 0)
			{
				SocialTown.Click("NGUIRoot/UICamera/FightUi/Btn_auto");
			}
			SocialTown.Until(() => SocialTown.Find("NGUIRoot/UICamera/JiesuanWnd(Clone)/Btn3") != null);
			SocialTown.Click("NGUIRoot/UICamera/JiesuanWnd(Clone)/Btn3");
			SocialTown.Until(() => Application.loadedLevelName == "$worldmap_3" && SocialTown.Find("NGUIRoot/UICamera/$TownUi/MainCity/head") != null);
		}
		// Each fight counted one try for the first participant.
		Assert.Equal(2, Singleton<sdGuildBossMgr>.Instance.GetGuildBossByTID(1).m_Participants[0].m_AttackCount);
		// Resets the fight mode that the first fight set, along with the level, for later tests.
		Singleton<sdUICharacter>.Instance.fightmode = 0;
		me.m_Level = 1;
		Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Level = 1;
		Singleton<sdGlobalDatabase>.Instance.mainChar.RefreshProp();
		sdGuildMsg.Send_CSID_GUILD_LEAVE_REQ();
		SocialTown.Until(() => guild.m_DBID == 0);
	}
}
