/*
 * Plain record of one other player: database id, name, level as text, guild id, job and military
 * rank.
 */
using UnityEngine;
using AssemblyCSharp;
using LitJson;

using static HeaderProto;

public class charInfo
{
    public ulong DBID = 0;
    public string name = string.Empty;
    public string level = string.Empty;
    public ulong guildID = 0;
    public int job = 0;
    public int militaryLevel = 0;

    /// <summary>
    /// Restores every field to the value of its initializer.
    /// </summary>
    public void Reset()
    {
        DBID =  0;
        name = string.Empty;
        level = string.Empty;
        guildID = 0;
        job = 0;
        militaryLevel = 0; 
    }
}
