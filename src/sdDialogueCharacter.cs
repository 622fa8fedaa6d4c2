/*
 * Registers the scene object as a dialogue character in sdUICharacter. It then hides the object
 * when the current level has a movie entry and either the player's saved movie progress has
 * reached this level, or a movie entry names this object with npcShow equal to 1.
 */
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// 对话npc人物节点
/// </summary>
public class sdDialogueCharacter :MonoBehaviour
{
    // 对话摄像机距离
    public float cameraDis = 4.0f;
	
	// Use this for initialization
	void Awake()
    {
        stDialogueCharacter dn = new stDialogueCharacter();
        dn.pos = gameObject.transform.position;
        dn.rotate = gameObject.transform.rotation;
        dn.character = gameObject;
        dn.name = gameObject.name;
        dn.cameraDis = cameraDis;

        // Registration happens before any hiding, so a hidden character still appears in the list.
        Singleton<sdUICharacter>.Instance.DialogueCharacterList.Add(dn);


        var movieTable = sdConfDataMgr.Instance().m_Movie;

        // 有剧情才隐藏人物
        if (movieTable.ContainsKey(Singleton<sdUICharacter>.Instance.iCurrentLevelID))
        {
            var proPlayer = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];

            // 新手引导结束,出剧情隐藏npc
            var roleSetting = sdConfDataMgr.Instance().GetRoleSetting("MovieDialogue_" + proPlayer.mRoleName);
            if (roleSetting.Length != 0)
            {
                // The setting must parse as an integer; int.Parse throws otherwise.
                if (int.Parse(roleSetting) >= Singleton<sdUICharacter>.Instance.iCurrentLevelID)
                {
                    gameObject.SetActive(false);
                }
            }

            // 有此剧情人物

            var dialogStage = (stStageMovie)movieTable[Singleton<sdUICharacter>.Instance.iCurrentLevelID];

            for (var i = 0; i < dialogStage.movieList.Count; i++)
            {
                var mov = dialogStage.movieList[i];
                if (mov.npcModel == gameObject.name && mov.npcShow == 1)
                {
                    gameObject.SetActive(false);

                    break;
                }
            }
        }

    }
	
	
}
