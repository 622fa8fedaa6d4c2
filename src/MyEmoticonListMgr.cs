/*
 * Builds a 4-wide grid of emoticon buttons from the emoticons config table by cloning a template,
 * and sends a picked emoticon as a chat message. Start picks the grid direction from the name of
 * an ancestor four levels up, downward by default and upward under "$Fight". Each clone's
 * sdEmoticon gets an ID and sprite prefix, or -1 to hide it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyEmoticonListMgr : MonoBehaviour
{

		//
		//	각 항목은 84,91의 크기 이미지라고 가정함
		//	이모티콘은 12개
		//	가로는 4개
		//	세로는 3개
		//    
		const int emoticonlistcount = 12;
		const int emoticonlistwidthcount = 4;
		const int emoticonlistwidthhalfcount = 2;
		const int emoticonlistheightcount = 3;
		const int emoticon_width = 84;
		const int emoticon_height = 91;
		const int emoticon_space = 10;

		const int emoticonbase_width = 386;
		const int emoticonbase_height = 313;

		public GameObject emoticonprefab = null;
		public GameObject backcover = null;

		static Dictionary<string, string> emoticon_data_string = new Dictionary<string, string> ();


		void Start ()
		{		




				// Assumes at least four ancestors exist; the fourth one's name decides the
				// direction.
				if (transform.parent.parent.parent.parent.name.CompareTo ("$Fight") == 0) {
					RefreshEmoticon (false);
				} else {
					RefreshEmoticon ();
				}



		}
	
		void Update ()
		{
	
		}


		public void onClickEmoticon (int _id)
		{	
	
				Debug.Log ("Emoticon ID : " + _id);
				sendEmoticon (_id);
		}


		void sendEmoticon (int _id)
		{
				CliProto.CS_CHAT chat = new CliProto.CS_CHAT ();
				chat.m_Chat.m_ChatType = 9;
				chat.m_Chat.m_WhoRoleDBID = Singleton<sdGlobalDatabase>.Instance.mainChar.DBID;
				// The emoticon ID is sent as its decimal text in UTF-8, e.g. 7 becomes "7".
				chat.m_Chat.m_Content = System.Text.Encoding.UTF8.GetBytes (_id.ToString ());
				SDNetGlobal.SendMessage (chat);
		
				hideEmoticonList ();
		}


		public void hideEmoticonList ()
		{
				// Hides the parent object, which closes the whole list.
				transform.parent.gameObject.SetActive (false);
		}

		public void RefreshEmoticon (bool bdirdown = true)
		{
				sdHashtable emoticonInfo = sdConfDataMgr.Instance ().GetTable ("dmdscreatureconfig.emoticons");

				if (emoticonInfo == null) {
						Debug.LogError ("emoticon table is null.");
						return;
				}

				// Slot count rounds up to a full row of 4: 8 entries give 8 slots, and 10 entries
				// give (2 + 1) * 4 = 12.
				int emoticon_row_cnt = emoticonInfo.Count / emoticonlistwidthcount;

				if (emoticonInfo.Count % emoticonlistwidthcount == 0) {
						emoticon_row_cnt = emoticonInfo.Count;
				} else {

						emoticon_row_cnt = (emoticon_row_cnt + 1) * emoticonlistwidthcount;
				}


				for (int i=0; i < emoticon_row_cnt; i++) {
			
						if (emoticonprefab == null) {
								return;
						}
			
						GameObject _emoticon = GameObject.Instantiate (emoticonprefab.gameObject) as GameObject;
						_emoticon.transform.parent = emoticonprefab.transform.parent;
						Vector3 _position = Vector3.zero;;

						if (bdirdown) {
								// Integer math puts row 0 at y = 156 - 45 - 10 = 101, and each row
								// moves by 91 + 10 = 101, so rows sit at 101, 0 and -101 going
								// down, or 101, 202 and 303 going up.
								_position.y = emoticonbase_height / 2 - emoticon_height / 2 - emoticon_space - (((i / emoticonlistwidthcount) * emoticon_height) + (emoticon_space * (i / emoticonlistwidthcount)));
						} else {	
								_position.y = emoticonbase_height / 2 - emoticon_height / 2 - emoticon_space + (((i / emoticonlistwidthcount) * emoticon_height) + (emoticon_space * (i / emoticonlistwidthcount)));
						}

						// Columns start at -193 + 42 + 10 = -141 and move by 94, giving x values
						// of -141, -47, 47 and 141.
						_position.x = -emoticonbase_width / 2 + emoticon_width / 2 + emoticon_space + (((i % emoticonlistwidthcount) * emoticon_width) + (emoticon_space * (i % emoticonlistwidthcount)));
				
						_emoticon.transform.localPosition = _position;
						_emoticon.transform.localScale = emoticonprefab.transform.localScale;
						_emoticon.name += i.ToString ();
						sdEmoticon _sdemoticon = _emoticon.GetComponent<sdEmoticon> ();

						// Padding slots past the table size get ID -1, which sdEmoticon hides.
						if (i >= emoticonInfo.Count) {
								_sdemoticon.setEmoticon (-1, string.Empty);
						} else if (emoticonInfo.ContainsKey (i + 1)) {
				
								// Reads the entry by position i but only when key i + 1 exists;
								// value 0 is taken as the ID and value 1 as the sprite prefix.
								sdHashtable emoticonData = emoticonInfo.ValueByIndex (i) as sdHashtable;
								if (emoticonData == null) {
										// A null entry skips SetActive, so this clone is not
										// activated here.
										continue;
								} else {
										int _id = (int)emoticonData.ValueByIndex (0);
										string prefabname = (string)emoticonData.ValueByIndex (1);
										_sdemoticon.setEmoticon (_id, prefabname);
								}
						}
						
						_emoticon.SetActive (true);						
				}
		}

}
