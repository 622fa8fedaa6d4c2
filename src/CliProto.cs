/*
 * Builds a protocol table by handing integer message ids, each with one encoder delegate and one
 * decoder delegate, to the object returned by SGDP.GetInstance(). AddEncode_Decode takes no input
 * and keeps no state of its own. It makes one AddEncode_Decode call per id, building two fresh
 * delegates per call from static Encode and Decode methods whose names end in the same suffix. Ids
 * are grouped into numeric bands by the message names they carry: 2–106, 1001–1003, 1100–1251, and
 * 2000 through 5002. No id is used twice, so the order of the calls settles no conflict within the
 * method, even where ids are listed out of numeric order.
 */
using UnityEngine;

public partial class CliProto
{
    /// <summary>
    /// Being static and parameterless, this can run before any CliProto object exists. Each
    /// delegate wraps a static method, which the compiler requires here because the method groups
    /// are named without an instance inside a static method, so no delegate carries a target
    /// object. Nothing records that registration has already run. A second call repeats every
    /// AddEncode_Decode call with the same ids and newly built delegates, and what that does is
    /// decided by the registry, not here.
    /// </summary>
    public static void AddEncode_Decode()
    {
        // The table starts at id 2; ids 0 and 1 are never passed in this method. Every call has
        // the same shape: the id, then an EncoderFunc, then a DecoderFunc, both built with
        // delegate syntax around methods sharing the suffix after Encode or Decode, here GC_LOGIN.
        // The registry receives nothing else that links the pair to a message, so the number is
        // the only key; changing it moves both delegates to another id together.
        SGDP.GetInstance().AddEncode_Decode(2, new EncoderFunc(EncodeGC_LOGIN), new DecoderFunc(DecodeGC_LOGIN));
        // In this low band, CG_ and GC_ names with the same suffix often sit on neighbouring ids,
        // as with LOGOUT at 3 and 4 here and DELROLE at 8 and 9 below. The suffix, not the id, is
        // what ties such names together.
        SGDP.GetInstance().AddEncode_Decode(3, new EncoderFunc(EncodeCG_LOGOUT), new DecoderFunc(DecodeCG_LOGOUT));
        SGDP.GetInstance().AddEncode_Decode(4, new EncoderFunc(EncodeGC_LOGOUT), new DecoderFunc(DecodeGC_LOGOUT));
        // ROLELIST has only a GC_ entry at 5; no CG_ROLELIST is registered anywhere in the table.
        SGDP.GetInstance().AddEncode_Decode(5, new EncoderFunc(EncodeGC_ROLELIST), new DecoderFunc(DecodeGC_ROLELIST));
        // CREATEROLE follows the adjacent pattern, with CG_ at 6 and GC_ at 7.
        SGDP.GetInstance().AddEncode_Decode(6, new EncoderFunc(EncodeCG_CREATEROLE), new DecoderFunc(DecodeCG_CREATEROLE));
        SGDP.GetInstance().AddEncode_Decode(7, new EncoderFunc(EncodeGC_CREATEROLE), new DecoderFunc(DecodeGC_CREATEROLE));
        SGDP.GetInstance().AddEncode_Decode(8, new EncoderFunc(EncodeCG_DELROLE), new DecoderFunc(DecodeCG_DELROLE));
        SGDP.GetInstance().AddEncode_Decode(9, new EncoderFunc(EncodeGC_DELROLE), new DecoderFunc(DecodeGC_DELROLE));
        // CG_LOGIN takes 10, eight ids above its GC_ counterpart at 2, so the login pair is not
        // adjacent the way LOGOUT, CREATEROLE and DELROLE are. Ids 11 and 12 are skipped before
        // the next entry.
        SGDP.GetInstance().AddEncode_Decode(10, new EncoderFunc(EncodeCG_LOGIN), new DecoderFunc(DecodeCG_LOGIN));
        // Two CG_ encoders exist for role selection: CG_SELECTROLE at 13 and CG_SELECTROLE_OLD at
        // 14. Each has its own id, so registering both leaves them side by side rather than one
        // replacing the other. The GC_ counterpart sits at 15, two above 13, with the _OLD entry
        // between them.
        SGDP.GetInstance().AddEncode_Decode(13, new EncoderFunc(EncodeCG_SELECTROLE), new DecoderFunc(DecodeCG_SELECTROLE));
        SGDP.GetInstance().AddEncode_Decode(14, new EncoderFunc(EncodeCG_SELECTROLE_OLD), new DecoderFunc(DecodeCG_SELECTROLE_OLD));
        SGDP.GetInstance().AddEncode_Decode(15, new EncoderFunc(EncodeGC_SELECTROLE), new DecoderFunc(DecodeGC_SELECTROLE));
        // After 15 the ids jump to 21, so 16 through 20 are never passed here; GC_QUEUE_INFO has
        // no CG_ partner in the table.
        SGDP.GetInstance().AddEncode_Decode(21, new EncoderFunc(EncodeGC_QUEUE_INFO), new DecoderFunc(DecodeGC_QUEUE_INFO));
        // The four names that begin with GPK_ use ids 26, 27, 28 and 35, with 29–34 skipped before
        // the last one.
        SGDP.GetInstance().AddEncode_Decode(26, new EncoderFunc(EncodeGC_GPK_CLT_DYN_CODE), new DecoderFunc(DecodeGC_GPK_CLT_DYN_CODE));
        // Id 28 is registered one line before 27. Because no id repeats, moving these two lines
        // into numeric order would register exactly the same entries, as long as each id keeps its
        // own delegate pair.
        SGDP.GetInstance().AddEncode_Decode(28, new EncoderFunc(EncodeCG_GPK_CLT_NEGLECT), new DecoderFunc(DecodeCG_GPK_CLT_NEGLECT));
        SGDP.GetInstance().AddEncode_Decode(27, new EncoderFunc(EncodeGC_GPK_CAL_ORIGIN), new DecoderFunc(DecodeGC_GPK_CAL_ORIGIN));
        // CG_GPK_CAL_RESULT at 35 is the last entry below 100, so ids 36–99 are never passed here.
        SGDP.GetInstance().AddEncode_Decode(35, new EncoderFunc(EncodeCG_GPK_CAL_RESULT), new DecoderFunc(DecodeCG_GPK_CAL_RESULT));
        // A contiguous run of seven ids, 100 through 106, mixing GC_ and CG_ names. Error
        // reporting appears twice in this run, as GC_ERROR at 100 and GC_ERRORSTRING at 101, each
        // with its own codec pair.
        SGDP.GetInstance().AddEncode_Decode(100, new EncoderFunc(EncodeGC_ERROR), new DecoderFunc(DecodeGC_ERROR));
        SGDP.GetInstance().AddEncode_Decode(101, new EncoderFunc(EncodeGC_ERRORSTRING), new DecoderFunc(DecodeGC_ERRORSTRING));
        // HEART_BEAT uses both prefixes on adjacent ids, CG_ at 102 and GC_ at 103, in the same
        // low-to-high order as LOGOUT at 3 and 4.
        SGDP.GetInstance().AddEncode_Decode(102, new EncoderFunc(EncodeCG_HEART_BEAT), new DecoderFunc(DecodeCG_HEART_BEAT));
        SGDP.GetInstance().AddEncode_Decode(103, new EncoderFunc(EncodeGC_HEART_BEAT), new DecoderFunc(DecodeGC_HEART_BEAT));
        SGDP.GetInstance().AddEncode_Decode(104, new EncoderFunc(EncodeGC_PUBLIC_STRING), new DecoderFunc(DecodeGC_PUBLIC_STRING));
        // The line-info exchange is named with _REQ at 105 and _ACK at 106, a suffix style the
        // band from 1001 upward uses heavily.
        SGDP.GetInstance().AddEncode_Decode(105, new EncoderFunc(EncodeCG_GET_LINE_INFO_REQ), new DecoderFunc(DecodeCG_GET_LINE_INFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(106, new EncoderFunc(EncodeGC_GET_LINE_INFO_ACK), new DecoderFunc(DecodeGC_GET_LINE_INFO_ACK));

        // The LGPKG_ band holds three ids, 1001–1003, and nothing else in the table uses that
        // prefix. LOGIN_OLD_REQ keeps its own id, 1001, beside LOGIN_REQ at 1002, so both forms
        // can be registered at once without colliding.
        SGDP.GetInstance().AddEncode_Decode(1001, new EncoderFunc(EncodeLGPKG_LOGIN_OLD_REQ), new DecoderFunc(DecodeLGPKG_LOGIN_OLD_REQ));
        SGDP.GetInstance().AddEncode_Decode(1002, new EncoderFunc(EncodeLGPKG_LOGIN_REQ), new DecoderFunc(DecodeLGPKG_LOGIN_REQ));
        // LOGIN_ACK at 1003 is one ack for two request names, with no separate _OLD ack
        // registered.
        SGDP.GetInstance().AddEncode_Decode(1003, new EncoderFunc(EncodeLGPKG_LOGIN_ACK), new DecoderFunc(DecodeLGPKG_LOGIN_ACK));

        // The GSPKG_ names start with two report ids, 1100 and 1110, ten apart with nothing
        // between them.
        SGDP.GetInstance().AddEncode_Decode(1100, new EncoderFunc(EncodeGSPKG_SERVERINFO_RPT), new DecoderFunc(DecodeGSPKG_SERVERINFO_RPT));
        SGDP.GetInstance().AddEncode_Decode(1110, new EncoderFunc(EncodeGSPKG_SERVER_GROUP_DESC_RPT), new DecoderFunc(DecodeGSPKG_SERVER_GROUP_DESC_RPT));

        // In the 1200 range the GSPKG_ requests and acks are paired on ids ending in 1 and 2:
        // ENTERGAME is 1211/1212 and LEAVEGAME is 1221/1222. Ids 1213–1220 and 1223–1230 are
        // skipped.
        SGDP.GetInstance().AddEncode_Decode(1211, new EncoderFunc(EncodeGSPKG_ENTERGAME_REQ), new DecoderFunc(DecodeGSPKG_ENTERGAME_REQ));
        SGDP.GetInstance().AddEncode_Decode(1212, new EncoderFunc(EncodeGSPKG_ENTERGAME_ACK), new DecoderFunc(DecodeGSPKG_ENTERGAME_ACK));
        SGDP.GetInstance().AddEncode_Decode(1221, new EncoderFunc(EncodeGSPKG_LEAVEGAME_REQ), new DecoderFunc(DecodeGSPKG_LEAVEGAME_REQ));
        SGDP.GetInstance().AddEncode_Decode(1222, new EncoderFunc(EncodeGSPKG_LEAVEGAME_ACK), new DecoderFunc(DecodeGSPKG_LEAVEGAME_ACK));
        // KICKOUT_NTF at 1231 and MSG_BROADCAST at 1232 occupy the slots that the pattern above
        // would give a request and ack, though neither name is a _REQ or _ACK.
        SGDP.GetInstance().AddEncode_Decode(1231, new EncoderFunc(EncodeGSPKG_KICKOUT_NTF), new DecoderFunc(DecodeGSPKG_KICKOUT_NTF));
        SGDP.GetInstance().AddEncode_Decode(1232, new EncoderFunc(EncodeGSPKG_MSG_BROADCAST), new DecoderFunc(DecodeGSPKG_MSG_BROADCAST));
        // LOAD_GSDATA_NTF sits at 1242, with 1233–1241 skipped; from 1246 the ids run without a
        // gap to 1251.
        SGDP.GetInstance().AddEncode_Decode(1242, new EncoderFunc(EncodeGSPKG_LOAD_GSDATA_NTF), new DecoderFunc(DecodeGSPKG_LOAD_GSDATA_NTF));
        SGDP.GetInstance().AddEncode_Decode(1246, new EncoderFunc(EncodeGSPKG_UPDATEGMLEVEL_NTF), new DecoderFunc(DecodeGSPKG_UPDATEGMLEVEL_NTF));
        // SWITCHSCENE_REQ is at 1247 and its _ACK at 1248, so here the request has the odd id.
        // Parity cannot be used to tell a request from an ack in this table.
        SGDP.GetInstance().AddEncode_Decode(1247, new EncoderFunc(EncodeGSPKG_SWITCHSCENE_REQ), new DecoderFunc(DecodeGSPKG_SWITCHSCENE_REQ));
        SGDP.GetInstance().AddEncode_Decode(1248, new EncoderFunc(EncodeGSPKG_SWITCHSCENE_ACK), new DecoderFunc(DecodeGSPKG_SWITCHSCENE_ACK));
        // Role renaming uses three ids for one name stem: _REQ at 1249, _ACK at 1250 and _NTF at
        // 1251. Each needs its own codec pair because each has its own id.
        SGDP.GetInstance().AddEncode_Decode(1249, new EncoderFunc(EncodeGSPKG_CHANGEROLENAME_REQ), new DecoderFunc(DecodeGSPKG_CHANGEROLENAME_REQ));
        SGDP.GetInstance().AddEncode_Decode(1250, new EncoderFunc(EncodeGSPKG_CHANGEROLENAME_ACK), new DecoderFunc(DecodeGSPKG_CHANGEROLENAME_ACK));
        SGDP.GetInstance().AddEncode_Decode(1251, new EncoderFunc(EncodeGSPKG_CHANGEROLENAME_NTF), new DecoderFunc(DecodeGSPKG_CHANGEROLENAME_NTF));

        // From 2000 on, names carry SC_ or CS_ prefixes instead of GC_, CG_, LGPKG_ or GSPKG_. The
        // only other prefix above this point is CSSC_, in the 2405–2419 run.
        SGDP.GetInstance().AddEncode_Decode(2000, new EncoderFunc(EncodeSC_SELF_LOADSCENE), new DecoderFunc(DecodeSC_SELF_LOADSCENE));
        // CS_ENTERSCENE at 2001 is placed between two SC_SELF_ ids, 2000 and 2002, so the SELF_
        // names in 2000–2005 are not contiguous.
        SGDP.GetInstance().AddEncode_Decode(2001, new EncoderFunc(EncodeCS_ENTERSCENE), new DecoderFunc(DecodeCS_ENTERSCENE));
        SGDP.GetInstance().AddEncode_Decode(2002, new EncoderFunc(EncodeSC_SELF_ENTERSCENE), new DecoderFunc(DecodeSC_SELF_ENTERSCENE));
        // SELF_DATA_END, SELF_APPEAR and SELF_BASE_PRO fill 2003–2005, ending the run that began
        // at 2000.
        SGDP.GetInstance().AddEncode_Decode(2003, new EncoderFunc(EncodeSC_SELF_DATA_END), new DecoderFunc(DecodeSC_SELF_DATA_END));
        SGDP.GetInstance().AddEncode_Decode(2004, new EncoderFunc(EncodeSC_SELF_APPEAR), new DecoderFunc(DecodeSC_SELF_APPEAR));
        SGDP.GetInstance().AddEncode_Decode(2005, new EncoderFunc(EncodeSC_SELF_BASE_PRO), new DecoderFunc(DecodeSC_SELF_BASE_PRO));

        // The level band starts with a request at 2006 and its ack at 2007; 2008 and 2009 are
        // skipped before LEVEL_RESULT_NTF at 2010.
        SGDP.GetInstance().AddEncode_Decode(2006, new EncoderFunc(EncodeCS_LEVEL_REQ), new DecoderFunc(DecodeCS_LEVEL_REQ));
        SGDP.GetInstance().AddEncode_Decode(2007, new EncoderFunc(EncodeSC_LEVEL_ACK), new DecoderFunc(DecodeSC_LEVEL_ACK));
        SGDP.GetInstance().AddEncode_Decode(2010, new EncoderFunc(EncodeCS_LEVEL_RESULT_NTF), new DecoderFunc(DecodeCS_LEVEL_RESULT_NTF));
        // Treasure-chest traffic uses three ids: a notification at 2011, then the open request and
        // ack at 2012 and 2013.
        SGDP.GetInstance().AddEncode_Decode(2011, new EncoderFunc(EncodeSC_TREASURE_CHEST_NTF), new DecoderFunc(DecodeSC_TREASURE_CHEST_NTF));
        // Here the _REQ has the even id (2012) and the _ACK the odd one (2013). Two lines below
        // the pattern flips, with GET_BATTLE_BOX_REQ at 2015 and its _ACK at 2016. That is a
        // worked case of why id parity says nothing about direction.
        SGDP.GetInstance().AddEncode_Decode(2012, new EncoderFunc(EncodeCS_OPEN_TREASURE_CHEST_REQ), new DecoderFunc(DecodeCS_OPEN_TREASURE_CHEST_REQ));
        SGDP.GetInstance().AddEncode_Decode(2013, new EncoderFunc(EncodeSC_OPEN_TREASURE_CHEST_ACK), new DecoderFunc(DecodeSC_OPEN_TREASURE_CHEST_ACK));
        // SC_LEVEL_INFO at 2014 sits between two request/ack pairs, which is what shifts the
        // parity of the pairs around it.
        SGDP.GetInstance().AddEncode_Decode(2014, new EncoderFunc(EncodeSC_LEVEL_INFO), new DecoderFunc(DecodeSC_LEVEL_INFO));
        SGDP.GetInstance().AddEncode_Decode(2015, new EncoderFunc(EncodeCS_GET_BATTLE_BOX_REQ), new DecoderFunc(DecodeCS_GET_BATTLE_BOX_REQ));
        SGDP.GetInstance().AddEncode_Decode(2016, new EncoderFunc(EncodeSC_GET_BATTLE_BOX_ACK), new DecoderFunc(DecodeSC_GET_BATTLE_BOX_ACK));
        // BATTLE_GOT_STAR_NTF at 2017 is a lone notification; RESET_LEVEL then resumes
        // odd-request, even-ack with 2018/2019, and the premium-card pair takes 2020/2021.
        SGDP.GetInstance().AddEncode_Decode(2017, new EncoderFunc(EncodeSC_BATTLE_GOT_STAR_NTF), new DecoderFunc(DecodeSC_BATTLE_GOT_STAR_NTF));
        SGDP.GetInstance().AddEncode_Decode(2018, new EncoderFunc(EncodeCS_RESET_LEVEL_REQ), new DecoderFunc(DecodeCS_RESET_LEVEL_REQ));
        SGDP.GetInstance().AddEncode_Decode(2019, new EncoderFunc(EncodeSC_RESET_LEVEL_ACK), new DecoderFunc(DecodeSC_RESET_LEVEL_ACK));
        SGDP.GetInstance().AddEncode_Decode(2020, new EncoderFunc(EncodeCS_LEVEL_PREMIUMCARD_OPEN_REQ), new DecoderFunc(DecodeCS_LEVEL_PREMIUMCARD_OPEN_REQ));
        SGDP.GetInstance().AddEncode_Decode(2021, new EncoderFunc(EncodeSC_LEVEL_PREMIUMCARD_OPEN_ACK), new DecoderFunc(DecodeSC_LEVEL_PREMIUMCARD_OPEN_ACK));

        // SELF_VOLATILE_PRO is the only id registered in 2022–2039.
        SGDP.GetInstance().AddEncode_Decode(2030, new EncoderFunc(EncodeSC_SELF_VOLATILE_PRO), new DecoderFunc(DecodeSC_SELF_VOLATILE_PRO));

        // The client-configuration ids run 2040 to 2043 with no gap: one SC_ notification followed
        // by three CS_ update names.
        SGDP.GetInstance().AddEncode_Decode(2040, new EncoderFunc(EncodeSC_CLIENT_CONFIG_NTF), new DecoderFunc(DecodeSC_CLIENT_CONFIG_NTF));
        SGDP.GetInstance().AddEncode_Decode(2041, new EncoderFunc(EncodeCS_CLIENT_CONFIG_UPDATE), new DecoderFunc(DecodeCS_CLIENT_CONFIG_UPDATE));
        SGDP.GetInstance().AddEncode_Decode(2042, new EncoderFunc(EncodeCS_PUSHTOKEN_UPDATE), new DecoderFunc(DecodeCS_PUSHTOKEN_UPDATE));
        SGDP.GetInstance().AddEncode_Decode(2043, new EncoderFunc(EncodeCS_PUSHOPTIONS_UPDATE), new DecoderFunc(DecodeCS_PUSHOPTIONS_UPDATE));

        // SC_ERROR_NTF at 2050 is registered independently of GC_ERROR at 100 and GC_ERRORSTRING
        // at 101. These are three separate ids with three separate codec pairs.
        SGDP.GetInstance().AddEncode_Decode(2050, new EncoderFunc(EncodeSC_ERROR_NTF), new DecoderFunc(DecodeSC_ERROR_NTF));

        // The two SYSLOCK notifications use adjacent ids, 2060 and 2061.
        SGDP.GetInstance().AddEncode_Decode(2060, new EncoderFunc(EncodeSC_SYSLOCKINFO_NTF), new DecoderFunc(DecodeSC_SYSLOCKINFO_NTF));
        SGDP.GetInstance().AddEncode_Decode(2061, new EncoderFunc(EncodeSC_SYSLOCKERROR_NTF), new DecoderFunc(DecodeSC_SYSLOCKERROR_NTF));

        // The item band opens with 2100–2102; 2103–2109 are skipped before the bag and equip names
        // begin at 2110.
        SGDP.GetInstance().AddEncode_Decode(2100, new EncoderFunc(EncodeSC_SELF_ITEM_NTF), new DecoderFunc(DecodeSC_SELF_ITEM_NTF));
        SGDP.GetInstance().AddEncode_Decode(2101, new EncoderFunc(EncodeCS_MOVE_ITEM_REQ), new DecoderFunc(DecodeCS_MOVE_ITEM_REQ));
        SGDP.GetInstance().AddEncode_Decode(2102, new EncoderFunc(EncodeSC_MOVE_ITEM_ACK), new DecoderFunc(DecodeSC_MOVE_ITEM_ACK));
        // Ids 2110–2117 form eight consecutive notification and request names for bag and equip.
        // The four SINGLE_ variants put LEAVE on the lower id and ENTER on the higher one, for
        // both bag (2114/2115) and equip (2116/2117).
        SGDP.GetInstance().AddEncode_Decode(2110, new EncoderFunc(EncodeSC_ROLE_BAG_NTF), new DecoderFunc(DecodeSC_ROLE_BAG_NTF));
        SGDP.GetInstance().AddEncode_Decode(2111, new EncoderFunc(EncodeSC_ROLE_EQUIP_NTF), new DecoderFunc(DecodeSC_ROLE_EQUIP_NTF));
        SGDP.GetInstance().AddEncode_Decode(2112, new EncoderFunc(EncodeCS_ROLE_EQUIP_REQ), new DecoderFunc(DecodeCS_ROLE_EQUIP_REQ));
        // CS_ROLE_EVENT_REQ sits at 2113, but the name that matches it, SC_ROLE_EVENT_ACK, is
        // registered much later at 2170. The two ends of that exchange are 57 ids apart, so
        // searching by nearby numbers will not find the pair.
        SGDP.GetInstance().AddEncode_Decode(2113, new EncoderFunc(EncodeCS_ROLE_EVENT_REQ), new DecoderFunc(DecodeCS_ROLE_EVENT_REQ));
        SGDP.GetInstance().AddEncode_Decode(2114, new EncoderFunc(EncodeSC_ROLE_BAG_SINGLE_LEAVE_NTF), new DecoderFunc(DecodeSC_ROLE_BAG_SINGLE_LEAVE_NTF));
        SGDP.GetInstance().AddEncode_Decode(2115, new EncoderFunc(EncodeSC_ROLE_BAG_SINGLE_ENTER_NTF), new DecoderFunc(DecodeSC_ROLE_BAG_SINGLE_ENTER_NTF));
        SGDP.GetInstance().AddEncode_Decode(2116, new EncoderFunc(EncodeSC_ROLE_EQUIP_SINGLE_LEAVE_NTF), new DecoderFunc(DecodeSC_ROLE_EQUIP_SINGLE_LEAVE_NTF));
        SGDP.GetInstance().AddEncode_Decode(2117, new EncoderFunc(EncodeSC_ROLE_EQUIP_SINGLE_ENTER_NTF), new DecoderFunc(DecodeSC_ROLE_EQUIP_SINGLE_ENTER_NTF));

        // ITEMUP has three ids in a row under one stem: an _RPT at 2118, an _NTF at 2119 and an
        // _ACK at 2120.
        SGDP.GetInstance().AddEncode_Decode(2118, new EncoderFunc(EncodeCS_ROLE_ITEMUP_RPT), new DecoderFunc(DecodeCS_ROLE_ITEMUP_RPT));
        SGDP.GetInstance().AddEncode_Decode(2119, new EncoderFunc(EncodeSC_ROLE_ITEMUP_NTF), new DecoderFunc(DecodeSC_ROLE_ITEMUP_NTF));
        SGDP.GetInstance().AddEncode_Decode(2120, new EncoderFunc(EncodeSC_ROLE_ITEMUP_ACK), new DecoderFunc(DecodeSC_ROLE_ITEMUP_ACK));
        SGDP.GetInstance().AddEncode_Decode(2121, new EncoderFunc(EncodeSC_ROLE_SUIT_NTF), new DecoderFunc(DecodeSC_ROLE_SUIT_NTF));
        // From 2122 to 2131 the HOLE_ names form five request/ack pairs (ON, OFF, REFRESH, MERGE,
        // MERGE2), each request on an even id and its ack on the next odd one. For example,
        // HOLE_OFF_REQ is 2124 and HOLE_OFF_ACK is 2125.
        SGDP.GetInstance().AddEncode_Decode(2122, new EncoderFunc(EncodeCS_ROLE_HOLE_ON_REQ), new DecoderFunc(DecodeCS_ROLE_HOLE_ON_REQ));
        SGDP.GetInstance().AddEncode_Decode(2123, new EncoderFunc(EncodeSC_ROLE_HOLE_ON_ACK), new DecoderFunc(DecodeSC_ROLE_HOLE_ON_ACK));
        SGDP.GetInstance().AddEncode_Decode(2124, new EncoderFunc(EncodeCS_ROLE_HOLE_OFF_REQ), new DecoderFunc(DecodeCS_ROLE_HOLE_OFF_REQ));
        SGDP.GetInstance().AddEncode_Decode(2125, new EncoderFunc(EncodeSC_ROLE_HOLE_OFF_ACK), new DecoderFunc(DecodeSC_ROLE_HOLE_OFF_ACK));
        SGDP.GetInstance().AddEncode_Decode(2126, new EncoderFunc(EncodeCS_ROLE_HOLE_REFRESH_REQ), new DecoderFunc(DecodeCS_ROLE_HOLE_REFRESH_REQ));
        SGDP.GetInstance().AddEncode_Decode(2127, new EncoderFunc(EncodeSC_ROLE_HOLE_REFRESH_ACK), new DecoderFunc(DecodeSC_ROLE_HOLE_REFRESH_ACK));
        SGDP.GetInstance().AddEncode_Decode(2128, new EncoderFunc(EncodeCS_ROLE_HOLE_MERGE_REQ), new DecoderFunc(DecodeCS_ROLE_HOLE_MERGE_REQ));
        SGDP.GetInstance().AddEncode_Decode(2129, new EncoderFunc(EncodeSC_ROLE_HOLE_MERGE_ACK), new DecoderFunc(DecodeSC_ROLE_HOLE_MERGE_ACK));
        // MERGE2 is a separate stem from MERGE and gets its own pair, 2130/2131, instead of
        // sharing 2128/2129.
        SGDP.GetInstance().AddEncode_Decode(2130, new EncoderFunc(EncodeCS_ROLE_HOLE_MERGE2_REQ), new DecoderFunc(DecodeCS_ROLE_HOLE_MERGE2_REQ));
        SGDP.GetInstance().AddEncode_Decode(2131, new EncoderFunc(EncodeSC_ROLE_HOLE_MERGE2_ACK), new DecoderFunc(DecodeSC_ROLE_HOLE_MERGE2_ACK));

        // LOCK_RPT at 2140 is alone in 2132–2140.
        SGDP.GetInstance().AddEncode_Decode(2140, new EncoderFunc(EncodeCS_LOCK_RPT), new DecoderFunc(DecodeCS_LOCK_RPT));

        // ROLE_USEITEM_REQ takes 2141, and 2142 is skipped. No ROLE_USEITEM_ACK is registered; the
        // names that continue this stem are the START and END acks at 2160 and 2161.
        SGDP.GetInstance().AddEncode_Decode(2141, new EncoderFunc(EncodeCS_ROLE_USEITEM_REQ), new DecoderFunc(DecodeCS_ROLE_USEITEM_REQ));
        // PET_USEITEM keeps the usual adjacent layout, with its _REQ at 2143 and _ACK at 2144.
        SGDP.GetInstance().AddEncode_Decode(2143, new EncoderFunc(EncodeCS_PET_USEITEM_REQ), new DecoderFunc(DecodeCS_PET_USEITEM_REQ));
        SGDP.GetInstance().AddEncode_Decode(2144, new EncoderFunc(EncodeSC_PET_USEITEM_ACK), new DecoderFunc(DecodeSC_PET_USEITEM_ACK));
        // Ids 2145–2148 are four consecutive SC_ notifications, each on its own id and not paired
        // with any request.
        SGDP.GetInstance().AddEncode_Decode(2145, new EncoderFunc(EncodeSC_ROLE_LIMIT_NTF), new DecoderFunc(DecodeSC_ROLE_LIMIT_NTF));
        SGDP.GetInstance().AddEncode_Decode(2146, new EncoderFunc(EncodeSC_ROLE_BOOST_INFO_NTF), new DecoderFunc(DecodeSC_ROLE_BOOST_INFO_NTF));
        SGDP.GetInstance().AddEncode_Decode(2147, new EncoderFunc(EncodeSC_ROLE_DAY_PLAYTIME_NTF), new DecoderFunc(DecodeSC_ROLE_DAY_PLAYTIME_NTF));
        SGDP.GetInstance().AddEncode_Decode(2148, new EncoderFunc(EncodeSC_ROLE_FRIEND_RECOMMEND_TIME_NTF), new DecoderFunc(DecodeSC_ROLE_FRIEND_RECOMMEND_TIME_NTF));
        // GATHER_ITEM_MERGE_REQ is at 2150 and its _ACK at 2152, so the pair straddles the skipped
        // id 2151.
        SGDP.GetInstance().AddEncode_Decode(2150, new EncoderFunc(EncodeCS_GATHER_ITEM_MERGE_REQ), new DecoderFunc(DecodeCS_GATHER_ITEM_MERGE_REQ));
        SGDP.GetInstance().AddEncode_Decode(2152, new EncoderFunc(EncodeSC_GATHER_ITEM_MERGE_ACK), new DecoderFunc(DecodeSC_GATHER_ITEM_MERGE_ACK));
        // The gather notifications 2153–2155 repeat the bag pattern: an info notice, then
        // SINGLE_ENTER below SINGLE_LEAVE. Note the order is reversed from the bag and equip ids
        // at 2114–2117, where LEAVE came first.
        SGDP.GetInstance().AddEncode_Decode(2153, new EncoderFunc(EncodeSC_GATHER_INFO_NTF), new DecoderFunc(DecodeSC_GATHER_INFO_NTF));
        SGDP.GetInstance().AddEncode_Decode(2154, new EncoderFunc(EncodeSC_GATHER_SINGLE_ENTER_NTF), new DecoderFunc(DecodeSC_GATHER_SINGLE_ENTER_NTF));
        SGDP.GetInstance().AddEncode_Decode(2155, new EncoderFunc(EncodeSC_GATHER_SINGLE_LEAVE_NTF), new DecoderFunc(DecodeSC_GATHER_SINGLE_LEAVE_NTF));
        // ROLE_PROD is an ordinary adjacent pair, 2156/2157, and 2158–2159 are skipped.
        SGDP.GetInstance().AddEncode_Decode(2156, new EncoderFunc(EncodeCS_ROLE_PROD_REQ), new DecoderFunc(DecodeCS_ROLE_PROD_REQ));
        SGDP.GetInstance().AddEncode_Decode(2157, new EncoderFunc(EncodeSC_ROLE_PROD_ACK), new DecoderFunc(DecodeSC_ROLE_PROD_ACK));

        // Use and sell each get two acks named START and END: 2160–2161 for using an item and
        // 2162–2163 for selling. Both START ids are even and both END ids odd.
        SGDP.GetInstance().AddEncode_Decode(2160, new EncoderFunc(EncodeSC_ROLE_USEITEM_START_ACK), new DecoderFunc(DecodeSC_ROLE_USEITEM_START_ACK));
        SGDP.GetInstance().AddEncode_Decode(2161, new EncoderFunc(EncodeSC_ROLE_USEITEM_END_ACK), new DecoderFunc(DecodeSC_ROLE_USEITEM_END_ACK));
        SGDP.GetInstance().AddEncode_Decode(2162, new EncoderFunc(EncodeSC_ROLE_SELLITEM_START_ACK), new DecoderFunc(DecodeSC_ROLE_SELLITEM_START_ACK));
        SGDP.GetInstance().AddEncode_Decode(2163, new EncoderFunc(EncodeSC_ROLE_SELLITEM_END_ACK), new DecoderFunc(DecodeSC_ROLE_SELLITEM_END_ACK));

        // Recycling takes 2164–2166; the avatar variant at 2166 is the third id in that run.
        SGDP.GetInstance().AddEncode_Decode(2164, new EncoderFunc(EncodeCS_RECYCLE_ITEM_REQ), new DecoderFunc(DecodeCS_RECYCLE_ITEM_REQ));
        SGDP.GetInstance().AddEncode_Decode(2165, new EncoderFunc(EncodeSC_RECYCLE_ITEM_ACK), new DecoderFunc(DecodeSC_RECYCLE_ITEM_ACK));
        SGDP.GetInstance().AddEncode_Decode(2166, new EncoderFunc(EncodeCS_RECYCLE_AVATAR_REQ), new DecoderFunc(DecodeCS_RECYCLE_AVATAR_REQ));

        // This is the _ACK named for CS_ROLE_EVENT_REQ at 2113. It is registered on its own at
        // 2170, with 2167–2169 and 2171–2179 unused around it.
        SGDP.GetInstance().AddEncode_Decode(2170, new EncoderFunc(EncodeSC_ROLE_EVENT_ACK), new DecoderFunc(DecodeSC_ROLE_EVENT_ACK));

        // Ids 2180–2189 run without a gap across hat, avatar-merge, avatar, equip-list, potion and
        // picture-book names. Requests and acks alternate on even and odd ids up to 2185.
        SGDP.GetInstance().AddEncode_Decode(2180, new EncoderFunc(EncodeCS_SET_HAT_REQ), new DecoderFunc(DecodeCS_SET_HAT_REQ));
        SGDP.GetInstance().AddEncode_Decode(2181, new EncoderFunc(EncodeSC_SET_HAT_ACK), new DecoderFunc(DecodeSC_SET_HAT_ACK));
        SGDP.GetInstance().AddEncode_Decode(2182, new EncoderFunc(EncodeCS_ROLE_AVATAR_MERGE_REQ), new DecoderFunc(DecodeCS_ROLE_AVATAR_MERGE_REQ));
        SGDP.GetInstance().AddEncode_Decode(2183, new EncoderFunc(EncodeSC_ROLE_AVATAR_MERGE_ACK), new DecoderFunc(DecodeSC_ROLE_AVATAR_MERGE_ACK));
        SGDP.GetInstance().AddEncode_Decode(2184, new EncoderFunc(EncodeCS_SET_AVATAR_REQ), new DecoderFunc(DecodeCS_SET_AVATAR_REQ));
        SGDP.GetInstance().AddEncode_Decode(2185, new EncoderFunc(EncodeSC_SET_AVATAR_ACK), new DecoderFunc(DecodeSC_SET_AVATAR_ACK));
        // ROLE_EQUIP_LIST_REQ at 2186 and ROLE_USE_POTION at 2187 are both CS_ names with no SC_
        // partner right after them. This moves the picture-book pair onto 2188 (request) and 2189
        // (ack).
        SGDP.GetInstance().AddEncode_Decode(2186, new EncoderFunc(EncodeCS_ROLE_EQUIP_LIST_REQ), new DecoderFunc(DecodeCS_ROLE_EQUIP_LIST_REQ));

        SGDP.GetInstance().AddEncode_Decode(2187, new EncoderFunc(EncodeCS_ROLE_USE_POTION), new DecoderFunc(DecodeCS_ROLE_USE_POTION));
        SGDP.GetInstance().AddEncode_Decode(2188, new EncoderFunc(EncodeCS_AVATAR_PICBOOK_REQ), new DecoderFunc(DecodeCS_AVATAR_PICBOOK_REQ));
        SGDP.GetInstance().AddEncode_Decode(2189, new EncoderFunc(EncodeSC_AVATAR_PICBOOK_ACK), new DecoderFunc(DecodeSC_AVATAR_PICBOOK_ACK));

        // The skill band is six consecutive ids, 2200–2205. SC_USER_SKILLS_NTF opens it and
        // CS_SKILL_RESET_ALL_REQ closes it.
        SGDP.GetInstance().AddEncode_Decode(2200, new EncoderFunc(EncodeSC_USER_SKILLS_NTF), new DecoderFunc(DecodeSC_USER_SKILLS_NTF));
        SGDP.GetInstance().AddEncode_Decode(2201, new EncoderFunc(EncodeCS_LEARN_SKILL), new DecoderFunc(DecodeCS_LEARN_SKILL));
        SGDP.GetInstance().AddEncode_Decode(2202, new EncoderFunc(EncodeSC_SKILL_INFO_NTF), new DecoderFunc(DecodeSC_SKILL_INFO_NTF));
        SGDP.GetInstance().AddEncode_Decode(2203, new EncoderFunc(EncodeSC_REMOVE_SKILL_NTF), new DecoderFunc(DecodeSC_REMOVE_SKILL_NTF));
        SGDP.GetInstance().AddEncode_Decode(2204, new EncoderFunc(EncodeSC_SKILL_POINT_NTF), new DecoderFunc(DecodeSC_SKILL_POINT_NTF));
        SGDP.GetInstance().AddEncode_Decode(2205, new EncoderFunc(EncodeCS_SKILL_RESET_ALL_REQ), new DecoderFunc(DecodeCS_SKILL_RESET_ALL_REQ));

        // REMOVE_TASK_REQ sits at 2249, one id below the run that starts at 2250, so the task
        // names begin one id earlier than a round band boundary would suggest.
        SGDP.GetInstance().AddEncode_Decode(2249, new EncoderFunc(EncodeCS_REMOVE_TASK_REQ), new DecoderFunc(DecodeCS_REMOVE_TASK_REQ));
        SGDP.GetInstance().AddEncode_Decode(2250, new EncoderFunc(EncodeSC_MAIN_TASK_LIST_NTF), new DecoderFunc(DecodeSC_MAIN_TASK_LIST_NTF));
        SGDP.GetInstance().AddEncode_Decode(2251, new EncoderFunc(EncodeSC_GET_MAIN_TASK_NTF), new DecoderFunc(DecodeSC_GET_MAIN_TASK_NTF));
        // GET_MAIN_TASK_REWARD_REQ at 2252 has no _ACK among 2250–2258; the neighbouring ids are
        // notifications.
        SGDP.GetInstance().AddEncode_Decode(2252, new EncoderFunc(EncodeCS_GET_MAIN_TASK_REWARD_REQ), new DecoderFunc(DecodeCS_GET_MAIN_TASK_REWARD_REQ));
        SGDP.GetInstance().AddEncode_Decode(2253, new EncoderFunc(EncodeSC_MAIN_TASK_INFO_NTF), new DecoderFunc(DecodeSC_MAIN_TASK_INFO_NTF));
        SGDP.GetInstance().AddEncode_Decode(2254, new EncoderFunc(EncodeSC_REMOVE_MAIN_TASK_NTF), new DecoderFunc(DecodeSC_REMOVE_MAIN_TASK_NTF));
        // SC_USE_SKILL_NTF is registered at 2255, inside the task run rather than the skill run at
        // 2200–2205. Names do not always follow their numeric band, so locate a message by name,
        // not by range.
        SGDP.GetInstance().AddEncode_Decode(2255, new EncoderFunc(EncodeSC_USE_SKILL_NTF), new DecoderFunc(DecodeSC_USE_SKILL_NTF));
        SGDP.GetInstance().AddEncode_Decode(2256, new EncoderFunc(EncodeCS_GET_RANDOM_TASK_REQ), new DecoderFunc(DecodeCS_GET_RANDOM_TASK_REQ));
        SGDP.GetInstance().AddEncode_Decode(2257, new EncoderFunc(EncodeSC_TASK_CONFIG_NTF), new DecoderFunc(DecodeSC_TASK_CONFIG_NTF));
        SGDP.GetInstance().AddEncode_Decode(2258, new EncoderFunc(EncodeSC_CLOSE_COMPLETE_EVENT_NTF), new DecoderFunc(DecodeSC_CLOSE_COMPLETE_EVENT_NTF));

        // MAINTASK_UPDATE uses a _REQ at 2268 and an _NTF at 2269 as its reply name, instead of an
        // _ACK.
        SGDP.GetInstance().AddEncode_Decode(2268, new EncoderFunc(EncodeCS_MAINTASK_UPDATE_REQ), new DecoderFunc(DecodeCS_MAINTASK_UPDATE_REQ));
        SGDP.GetInstance().AddEncode_Decode(2269, new EncoderFunc(EncodeSC_MAINTASK_UPDATE_NTF), new DecoderFunc(DecodeSC_MAINTASK_UPDATE_NTF));

        // The quest-reward pair takes 2270 and 2271, directly after the MAINTASK pair.
        SGDP.GetInstance().AddEncode_Decode(2270, new EncoderFunc(EncodeCS_GOOGLE_QUEST_REWARD_REQ), new DecoderFunc(DecodeCS_GOOGLE_QUEST_REWARD_REQ));
        SGDP.GetInstance().AddEncode_Decode(2271, new EncoderFunc(EncodeSC_GOOGLE_QUEST_REWARD_ACK), new DecoderFunc(DecodeSC_GOOGLE_QUEST_REWARD_ACK));

        // Ids 2272 and 2273 are a lone SC_ notification and a lone CS_ notification that are not
        // named as each other's counterpart.
        SGDP.GetInstance().AddEncode_Decode(2272, new EncoderFunc(EncodeSC_ACTIVITY_UPDATE_NTF), new DecoderFunc(DecodeSC_ACTIVITY_UPDATE_NTF));
        SGDP.GetInstance().AddEncode_Decode(2273, new EncoderFunc(EncodeCS_MAIN_TASK_SNS_NTF), new DecoderFunc(DecodeCS_MAIN_TASK_SNS_NTF));

        // ALL_TASK_REWARD is a plain request/ack pair at 2280/2281, the last of the task-related
        // names before the pet band at 2300.
        SGDP.GetInstance().AddEncode_Decode(2280, new EncoderFunc(EncodeCS_ALL_TASK_REWARD_REQ), new DecoderFunc(DecodeCS_ALL_TASK_REWARD_REQ));
        SGDP.GetInstance().AddEncode_Decode(2281, new EncoderFunc(EncodeSC_ALL_TASK_REWARD_ACK), new DecoderFunc(DecodeSC_ALL_TASK_REWARD_ACK));

        // The pet band opens with three consecutive ids, 2300–2302. SET_PET_DECK_ACTIVITY_NTF then
        // sits alone at 2305, with 2303–2304 skipped.
        SGDP.GetInstance().AddEncode_Decode(2300, new EncoderFunc(EncodeSC_USER_PETS_NTF), new DecoderFunc(DecodeSC_USER_PETS_NTF));
        SGDP.GetInstance().AddEncode_Decode(2301, new EncoderFunc(EncodeSC_PET_INFO_NTF), new DecoderFunc(DecodeSC_PET_INFO_NTF));
        SGDP.GetInstance().AddEncode_Decode(2302, new EncoderFunc(EncodeCS_SET_BATTLE_PET_REQ), new DecoderFunc(DecodeCS_SET_BATTLE_PET_REQ));

        SGDP.GetInstance().AddEncode_Decode(2305, new EncoderFunc(EncodeCS_SET_PET_DECK_ACTIVITY_NTF), new DecoderFunc(DecodeCS_SET_PET_DECK_ACTIVITY_NTF));

        // Ids 2310–2317 are contiguous. They mix an _RPT, a level notice, an UP request/ack pair
        // at 2312/2313, and single CS_ and SC_ names through 2317.
        SGDP.GetInstance().AddEncode_Decode(2310, new EncoderFunc(EncodeCS_PET_GET_EXP_RPT), new DecoderFunc(DecodeCS_PET_GET_EXP_RPT));
        SGDP.GetInstance().AddEncode_Decode(2311, new EncoderFunc(EncodeSC_PET_LEVEL_NTF), new DecoderFunc(DecodeSC_PET_LEVEL_NTF));
        SGDP.GetInstance().AddEncode_Decode(2312, new EncoderFunc(EncodeCS_PET_UP_REQ), new DecoderFunc(DecodeCS_PET_UP_REQ));
        SGDP.GetInstance().AddEncode_Decode(2313, new EncoderFunc(EncodeSC_PET_UP_ACK), new DecoderFunc(DecodeSC_PET_UP_ACK));
        // PET_MERGE_REQ at 2314 is followed by PET_ADD_NTF at 2315 rather than by a PET_MERGE_ACK;
        // no ack with the MERGE stem exists for pets.
        SGDP.GetInstance().AddEncode_Decode(2314, new EncoderFunc(EncodeCS_PET_MERGE_REQ), new DecoderFunc(DecodeCS_PET_MERGE_REQ));
        SGDP.GetInstance().AddEncode_Decode(2315, new EncoderFunc(EncodeSC_PET_ADD_NTF), new DecoderFunc(DecodeSC_PET_ADD_NTF));
        SGDP.GetInstance().AddEncode_Decode(2316, new EncoderFunc(EncodeSC_PETS_RECORD_NTF), new DecoderFunc(DecodeSC_PETS_RECORD_NTF));
        SGDP.GetInstance().AddEncode_Decode(2317, new EncoderFunc(EncodeSC_PET_BAG_NTF), new DecoderFunc(DecodeSC_PET_BAG_NTF));

        // Ids 2330–2338 repeat the layout used for roles at 2112–2117. Equip and event requests
        // come first (2330, 2331), then SINGLE_LEAVE before SINGLE_ENTER for the pet bag
        // (2332/2333).
        SGDP.GetInstance().AddEncode_Decode(2330, new EncoderFunc(EncodeCS_PET_EQUIP_REQ), new DecoderFunc(DecodeCS_PET_EQUIP_REQ));
        // PET_EVENT_REQ at 2331 has its matching name, SC_PET_EVENT_ACK, at 2350, nineteen ids
        // away. This is the same split as ROLE_EVENT at 2113 and 2170.
        SGDP.GetInstance().AddEncode_Decode(2331, new EncoderFunc(EncodeCS_PET_EVENT_REQ), new DecoderFunc(DecodeCS_PET_EVENT_REQ));
        SGDP.GetInstance().AddEncode_Decode(2332, new EncoderFunc(EncodeSC_PET_BAG_SINGLE_LEAVE_NTF), new DecoderFunc(DecodeSC_PET_BAG_SINGLE_LEAVE_NTF));
        SGDP.GetInstance().AddEncode_Decode(2333, new EncoderFunc(EncodeSC_PET_BAG_SINGLE_ENTER_NTF), new DecoderFunc(DecodeSC_PET_BAG_SINGLE_ENTER_NTF));
        // PET_TEAM uses an _RPT at 2334 and an _NTF at 2335. PET_GET_EXP_ACK at 2336 matches the
        // CS_PET_GET_EXP_RPT registered at 2310.
        SGDP.GetInstance().AddEncode_Decode(2334, new EncoderFunc(EncodeCS_PET_TEAM_RPT), new DecoderFunc(DecodeCS_PET_TEAM_RPT));
        SGDP.GetInstance().AddEncode_Decode(2335, new EncoderFunc(EncodeSC_PET_TEAM_NTF), new DecoderFunc(DecodeSC_PET_TEAM_NTF));
        SGDP.GetInstance().AddEncode_Decode(2336, new EncoderFunc(EncodeSC_PET_GET_EXP_ACK), new DecoderFunc(DecodeSC_PET_GET_EXP_ACK));
        // The second pair of pet SINGLE_ names, at 2337/2338, puts ENTER below LEAVE, which is the
        // reverse of the pet bag pair at 2332/2333.
        SGDP.GetInstance().AddEncode_Decode(2337, new EncoderFunc(EncodeSC_PET_SINGLE_ENTER_NTF), new DecoderFunc(DecodeSC_PET_SINGLE_ENTER_NTF));
        SGDP.GetInstance().AddEncode_Decode(2338, new EncoderFunc(EncodeSC_PET_SINGLE_LEAVE_NTF), new DecoderFunc(DecodeSC_PET_SINGLE_LEAVE_NTF));

        // This _ACK at 2350 is the counterpart by name of CS_PET_EVENT_REQ at 2331.
        SGDP.GetInstance().AddEncode_Decode(2350, new EncoderFunc(EncodeSC_PET_EVENT_ACK), new DecoderFunc(DecodeSC_PET_EVENT_ACK));
        SGDP.GetInstance().AddEncode_Decode(2351, new EncoderFunc(EncodeCS_PET_USE_EXP_RPT), new DecoderFunc(DecodeCS_PET_USE_EXP_RPT));

        // PET_BR is an adjacent pair at 2352/2353, starting the contiguous run 2350–2367.
        SGDP.GetInstance().AddEncode_Decode(2352, new EncoderFunc(EncodeCS_PET_BR_REQ), new DecoderFunc(DecodeCS_PET_BR_REQ));
        SGDP.GetInstance().AddEncode_Decode(2353, new EncoderFunc(EncodeSC_PET_BR_ACK), new DecoderFunc(DecodeSC_PET_BR_ACK));

        // PET_UP2 takes 2360/2361 and is registered apart from PET_UP at 2312/2313. The two stems
        // never share an id.
        SGDP.GetInstance().AddEncode_Decode(2360, new EncoderFunc(EncodeCS_PET_UP2_REQ), new DecoderFunc(DecodeCS_PET_UP2_REQ));
        SGDP.GetInstance().AddEncode_Decode(2361, new EncoderFunc(EncodeSC_PET_UP2_ACK), new DecoderFunc(DecodeSC_PET_UP2_ACK));

        // PET_LEARN_SKILL is a request/ack pair on 2362/2363, separate from the role skill ids at
        // 2200–2205.
        SGDP.GetInstance().AddEncode_Decode(2362, new EncoderFunc(EncodeCS_PET_LEARN_SKILL_REQ), new DecoderFunc(DecodeCS_PET_LEARN_SKILL_REQ));
        SGDP.GetInstance().AddEncode_Decode(2363, new EncoderFunc(EncodeSC_PET_LEARN_SKILL_ACK), new DecoderFunc(DecodeSC_PET_LEARN_SKILL_ACK));

        // In this pair the _REQ name carries the SC_ prefix (2364), like the _ACK at 2365. The
        // prefix and suffix do not combine here the way they do in most pairs, so neither part
        // alone tells which codec belongs to which id.
        SGDP.GetInstance().AddEncode_Decode(2364, new EncoderFunc(EncodeSC_GET_SERVER_TIME_REQ), new DecoderFunc(DecodeSC_GET_SERVER_TIME_REQ));
        SGDP.GetInstance().AddEncode_Decode(2365, new EncoderFunc(EncodeSC_GET_SERVER_TIME_ACK), new DecoderFunc(DecodeSC_GET_SERVER_TIME_ACK));

        // PET_ITEMUP at 2366/2367 ends the contiguous run begun at 2350.
        SGDP.GetInstance().AddEncode_Decode(2366, new EncoderFunc(EncodeCS_PET_ITEMUP_REQ), new DecoderFunc(DecodeCS_PET_ITEMUP_REQ));
        SGDP.GetInstance().AddEncode_Decode(2367, new EncoderFunc(EncodeSC_PET_ITEMUP_ACK), new DecoderFunc(DecodeSC_PET_ITEMUP_ACK));

        // CS_PET_APPEAR (2390) and SC_PET_APPEAR (2391) have the same suffix and differ only by
        // prefix. They are distinct methods with distinct ids, so the prefix is part of the name
        // that must match between the Encode and Decode arguments.
        SGDP.GetInstance().AddEncode_Decode(2390, new EncoderFunc(EncodeCS_PET_APPEAR), new DecoderFunc(DecodeCS_PET_APPEAR));
        SGDP.GetInstance().AddEncode_Decode(2391, new EncoderFunc(EncodeSC_PET_APPEAR), new DecoderFunc(DecodeSC_PET_APPEAR));
        // PET_DISAPPEAR at 2392 has only an SC_ form; 2393 is skipped, and MONSTER_APPEAR follows
        // alone at 2394.
        SGDP.GetInstance().AddEncode_Decode(2392, new EncoderFunc(EncodeSC_PET_DISAPPEAR), new DecoderFunc(DecodeSC_PET_DISAPPEAR));

        SGDP.GetInstance().AddEncode_Decode(2394, new EncoderFunc(EncodeSC_MONSTER_APPEAR), new DecoderFunc(DecodeSC_MONSTER_APPEAR));

        // SELF_CUR_PRO uses 2398 for the CS_ notification and 2399 for an SC_ ack with a longer
        // name. They are linked by the shared stem, not by an _REQ/_ACK suffix.
        SGDP.GetInstance().AddEncode_Decode(2398, new EncoderFunc(EncodeCS_SELF_CUR_PRO_NTF), new DecoderFunc(DecodeCS_SELF_CUR_PRO_NTF));
        SGDP.GetInstance().AddEncode_Decode(2399, new EncoderFunc(EncodeSC_SELF_CUR_PRO_CAL_RESULT_ACK), new DecoderFunc(DecodeSC_SELF_CUR_PRO_CAL_RESULT_ACK));
        // The OTHER_ names fill 2400–2402 in appear, update, disappear order.
        SGDP.GetInstance().AddEncode_Decode(2400, new EncoderFunc(EncodeSC_OTHER_APPEAR), new DecoderFunc(DecodeSC_OTHER_APPEAR));
        SGDP.GetInstance().AddEncode_Decode(2401, new EncoderFunc(EncodeSC_OTHER_UPDATE), new DecoderFunc(DecodeSC_OTHER_UPDATE));
        SGDP.GetInstance().AddEncode_Decode(2402, new EncoderFunc(EncodeSC_OTHER_DISAPPEAR), new DecoderFunc(DecodeSC_OTHER_DISAPPEAR));

        // MOVE_SYNC is another same-suffix pair split only by prefix: CS_ at 2403, SC_ at 2404.
        SGDP.GetInstance().AddEncode_Decode(2403, new EncoderFunc(EncodeCS_MOVE_SYNC_NTF), new DecoderFunc(DecodeCS_MOVE_SYNC_NTF));
        SGDP.GetInstance().AddEncode_Decode(2404, new EncoderFunc(EncodeSC_MOVE_SYNC_NTF), new DecoderFunc(DecodeSC_MOVE_SYNC_NTF));

        // The fifteen ids 2405–2419 all carry the CSSC_ prefix, the only names in the table that
        // use it. Each still gets one encoder and one decoder on its own id, like every other
        // entry.
        SGDP.GetInstance().AddEncode_Decode(2405, new EncoderFunc(EncodeCSSC_CHAOS_OBJ_PRO_CHANGE_NTF), new DecoderFunc(DecodeCSSC_CHAOS_OBJ_PRO_CHANGE_NTF));
        SGDP.GetInstance().AddEncode_Decode(2406, new EncoderFunc(EncodeCSSC_CHAOS_PLAY_ANIMATION_NTF), new DecoderFunc(DecodeCSSC_CHAOS_PLAY_ANIMATION_NTF));
        SGDP.GetInstance().AddEncode_Decode(2407, new EncoderFunc(EncodeCSSC_CHAOS_STOP_ANIMATION_NTF), new DecoderFunc(DecodeCSSC_CHAOS_STOP_ANIMATION_NTF));
        SGDP.GetInstance().AddEncode_Decode(2408, new EncoderFunc(EncodeCSSC_CHAOS_PLAY_EFFECT_NTF), new DecoderFunc(DecodeCSSC_CHAOS_PLAY_EFFECT_NTF));
        SGDP.GetInstance().AddEncode_Decode(2409, new EncoderFunc(EncodeCSSC_CHAOS_PLAY_HIT_EFFECT_NTF), new DecoderFunc(DecodeCSSC_CHAOS_PLAY_HIT_EFFECT_NTF));
        SGDP.GetInstance().AddEncode_Decode(2410, new EncoderFunc(EncodeCSSC_CHAOS_PLAY_BUFF_EFFECT_NTF), new DecoderFunc(DecodeCSSC_CHAOS_PLAY_BUFF_EFFECT_NTF));
        SGDP.GetInstance().AddEncode_Decode(2411, new EncoderFunc(EncodeCSSC_CHAOS_PLAY_AUDIO_NTF), new DecoderFunc(DecodeCSSC_CHAOS_PLAY_AUDIO_NTF));
        // SUMMON_BORN at 2412 and SUMMON_DEAD at 2413 are consecutive CSSC_ ids, as are
        // ADD_BUFF_CAST_ACTOR at 2415 and REMOVE_BUFF_CAST_ACTOR at 2416.
        SGDP.GetInstance().AddEncode_Decode(2412, new EncoderFunc(EncodeCSSC_CHAOS_SUMMON_BORN_NTF), new DecoderFunc(DecodeCSSC_CHAOS_SUMMON_BORN_NTF));
        SGDP.GetInstance().AddEncode_Decode(2413, new EncoderFunc(EncodeCSSC_CHAOS_SUMMON_DEAD_NTF), new DecoderFunc(DecodeCSSC_CHAOS_SUMMON_DEAD_NTF));
        SGDP.GetInstance().AddEncode_Decode(2414, new EncoderFunc(EncodeCSSC_CHAOS_TELEPORT_NTF), new DecoderFunc(DecodeCSSC_CHAOS_TELEPORT_NTF));
        SGDP.GetInstance().AddEncode_Decode(2415, new EncoderFunc(EncodeCSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF), new DecoderFunc(DecodeCSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF));
        SGDP.GetInstance().AddEncode_Decode(2416, new EncoderFunc(EncodeCSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF), new DecoderFunc(DecodeCSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF));
        SGDP.GetInstance().AddEncode_Decode(2417, new EncoderFunc(EncodeCSSC_CHAOS_DAMAGE_NTF), new DecoderFunc(DecodeCSSC_CHAOS_DAMAGE_NTF));
        // CSSC_CHAOS_BASE_PRO_NTF at 2418 is a separate id from SC_SELF_BASE_PRO at 2005; the two
        // stems never share a codec pair.
        SGDP.GetInstance().AddEncode_Decode(2418, new EncoderFunc(EncodeCSSC_CHAOS_BASE_PRO_NTF), new DecoderFunc(DecodeCSSC_CHAOS_BASE_PRO_NTF));
        SGDP.GetInstance().AddEncode_Decode(2419, new EncoderFunc(EncodeCSSC_CHAOS_OPT_STATE_NTF), new DecoderFunc(DecodeCSSC_CHAOS_OPT_STATE_NTF));
        // The disappear-flag names at 2420 and 2421 differ in more than prefix: the SC_ form
        // includes OBJ_, the CS_ form does not. They are still two separate registrations on
        // adjacent ids.
        SGDP.GetInstance().AddEncode_Decode(2420, new EncoderFunc(EncodeSC_OBJ_DISAPPEAR_FLAG_NTF), new DecoderFunc(DecodeSC_OBJ_DISAPPEAR_FLAG_NTF));
        SGDP.GetInstance().AddEncode_Decode(2421, new EncoderFunc(EncodeCS_DISAPPEAR_FLAG_NTF), new DecoderFunc(DecodeCS_DISAPPEAR_FLAG_NTF));


        // Chat takes three consecutive ids, 2600–2602: one CS_ name, and two SC_ names, the second
        // an _ACK. Ids 2422–2599 are not passed anywhere in this method.
        SGDP.GetInstance().AddEncode_Decode(2600, new EncoderFunc(EncodeCS_CHAT), new DecoderFunc(DecodeCS_CHAT));
        SGDP.GetInstance().AddEncode_Decode(2601, new EncoderFunc(EncodeSC_CHAT), new DecoderFunc(DecodeSC_CHAT));
        SGDP.GetInstance().AddEncode_Decode(2602, new EncoderFunc(EncodeSC_CHAT_ACK), new DecoderFunc(DecodeSC_CHAT_ACK));

        // The friends band runs from 2800 to 2823 without a gap, twenty-four ids in all. In its
        // first part, requests take odd ids and acks even ids (2801/2802 through 2810/2811).
        SGDP.GetInstance().AddEncode_Decode(2800, new EncoderFunc(EncodeSC_FRIENDS_LIST_NTF), new DecoderFunc(DecodeSC_FRIENDS_LIST_NTF));
        SGDP.GetInstance().AddEncode_Decode(2801, new EncoderFunc(EncodeCS_QUERY_ROLE_REQ), new DecoderFunc(DecodeCS_QUERY_ROLE_REQ));
        SGDP.GetInstance().AddEncode_Decode(2802, new EncoderFunc(EncodeSC_QUERY_ROLE_ACK), new DecoderFunc(DecodeSC_QUERY_ROLE_ACK));
        SGDP.GetInstance().AddEncode_Decode(2803, new EncoderFunc(EncodeCS_ADD_FRIEND_REQ), new DecoderFunc(DecodeCS_ADD_FRIEND_REQ));
        SGDP.GetInstance().AddEncode_Decode(2804, new EncoderFunc(EncodeSC_ADD_FRIEND_ACK), new DecoderFunc(DecodeSC_ADD_FRIEND_ACK));
        SGDP.GetInstance().AddEncode_Decode(2805, new EncoderFunc(EncodeCS_REMOVE_FRIEND_REQ), new DecoderFunc(DecodeCS_REMOVE_FRIEND_REQ));
        SGDP.GetInstance().AddEncode_Decode(2806, new EncoderFunc(EncodeSC_REMOVE_FRIEND_ACK), new DecoderFunc(DecodeSC_REMOVE_FRIEND_ACK));
        SGDP.GetInstance().AddEncode_Decode(2807, new EncoderFunc(EncodeCS_DONATE_ACTION_POINT_REQ), new DecoderFunc(DecodeCS_DONATE_ACTION_POINT_REQ));
        SGDP.GetInstance().AddEncode_Decode(2808, new EncoderFunc(EncodeSC_DONATE_ACTION_POINT_ACK), new DecoderFunc(DecodeSC_DONATE_ACTION_POINT_ACK));
        // DONATE_ACTION_POINT has three ids, like CHANGEROLENAME at 1249–1251: request 2807, ack
        // 2808 and an _OTHER_NTF at 2809.
        SGDP.GetInstance().AddEncode_Decode(2809, new EncoderFunc(EncodeSC_DONATE_ACTION_POINT_OTHER_NTF), new DecoderFunc(DecodeSC_DONATE_ACTION_POINT_OTHER_NTF));
        SGDP.GetInstance().AddEncode_Decode(2810, new EncoderFunc(EncodeCS_RECEIVE_ACTION_POINT_REQ), new DecoderFunc(DecodeCS_RECEIVE_ACTION_POINT_REQ));
        SGDP.GetInstance().AddEncode_Decode(2811, new EncoderFunc(EncodeSC_RECEIVE_ACTION_POINT_ACK), new DecoderFunc(DecodeSC_RECEIVE_ACTION_POINT_ACK));
        // From 2812 the odd/even layout changes. RESPONSE_ADD_FRIEND_REQ is at 2812 and
        // REQUEST_ADD_FRIEND_NTF at 2813, two different stems that are neighbours only by number.
        SGDP.GetInstance().AddEncode_Decode(2812, new EncoderFunc(EncodeCS_RESPONSE_ADD_FRIEND_REQ), new DecoderFunc(DecodeCS_RESPONSE_ADD_FRIEND_REQ));
        SGDP.GetInstance().AddEncode_Decode(2813, new EncoderFunc(EncodeSC_REQUEST_ADD_FRIEND_NTF), new DecoderFunc(DecodeSC_REQUEST_ADD_FRIEND_NTF));
        SGDP.GetInstance().AddEncode_Decode(2814, new EncoderFunc(EncodeSC_FRIEND_INFO_CHANGE_NTF), new DecoderFunc(DecodeSC_FRIEND_INFO_CHANGE_NTF));
        SGDP.GetInstance().AddEncode_Decode(2815, new EncoderFunc(EncodeSC_FRIEND_REMOVE_INVITE_NTF), new DecoderFunc(DecodeSC_FRIEND_REMOVE_INVITE_NTF));
        // The two FRIEND_ASSIST pairs, 2816/2817 and 2818/2819, put requests back on even ids.
        SGDP.GetInstance().AddEncode_Decode(2816, new EncoderFunc(EncodeCS_FRIEND_ASSIST_LIST_REQ), new DecoderFunc(DecodeCS_FRIEND_ASSIST_LIST_REQ));
        SGDP.GetInstance().AddEncode_Decode(2817, new EncoderFunc(EncodeSC_FRIEND_ASSIST_LIST_ACK), new DecoderFunc(DecodeSC_FRIEND_ASSIST_LIST_ACK));
        SGDP.GetInstance().AddEncode_Decode(2818, new EncoderFunc(EncodeCS_SELECT_FRIEND_ASSIST_REQ), new DecoderFunc(DecodeCS_SELECT_FRIEND_ASSIST_REQ));
        SGDP.GetInstance().AddEncode_Decode(2819, new EncoderFunc(EncodeSC_SELECT_FRIEND_ASSIST_ACK), new DecoderFunc(DecodeSC_SELECT_FRIEND_ASSIST_ACK));

        // The last four friend ids, 2820–2823, include a FRIENDS_LIST_REQ at 2821. It is a
        // separate registration from SC_FRIENDS_LIST_NTF at 2800, twenty-one ids lower.
        SGDP.GetInstance().AddEncode_Decode(2820, new EncoderFunc(EncodeSC_FRIEND_EPINFO_NTF), new DecoderFunc(DecodeSC_FRIEND_EPINFO_NTF));
        SGDP.GetInstance().AddEncode_Decode(2821, new EncoderFunc(EncodeCS_FRIENDS_LIST_REQ), new DecoderFunc(DecodeCS_FRIENDS_LIST_REQ));
        SGDP.GetInstance().AddEncode_Decode(2822, new EncoderFunc(EncodeCS_FRIEND_RECOMMEND_REQ), new DecoderFunc(DecodeCS_FRIEND_RECOMMEND_REQ));
        SGDP.GetInstance().AddEncode_Decode(2823, new EncoderFunc(EncodeSC_FRIEND_RECOMMEND_ACK), new DecoderFunc(DecodeSC_FRIEND_RECOMMEND_ACK));

        // The abyss names use 3000–3009 without a gap, then 3011 and 3016. The band opens with an
        // SC_ ack at 3000 whose stem has no request in the table.
        SGDP.GetInstance().AddEncode_Decode(3000, new EncoderFunc(EncodeSC_ABYSS_TRIGGER_ACK), new DecoderFunc(DecodeSC_ABYSS_TRIGGER_ACK));
        SGDP.GetInstance().AddEncode_Decode(3001, new EncoderFunc(EncodeCS_ABYSS_OPEN_REQ), new DecoderFunc(DecodeCS_ABYSS_OPEN_REQ));
        SGDP.GetInstance().AddEncode_Decode(3002, new EncoderFunc(EncodeSC_ABYSS_OPEN_ACK), new DecoderFunc(DecodeSC_ABYSS_OPEN_ACK));
        SGDP.GetInstance().AddEncode_Decode(3003, new EncoderFunc(EncodeSC_ABYSS_OPEN_NTF), new DecoderFunc(DecodeSC_ABYSS_OPEN_NTF));
        SGDP.GetInstance().AddEncode_Decode(3004, new EncoderFunc(EncodeCS_GET_ABYSS_TRIGGER_LIST_REQ), new DecoderFunc(DecodeCS_GET_ABYSS_TRIGGER_LIST_REQ));
        SGDP.GetInstance().AddEncode_Decode(3005, new EncoderFunc(EncodeSC_GET_ABYSS_TRIGGER_LIST_ACK), new DecoderFunc(DecodeSC_GET_ABYSS_TRIGGER_LIST_ACK));
        SGDP.GetInstance().AddEncode_Decode(3006, new EncoderFunc(EncodeCS_GET_ABYSS_OPEN_LIST_REQ), new DecoderFunc(DecodeCS_GET_ABYSS_OPEN_LIST_REQ));
        SGDP.GetInstance().AddEncode_Decode(3007, new EncoderFunc(EncodeSC_GET_ABYSS_OPEN_LIST_ACK), new DecoderFunc(DecodeSC_GET_ABYSS_OPEN_LIST_ACK));
        SGDP.GetInstance().AddEncode_Decode(3008, new EncoderFunc(EncodeCS_GET_ABYSS_OPEN_REC_REQ), new DecoderFunc(DecodeCS_GET_ABYSS_OPEN_REC_REQ));
        SGDP.GetInstance().AddEncode_Decode(3009, new EncoderFunc(EncodeSC_GET_ABYSS_OPEN_REC_ACK), new DecoderFunc(DecodeSC_GET_ABYSS_OPEN_REC_ACK));

        // ENTER_ABYSS_ACK at 3011 and ABYSS_RUN_NTF at 3016 are the only abyss ids above 3009;
        // 3010 and 3012–3015 are skipped.
        SGDP.GetInstance().AddEncode_Decode(3011, new EncoderFunc(EncodeSC_ENTER_ABYSS_ACK), new DecoderFunc(DecodeSC_ENTER_ABYSS_ACK));

        SGDP.GetInstance().AddEncode_Decode(3016, new EncoderFunc(EncodeSC_ABYSS_RUN_NTF), new DecoderFunc(DecodeSC_ABYSS_RUN_NTF));

        // Ids 3030–3035 are three request/ack pairs on even/odd ids, the DIANJIN pair, the
        // DIANJIN_INFO pair and the ACTIVITY_TIMES_INFO pair.
        SGDP.GetInstance().AddEncode_Decode(3030, new EncoderFunc(EncodeCS_DIANJIN_REQ), new DecoderFunc(DecodeCS_DIANJIN_REQ));
        SGDP.GetInstance().AddEncode_Decode(3031, new EncoderFunc(EncodeSC_DIANJIN_ACK), new DecoderFunc(DecodeSC_DIANJIN_ACK));
        SGDP.GetInstance().AddEncode_Decode(3032, new EncoderFunc(EncodeCS_DIANJIN_INFO_REQ), new DecoderFunc(DecodeCS_DIANJIN_INFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(3033, new EncoderFunc(EncodeSC_DIANJIN_INFO_ACK), new DecoderFunc(DecodeSC_DIANJIN_INFO_ACK));
        SGDP.GetInstance().AddEncode_Decode(3034, new EncoderFunc(EncodeCS_ACTIVITY_TIMES_INFO_REQ), new DecoderFunc(DecodeCS_ACTIVITY_TIMES_INFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(3035, new EncoderFunc(EncodeSC_ACTIVITY_TIMES_INFO_ACK), new DecoderFunc(DecodeSC_ACTIVITY_TIMES_INFO_ACK));

        // The housing band is three request/ack pairs, 3100–3105, each request even and each ack
        // odd.
        SGDP.GetInstance().AddEncode_Decode(3100, new EncoderFunc(EncodeCS_HOUSING_INFO_REQ), new DecoderFunc(DecodeCS_HOUSING_INFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(3101, new EncoderFunc(EncodeSC_HOUSING_INFO_ACK), new DecoderFunc(DecodeSC_HOUSING_INFO_ACK));
        SGDP.GetInstance().AddEncode_Decode(3102, new EncoderFunc(EncodeCS_HOUSING_BUY_ACTIONPOINT_REQ), new DecoderFunc(DecodeCS_HOUSING_BUY_ACTIONPOINT_REQ));
        SGDP.GetInstance().AddEncode_Decode(3103, new EncoderFunc(EncodeSC_HOUSING_BUY_ACTIONPOINT_ACK), new DecoderFunc(DecodeSC_HOUSING_BUY_ACTIONPOINT_ACK));
        SGDP.GetInstance().AddEncode_Decode(3104, new EncoderFunc(EncodeCS_BUILDING_OPERATE_REQ), new DecoderFunc(DecodeCS_BUILDING_OPERATE_REQ));
        SGDP.GetInstance().AddEncode_Decode(3105, new EncoderFunc(EncodeSC_BUILDING_OPERATE_ACK), new DecoderFunc(DecodeSC_BUILDING_OPERATE_ACK));

        // The mail band runs 3210–3222, thirteen ids with no gap. Its pairs are not all adjacent:
        // GET_ITEM_FROM_MAIL_REQ is at 3213 while the _ACK of the same stem is at 3222, the last
        // id in the band.
        SGDP.GetInstance().AddEncode_Decode(3210, new EncoderFunc(EncodeSC_MAIL_LIST_NTF), new DecoderFunc(DecodeSC_MAIL_LIST_NTF));
        SGDP.GetInstance().AddEncode_Decode(3211, new EncoderFunc(EncodeCS_SEND_MAIL_REQ), new DecoderFunc(DecodeCS_SEND_MAIL_REQ));
        SGDP.GetInstance().AddEncode_Decode(3212, new EncoderFunc(EncodeSC_SEND_MAIL_ACK), new DecoderFunc(DecodeSC_SEND_MAIL_ACK));
        SGDP.GetInstance().AddEncode_Decode(3213, new EncoderFunc(EncodeCS_GET_ITEM_FROM_MAIL_REQ), new DecoderFunc(DecodeCS_GET_ITEM_FROM_MAIL_REQ));
        // GET_MONEY_FROM_MAIL_REQ at 3214 sits between the item request and READ_MAIL_REQ.
        // READ_MAIL is adjacent again with 3215/3216, and DELETE_MAIL with 3217/3218.
        SGDP.GetInstance().AddEncode_Decode(3214, new EncoderFunc(EncodeCS_GET_MONEY_FROM_MAIL_REQ), new DecoderFunc(DecodeCS_GET_MONEY_FROM_MAIL_REQ));
        SGDP.GetInstance().AddEncode_Decode(3215, new EncoderFunc(EncodeCS_READ_MAIL_REQ), new DecoderFunc(DecodeCS_READ_MAIL_REQ));
        SGDP.GetInstance().AddEncode_Decode(3216, new EncoderFunc(EncodeSC_READ_MAIL_ACK), new DecoderFunc(DecodeSC_READ_MAIL_ACK));
        SGDP.GetInstance().AddEncode_Decode(3217, new EncoderFunc(EncodeCS_DELETE_MAIL_REQ), new DecoderFunc(DecodeCS_DELETE_MAIL_REQ));
        SGDP.GetInstance().AddEncode_Decode(3218, new EncoderFunc(EncodeSC_DELETE_MAIL_ACK), new DecoderFunc(DecodeSC_DELETE_MAIL_ACK));
        SGDP.GetInstance().AddEncode_Decode(3219, new EncoderFunc(EncodeSC_UPDATE_MAIL_NTF), new DecoderFunc(DecodeSC_UPDATE_MAIL_NTF));
        // GET_ALL_MAIL_ITEM is an adjacent pair at 3220/3221. The next line, 3222, completes the
        // GET_ITEM_FROM_MAIL stem begun at 3213.
        SGDP.GetInstance().AddEncode_Decode(3220, new EncoderFunc(EncodeCS_GET_ALL_MAIL_ITEM_REQ), new DecoderFunc(DecodeCS_GET_ALL_MAIL_ITEM_REQ));
        SGDP.GetInstance().AddEncode_Decode(3221, new EncoderFunc(EncodeSC_GET_ALL_MAIL_ITEM_ACK), new DecoderFunc(DecodeSC_GET_ALL_MAIL_ITEM_ACK));
        SGDP.GetInstance().AddEncode_Decode(3222, new EncoderFunc(EncodeSC_GET_ITEM_FROM_MAIL_ACK), new DecoderFunc(DecodeSC_GET_ITEM_FROM_MAIL_ACK));

        // The shop names span 3300–3351 in five sub-runs: 3300–3304, 3310–3314, 3320–3323,
        // 3330–3333 and 3340–3351, each starting on a multiple of ten.
        SGDP.GetInstance().AddEncode_Decode(3300, new EncoderFunc(EncodeSC_SHOP_ACTION_POINT_BOUGHT_NTF), new DecoderFunc(DecodeSC_SHOP_ACTION_POINT_BOUGHT_NTF));
        SGDP.GetInstance().AddEncode_Decode(3301, new EncoderFunc(EncodeCS_SHOP_BUY_ACTION_POINT_REQ), new DecoderFunc(DecodeCS_SHOP_BUY_ACTION_POINT_REQ));
        SGDP.GetInstance().AddEncode_Decode(3302, new EncoderFunc(EncodeSC_SHOP_BUY_ACTION_POINT_ACK), new DecoderFunc(DecodeSC_SHOP_BUY_ACTION_POINT_ACK));
        SGDP.GetInstance().AddEncode_Decode(3303, new EncoderFunc(EncodeCS_SHOP_EP_REMAINTIME_REQ), new DecoderFunc(DecodeCS_SHOP_EP_REMAINTIME_REQ));
        SGDP.GetInstance().AddEncode_Decode(3304, new EncoderFunc(EncodeSC_SHOP_EP_REMAINTIME_ACK), new DecoderFunc(DecodeSC_SHOP_EP_REMAINTIME_ACK));

        // In 3310–3314, three SC_ pet-info notifications (CHEAP, EXPENSIVE, AVATAR) surround the
        // buy request/ack pair at 3312/3313, and AVATAR comes last at 3314.
        SGDP.GetInstance().AddEncode_Decode(3310, new EncoderFunc(EncodeSC_SHOP_BUY_PET_INFO_CHEAP_NTF), new DecoderFunc(DecodeSC_SHOP_BUY_PET_INFO_CHEAP_NTF));
        SGDP.GetInstance().AddEncode_Decode(3311, new EncoderFunc(EncodeSC_SHOP_BUY_PET_INFO_EXPENSIVE_NTF), new DecoderFunc(DecodeSC_SHOP_BUY_PET_INFO_EXPENSIVE_NTF));
        SGDP.GetInstance().AddEncode_Decode(3312, new EncoderFunc(EncodeCS_SHOP_BUY_PET_REQ), new DecoderFunc(DecodeCS_SHOP_BUY_PET_REQ));
        SGDP.GetInstance().AddEncode_Decode(3313, new EncoderFunc(EncodeSC_SHOP_BUY_PET_ACK), new DecoderFunc(DecodeSC_SHOP_BUY_PET_ACK));
        SGDP.GetInstance().AddEncode_Decode(3314, new EncoderFunc(EncodeSC_SHOP_BUY_PET_INFO_AVATAR_NTF), new DecoderFunc(DecodeSC_SHOP_BUY_PET_INFO_AVATAR_NTF));

        // The goods list and goods purchase use two even/odd pairs, 3320/3321 and 3322/3323.
        SGDP.GetInstance().AddEncode_Decode(3320, new EncoderFunc(EncodeCS_SHOP_GET_GOODSLIST_REQ), new DecoderFunc(DecodeCS_SHOP_GET_GOODSLIST_REQ));
        SGDP.GetInstance().AddEncode_Decode(3321, new EncoderFunc(EncodeSC_SHOP_GET_GOODSLIST_ACK), new DecoderFunc(DecodeSC_SHOP_GET_GOODSLIST_ACK));
        SGDP.GetInstance().AddEncode_Decode(3322, new EncoderFunc(EncodeCS_SHOP_BUY_GOODS_REQ), new DecoderFunc(DecodeCS_SHOP_BUY_GOODS_REQ));
        SGDP.GetInstance().AddEncode_Decode(3323, new EncoderFunc(EncodeSC_SHOP_BUY_GOODS_ACK), new DecoderFunc(DecodeSC_SHOP_BUY_GOODS_ACK));

        // The package ids follow the same four-id layout as goods: info request/ack at 3330/3331,
        // buy request/ack at 3332/3333.
        SGDP.GetInstance().AddEncode_Decode(3330, new EncoderFunc(EncodeCS_SHOP_PACKAGE_INFO_REQ), new DecoderFunc(DecodeCS_SHOP_PACKAGE_INFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(3331, new EncoderFunc(EncodeSC_SHOP_PACKAGE_INFO_ACK), new DecoderFunc(DecodeSC_SHOP_PACKAGE_INFO_ACK));
        SGDP.GetInstance().AddEncode_Decode(3332, new EncoderFunc(EncodeCS_SHOP_BUY_PACKAGE_REQ), new DecoderFunc(DecodeCS_SHOP_BUY_PACKAGE_REQ));
        SGDP.GetInstance().AddEncode_Decode(3333, new EncoderFunc(EncodeSC_SHOP_BUY_PACKAGE_ACK), new DecoderFunc(DecodeSC_SHOP_BUY_PACKAGE_ACK));

        // The GATCHA names fill 3340–3351 with no gap, twelve ids. The list request at 3340 is
        // followed by two SC_ notifications, 3341 and 3342, rather than an _ACK.
        SGDP.GetInstance().AddEncode_Decode(3340, new EncoderFunc(EncodeCS_SHOP_GATCHA_LIST_REQ), new DecoderFunc(DecodeCS_SHOP_GATCHA_LIST_REQ));
        SGDP.GetInstance().AddEncode_Decode(3341, new EncoderFunc(EncodeSC_SHOP_GATCHA_LIST_NTF), new DecoderFunc(DecodeSC_SHOP_GATCHA_LIST_NTF));
        SGDP.GetInstance().AddEncode_Decode(3342, new EncoderFunc(EncodeSC_SHOP_GATCHA_UPDATE_NTF), new DecoderFunc(DecodeSC_SHOP_GATCHA_UPDATE_NTF));
        SGDP.GetInstance().AddEncode_Decode(3343, new EncoderFunc(EncodeCS_SHOP_GATCHA_DETAIL_REQ), new DecoderFunc(DecodeCS_SHOP_GATCHA_DETAIL_REQ));
        SGDP.GetInstance().AddEncode_Decode(3344, new EncoderFunc(EncodeSC_SHOP_GATCHA_DETAIL_ACK), new DecoderFunc(DecodeSC_SHOP_GATCHA_DETAIL_ACK));
        SGDP.GetInstance().AddEncode_Decode(3345, new EncoderFunc(EncodeCS_SHOP_GATCHA_BUY_REQ), new DecoderFunc(DecodeCS_SHOP_GATCHA_BUY_REQ));
        SGDP.GetInstance().AddEncode_Decode(3346, new EncoderFunc(EncodeSC_SHOP_GATCHA_BUY_ACK), new DecoderFunc(DecodeSC_SHOP_GATCHA_BUY_ACK));
        SGDP.GetInstance().AddEncode_Decode(3347, new EncoderFunc(EncodeCS_SHOP_GATCHA_RETRY_REQ), new DecoderFunc(DecodeCS_SHOP_GATCHA_RETRY_REQ));
        SGDP.GetInstance().AddEncode_Decode(3348, new EncoderFunc(EncodeSC_SHOP_GATCHA_RETRY_ACK), new DecoderFunc(DecodeSC_SHOP_GATCHA_RETRY_ACK));
        // RETRY_ALL_REQ at 3349 has no _ACK of its own, so PROVIDE_REQ/PROVIDE_ACK land on
        // 3350/3351, with the request on the even id.
        SGDP.GetInstance().AddEncode_Decode(3349, new EncoderFunc(EncodeCS_SHOP_GATCHA_RETRY_ALL_REQ), new DecoderFunc(DecodeCS_SHOP_GATCHA_RETRY_ALL_REQ));
        SGDP.GetInstance().AddEncode_Decode(3350, new EncoderFunc(EncodeCS_SHOP_GATCHA_PROVIDE_REQ), new DecoderFunc(DecodeCS_SHOP_GATCHA_PROVIDE_REQ));
        SGDP.GetInstance().AddEncode_Decode(3351, new EncoderFunc(EncodeSC_SHOP_GATCHA_PROVIDE_ACK), new DecoderFunc(DecodeSC_SHOP_GATCHA_PROVIDE_ACK));

        // The PvP ids run from 3400 to 3421 with no gap. Up to 3415 every request is even and
        // every ack odd; PVP_TIME_NTF at 3416 then shifts GET_PVP_ROLE_INFO to 3417/3418, odd
        // request and even ack.
        SGDP.GetInstance().AddEncode_Decode(3400, new EncoderFunc(EncodeCS_SELF_PVP_PRO_REQ), new DecoderFunc(DecodeCS_SELF_PVP_PRO_REQ));
        SGDP.GetInstance().AddEncode_Decode(3401, new EncoderFunc(EncodeSC_SELF_PVP_PRO_ACK), new DecoderFunc(DecodeSC_SELF_PVP_PRO_ACK));
        SGDP.GetInstance().AddEncode_Decode(3402, new EncoderFunc(EncodeCS_GET_PVP_MATCH_REQ), new DecoderFunc(DecodeCS_GET_PVP_MATCH_REQ));
        SGDP.GetInstance().AddEncode_Decode(3403, new EncoderFunc(EncodeSC_GET_PVP_MATCH_ACK), new DecoderFunc(DecodeSC_GET_PVP_MATCH_ACK));
        SGDP.GetInstance().AddEncode_Decode(3404, new EncoderFunc(EncodeCS_ENTER_PVP_REQ), new DecoderFunc(DecodeCS_ENTER_PVP_REQ));
        SGDP.GetInstance().AddEncode_Decode(3405, new EncoderFunc(EncodeSC_ENTER_PVP_ACK), new DecoderFunc(DecodeSC_ENTER_PVP_ACK));
        // The _RETULT_ spelling is part of the method names on this line and the next. Encode and
        // Decode must be written exactly this way to bind, and both lines use it consistently.
        SGDP.GetInstance().AddEncode_Decode(3406, new EncoderFunc(EncodeCS_PVP_RETULT_REQ), new DecoderFunc(DecodeCS_PVP_RETULT_REQ));
        SGDP.GetInstance().AddEncode_Decode(3407, new EncoderFunc(EncodeSC_PVP_RETULT_ACK), new DecoderFunc(DecodeSC_PVP_RETULT_ACK));
        SGDP.GetInstance().AddEncode_Decode(3408, new EncoderFunc(EncodeCS_GET_RANK_LIST_REQ), new DecoderFunc(DecodeCS_GET_RANK_LIST_REQ));
        SGDP.GetInstance().AddEncode_Decode(3409, new EncoderFunc(EncodeSC_GET_RANK_LIST_ACK), new DecoderFunc(DecodeSC_GET_RANK_LIST_ACK));
        SGDP.GetInstance().AddEncode_Decode(3410, new EncoderFunc(EncodeCS_GET_PVP_MILITARY_REWARD_REQ), new DecoderFunc(DecodeCS_GET_PVP_MILITARY_REWARD_REQ));
        SGDP.GetInstance().AddEncode_Decode(3411, new EncoderFunc(EncodeSC_GET_PVP_MILITARY_REWARD_ACK), new DecoderFunc(DecodeSC_GET_PVP_MILITARY_REWARD_ACK));
        SGDP.GetInstance().AddEncode_Decode(3412, new EncoderFunc(EncodeCS_GET_PVP_REPUTE_REWARD_REQ), new DecoderFunc(DecodeCS_GET_PVP_REPUTE_REWARD_REQ));
        SGDP.GetInstance().AddEncode_Decode(3413, new EncoderFunc(EncodeSC_GET_PVP_REPUTE_REWARD_ACK), new DecoderFunc(DecodeSC_GET_PVP_REPUTE_REWARD_ACK));
        SGDP.GetInstance().AddEncode_Decode(3414, new EncoderFunc(EncodeCS_PVP_BUY_CHALLENGE_TIMES_REQ), new DecoderFunc(DecodeCS_PVP_BUY_CHALLENGE_TIMES_REQ));
        SGDP.GetInstance().AddEncode_Decode(3415, new EncoderFunc(EncodeSC_PVP_BUY_CHALLENGE_TIMES_ACK), new DecoderFunc(DecodeSC_PVP_BUY_CHALLENGE_TIMES_ACK));
        SGDP.GetInstance().AddEncode_Decode(3416, new EncoderFunc(EncodeSC_PVP_TIME_NTF), new DecoderFunc(DecodeSC_PVP_TIME_NTF));
        SGDP.GetInstance().AddEncode_Decode(3417, new EncoderFunc(EncodeCS_GET_PVP_ROLE_INFO_REQ), new DecoderFunc(DecodeCS_GET_PVP_ROLE_INFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(3418, new EncoderFunc(EncodeSC_GET_PVP_ROLE_INFO_ACK), new DecoderFunc(DecodeSC_GET_PVP_ROLE_INFO_ACK));

        // The PvP card ids 3419–3421 follow the notify-then-open layout used again for the sky
        // cards at 3867–3869: an SC_ card notification, then an open request and ack.
        SGDP.GetInstance().AddEncode_Decode(3419, new EncoderFunc(EncodeSC_PVP_CARD_NTF), new DecoderFunc(DecodeSC_PVP_CARD_NTF));
        SGDP.GetInstance().AddEncode_Decode(3420, new EncoderFunc(EncodeCS_PVP_OPEN_CARD_REQ), new DecoderFunc(DecodeCS_PVP_OPEN_CARD_REQ));
        SGDP.GetInstance().AddEncode_Decode(3421, new EncoderFunc(EncodeSC_PVP_OPEN_CARD_ACK), new DecoderFunc(DecodeSC_PVP_OPEN_CARD_ACK));

        // The VIP ids split into sub-runs at 3500, 3520, 3530, 3540, 3550 and 3560, each beginning
        // on a multiple of ten. 3502–3519 are skipped.
        SGDP.GetInstance().AddEncode_Decode(3500, new EncoderFunc(EncodeSC_VIP_INFO_NTF), new DecoderFunc(DecodeSC_VIP_INFO_NTF));
        SGDP.GetInstance().AddEncode_Decode(3501, new EncoderFunc(EncodeSC_VIP_RMBINFO_NTF), new DecoderFunc(DecodeSC_VIP_RMBINFO_NTF));

        // Month-card traffic is one notification at 3520 followed by a get-item request/ack at
        // 3521/3522.
        SGDP.GetInstance().AddEncode_Decode(3520, new EncoderFunc(EncodeSC_VIP_MONTHCARD_NTF), new DecoderFunc(DecodeSC_VIP_MONTHCARD_NTF));
        SGDP.GetInstance().AddEncode_Decode(3521, new EncoderFunc(EncodeCS_VIP_MONTHCARD_GETITEM_REQ), new DecoderFunc(DecodeCS_VIP_MONTHCARD_GETITEM_REQ));
        SGDP.GetInstance().AddEncode_Decode(3522, new EncoderFunc(EncodeSC_VIP_MONTHCARD_GETITEM_ACK), new DecoderFunc(DecodeSC_VIP_MONTHCARD_GETITEM_ACK));

        // FIRST_PAY_GIFT uses three ids (request 3530, ack 3531, notification 3532); VIP_PAY_NTF
        // at 3533 closes the run.
        SGDP.GetInstance().AddEncode_Decode(3530, new EncoderFunc(EncodeCS_VIP_FIRST_PAY_GIFT_REQ), new DecoderFunc(DecodeCS_VIP_FIRST_PAY_GIFT_REQ));
        SGDP.GetInstance().AddEncode_Decode(3531, new EncoderFunc(EncodeSC_VIP_FIRST_PAY_GIFT_ACK), new DecoderFunc(DecodeSC_VIP_FIRST_PAY_GIFT_ACK));
        SGDP.GetInstance().AddEncode_Decode(3532, new EncoderFunc(EncodeSC_VIP_FIRST_PAY_GIFT_NTF), new DecoderFunc(DecodeSC_VIP_FIRST_PAY_GIFT_NTF));
        SGDP.GetInstance().AddEncode_Decode(3533, new EncoderFunc(EncodeSC_VIP_PAY_NTF), new DecoderFunc(DecodeSC_VIP_PAY_NTF));

        // The HONGBAO names take 3540–3543 as two request-first pairs. Each request has an
        // odd-placed reply: an _NTF at 3541 and an _ACK at 3543.
        SGDP.GetInstance().AddEncode_Decode(3540, new EncoderFunc(EncodeCS_VIP_HONGBAO_REQ), new DecoderFunc(DecodeCS_VIP_HONGBAO_REQ));
        SGDP.GetInstance().AddEncode_Decode(3541, new EncoderFunc(EncodeSC_VIP_HONGBAO_NTF), new DecoderFunc(DecodeSC_VIP_HONGBAO_NTF));
        SGDP.GetInstance().AddEncode_Decode(3542, new EncoderFunc(EncodeCS_VIP_HONGBAO_RECEIVE_REQ), new DecoderFunc(DecodeCS_VIP_HONGBAO_RECEIVE_REQ));
        SGDP.GetInstance().AddEncode_Decode(3543, new EncoderFunc(EncodeSC_VIP_HONGBAO_RECEIVE_ACK), new DecoderFunc(DecodeSC_VIP_HONGBAO_RECEIVE_ACK));

        // PAYINFO and PACKAGE are even/odd request/ack pairs on 3550–3553.
        SGDP.GetInstance().AddEncode_Decode(3550, new EncoderFunc(EncodeCS_VIP_PAYINFO_REQ), new DecoderFunc(DecodeCS_VIP_PAYINFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(3551, new EncoderFunc(EncodeSC_VIP_PAYINFO_ACK), new DecoderFunc(DecodeSC_VIP_PAYINFO_ACK));
        SGDP.GetInstance().AddEncode_Decode(3552, new EncoderFunc(EncodeCS_VIP_PACKAGE_REQ), new DecoderFunc(DecodeCS_VIP_PACKAGE_REQ));
        SGDP.GetInstance().AddEncode_Decode(3553, new EncoderFunc(EncodeSC_VIP_PACKAGE_ACK), new DecoderFunc(DecodeSC_VIP_PACKAGE_ACK));

        // The payment ids are PAY_BEGIN at 3560/3561 and PAY_END at 3562/3563. 3564 is skipped
        // before the two SC_ notifications at 3565 and 3566.
        SGDP.GetInstance().AddEncode_Decode(3560, new EncoderFunc(EncodeCS_PAY_BEGIN_REQ), new DecoderFunc(DecodeCS_PAY_BEGIN_REQ));
        SGDP.GetInstance().AddEncode_Decode(3561, new EncoderFunc(EncodeSC_PAY_BEGIN_ACK), new DecoderFunc(DecodeSC_PAY_BEGIN_ACK));
        SGDP.GetInstance().AddEncode_Decode(3562, new EncoderFunc(EncodeCS_PAY_END_REQ), new DecoderFunc(DecodeCS_PAY_END_REQ));
        SGDP.GetInstance().AddEncode_Decode(3563, new EncoderFunc(EncodeSC_PAY_END_ACK), new DecoderFunc(DecodeSC_PAY_END_ACK));
        SGDP.GetInstance().AddEncode_Decode(3565, new EncoderFunc(EncodeSC_PAY_PRODUCT_INFO_NTF), new DecoderFunc(DecodeSC_PAY_PRODUCT_INFO_NTF));
        SGDP.GetInstance().AddEncode_Decode(3566, new EncoderFunc(EncodeSC_PAY_VERIFYING_NTF), new DecoderFunc(DecodeSC_PAY_VERIFYING_NTF));

        // Sign-in gifts use 3600–3604. A notification leads, then two even/odd request/ack pairs,
        // SIGN at 3601/3602 and SIGN_LIST at 3603/3604.
        SGDP.GetInstance().AddEncode_Decode(3600, new EncoderFunc(EncodeSC_GIFT_SIGN_NTF), new DecoderFunc(DecodeSC_GIFT_SIGN_NTF));
        SGDP.GetInstance().AddEncode_Decode(3601, new EncoderFunc(EncodeCS_GIFT_SIGN_REQ), new DecoderFunc(DecodeCS_GIFT_SIGN_REQ));
        SGDP.GetInstance().AddEncode_Decode(3602, new EncoderFunc(EncodeSC_GIFT_SIGN_ACK), new DecoderFunc(DecodeSC_GIFT_SIGN_ACK));
        SGDP.GetInstance().AddEncode_Decode(3603, new EncoderFunc(EncodeCS_GIFT_SIGN_LIST_REQ), new DecoderFunc(DecodeCS_GIFT_SIGN_LIST_REQ));
        SGDP.GetInstance().AddEncode_Decode(3604, new EncoderFunc(EncodeSC_GIFT_SIGN_LIST_ACK), new DecoderFunc(DecodeSC_GIFT_SIGN_LIST_ACK));

        // GIFT_LEVEL is an SC_ notification at 3610 and a CS_ name at 3611 with no _REQ suffix;
        // they are paired by stem, not by suffix.
        SGDP.GetInstance().AddEncode_Decode(3610, new EncoderFunc(EncodeSC_GIFT_LEVEL_NTF), new DecoderFunc(DecodeSC_GIFT_LEVEL_NTF));
        SGDP.GetInstance().AddEncode_Decode(3611, new EncoderFunc(EncodeCS_GIFT_LEVEL), new DecoderFunc(DecodeCS_GIFT_LEVEL));

        // The GIFT_DAY run 3620–3625 has two CS_ requests, SCORE at 3622 and BOX at 3623. Only BOX
        // has a matching _ACK, at 3624, followed by a BOX notification at 3625.
        SGDP.GetInstance().AddEncode_Decode(3620, new EncoderFunc(EncodeSC_GIFT_DAY_NTF), new DecoderFunc(DecodeSC_GIFT_DAY_NTF));
        SGDP.GetInstance().AddEncode_Decode(3621, new EncoderFunc(EncodeSC_GIFT_DAY_UPD), new DecoderFunc(DecodeSC_GIFT_DAY_UPD));
        SGDP.GetInstance().AddEncode_Decode(3622, new EncoderFunc(EncodeCS_GIFT_DAY_SCORE_REQ), new DecoderFunc(DecodeCS_GIFT_DAY_SCORE_REQ));
        SGDP.GetInstance().AddEncode_Decode(3623, new EncoderFunc(EncodeCS_GIFT_DAY_BOX_REQ), new DecoderFunc(DecodeCS_GIFT_DAY_BOX_REQ));
        SGDP.GetInstance().AddEncode_Decode(3624, new EncoderFunc(EncodeSC_GIFT_DAY_BOX_ACK), new DecoderFunc(DecodeSC_GIFT_DAY_BOX_ACK));
        SGDP.GetInstance().AddEncode_Decode(3625, new EncoderFunc(EncodeSC_GIFT_DAY_BOX_NTF), new DecoderFunc(DecodeSC_GIFT_DAY_BOX_NTF));

        // JIHUOMA and COUPON are two request/ack pairs on 3660–3663.
        SGDP.GetInstance().AddEncode_Decode(3660, new EncoderFunc(EncodeCS_GIFT_JIHUOMA_REQ), new DecoderFunc(DecodeCS_GIFT_JIHUOMA_REQ));
        SGDP.GetInstance().AddEncode_Decode(3661, new EncoderFunc(EncodeSC_GIFT_JIHUOMA_ACK), new DecoderFunc(DecodeSC_GIFT_JIHUOMA_ACK));
        SGDP.GetInstance().AddEncode_Decode(3662, new EncoderFunc(EncodeCS_GIFT_COUPON_REQ), new DecoderFunc(DecodeCS_GIFT_COUPON_REQ));
        SGDP.GetInstance().AddEncode_Decode(3663, new EncoderFunc(EncodeSC_GIFT_COUPON_ACK), new DecoderFunc(DecodeSC_GIFT_COUPON_ACK));

        // The EP gift ids 3670–3673 are two even/odd request/ack pairs, info then receive.
        SGDP.GetInstance().AddEncode_Decode(3670, new EncoderFunc(EncodeCS_GIFT_EP_INFO_REQ), new DecoderFunc(DecodeCS_GIFT_EP_INFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(3671, new EncoderFunc(EncodeSC_GIFT_EP_INFO_ACK), new DecoderFunc(DecodeSC_GIFT_EP_INFO_ACK));
        SGDP.GetInstance().AddEncode_Decode(3672, new EncoderFunc(EncodeCS_GIFT_RECEIVE_EP_REQ), new DecoderFunc(DecodeCS_GIFT_RECEIVE_EP_REQ));
        SGDP.GetInstance().AddEncode_Decode(3673, new EncoderFunc(EncodeSC_GIFT_RECEIVE_EP_ACK), new DecoderFunc(DecodeSC_GIFT_RECEIVE_EP_ACK));

        // The WB_ names fill 3700–3711, twelve ids with no gap. Every pair here puts the request
        // on the even id, except KILLED_NTF at 3706 and RUN_NTF at 3707, which are unpaired
        // notifications.
        SGDP.GetInstance().AddEncode_Decode(3700, new EncoderFunc(EncodeCS_WB_INFO_REFRESH_REQ), new DecoderFunc(DecodeCS_WB_INFO_REFRESH_REQ));
        SGDP.GetInstance().AddEncode_Decode(3701, new EncoderFunc(EncodeSC_WB_INFO_REFRESH_ACK), new DecoderFunc(DecodeSC_WB_INFO_REFRESH_ACK));
        SGDP.GetInstance().AddEncode_Decode(3702, new EncoderFunc(EncodeCS_WB_ADD_BUF_REQ), new DecoderFunc(DecodeCS_WB_ADD_BUF_REQ));
        SGDP.GetInstance().AddEncode_Decode(3703, new EncoderFunc(EncodeSC_WB_ADD_BUF_ACK), new DecoderFunc(DecodeSC_WB_ADD_BUF_ACK));
        SGDP.GetInstance().AddEncode_Decode(3704, new EncoderFunc(EncodeCS_WB_RELIVE_REQ), new DecoderFunc(DecodeCS_WB_RELIVE_REQ));
        SGDP.GetInstance().AddEncode_Decode(3705, new EncoderFunc(EncodeSC_WB_RELIVE_ACK), new DecoderFunc(DecodeSC_WB_RELIVE_ACK));
        SGDP.GetInstance().AddEncode_Decode(3706, new EncoderFunc(EncodeSC_WB_KILLED_NTF), new DecoderFunc(DecodeSC_WB_KILLED_NTF));
        SGDP.GetInstance().AddEncode_Decode(3707, new EncoderFunc(EncodeSC_WB_RUN_NTF), new DecoderFunc(DecodeSC_WB_RUN_NTF));
        // WB_ENTER at 3708/3709 and WB_RESULT at 3710/3711 resume even-request, odd-ack after the
        // two notifications.
        SGDP.GetInstance().AddEncode_Decode(3708, new EncoderFunc(EncodeCS_WB_ENTER_REQ), new DecoderFunc(DecodeCS_WB_ENTER_REQ));
        SGDP.GetInstance().AddEncode_Decode(3709, new EncoderFunc(EncodeSC_WB_ENTER_ACK), new DecoderFunc(DecodeSC_WB_ENTER_ACK));
        SGDP.GetInstance().AddEncode_Decode(3710, new EncoderFunc(EncodeCS_WB_RESULT_REQ), new DecoderFunc(DecodeCS_WB_RESULT_REQ));
        SGDP.GetInstance().AddEncode_Decode(3711, new EncoderFunc(EncodeSC_WB_RESULT_ACK), new DecoderFunc(DecodeSC_WB_RESULT_ACK));

        // The bullet-screen pair at 3720/3721 is the last WB_ entry. The role-rank ids start on
        // the very next line with no blank line between, so the visual grouping does not mark the
        // band change at 3800.
        SGDP.GetInstance().AddEncode_Decode(3720, new EncoderFunc(EncodeCS_WB_BULLET_SCREEN_REQ), new DecoderFunc(DecodeCS_WB_BULLET_SCREEN_REQ));
        SGDP.GetInstance().AddEncode_Decode(3721, new EncoderFunc(EncodeSC_WB_BULLET_SCREEN_ACK), new DecoderFunc(DecodeSC_WB_BULLET_SCREEN_ACK));
        // Rank requests use 3800/3801 and 3810–3813. Ids 3802–3809 are skipped, so ROLE_RANK and
        // RANK_LIST are ten apart.
        SGDP.GetInstance().AddEncode_Decode(3800, new EncoderFunc(EncodeCS_ROLE_RANK_REQ), new DecoderFunc(DecodeCS_ROLE_RANK_REQ));
        SGDP.GetInstance().AddEncode_Decode(3801, new EncoderFunc(EncodeSC_ROLE_RANK_ACK), new DecoderFunc(DecodeSC_ROLE_RANK_ACK));
        SGDP.GetInstance().AddEncode_Decode(3810, new EncoderFunc(EncodeCS_RANK_LIST_REQ), new DecoderFunc(DecodeCS_RANK_LIST_REQ));
        SGDP.GetInstance().AddEncode_Decode(3811, new EncoderFunc(EncodeSC_RANK_LIST_ACK), new DecoderFunc(DecodeSC_RANK_LIST_ACK));
        SGDP.GetInstance().AddEncode_Decode(3812, new EncoderFunc(EncodeCS_RANK_REWARD_DATA_REQ), new DecoderFunc(DecodeCS_RANK_REWARD_DATA_REQ));
        SGDP.GetInstance().AddEncode_Decode(3813, new EncoderFunc(EncodeSC_RANK_REWARD_DATA_ACK), new DecoderFunc(DecodeSC_RANK_REWARD_DATA_ACK));

        // The SKY_ names run from 3850 to 3871, with 3856–3859 and 3863 skipped. The war and
        // revenge stems each use a request, an ack and a CS_ _RESULT_RPT, at 3853–3855 and
        // 3860–3862.
        SGDP.GetInstance().AddEncode_Decode(3850, new EncoderFunc(EncodeCS_SKY_RANK_RECORD_REQ), new DecoderFunc(DecodeCS_SKY_RANK_RECORD_REQ));
        SGDP.GetInstance().AddEncode_Decode(3851, new EncoderFunc(EncodeSC_SKY_RANK_RECORD_NTF), new DecoderFunc(DecodeSC_SKY_RANK_RECORD_NTF));
        SGDP.GetInstance().AddEncode_Decode(3852, new EncoderFunc(EncodeCS_SKY_RANK_SELF_NTF), new DecoderFunc(DecodeCS_SKY_RANK_SELF_NTF));
        SGDP.GetInstance().AddEncode_Decode(3853, new EncoderFunc(EncodeCS_SKY_RANK_WAR_REQ), new DecoderFunc(DecodeCS_SKY_RANK_WAR_REQ));
        SGDP.GetInstance().AddEncode_Decode(3854, new EncoderFunc(EncodeSC_SKY_RANK_WAR_ACK), new DecoderFunc(DecodeSC_SKY_RANK_WAR_ACK));
        SGDP.GetInstance().AddEncode_Decode(3855, new EncoderFunc(EncodeCS_SKY_RANK_WAR_RESULT_RPT), new DecoderFunc(DecodeCS_SKY_RANK_WAR_RESULT_RPT));
        SGDP.GetInstance().AddEncode_Decode(3860, new EncoderFunc(EncodeCS_SKY_RANK_REVENGE_REQ), new DecoderFunc(DecodeCS_SKY_RANK_REVENGE_REQ));
        SGDP.GetInstance().AddEncode_Decode(3861, new EncoderFunc(EncodeSC_SKY_RANK_REVENGE_ACK), new DecoderFunc(DecodeSC_SKY_RANK_REVENGE_ACK));
        SGDP.GetInstance().AddEncode_Decode(3862, new EncoderFunc(EncodeCS_SKY_RANK_REVENGE_RESULT_RPT), new DecoderFunc(DecodeCS_SKY_RANK_REVENGE_RESULT_RPT));
        // WORSHIP_RPT at 3864 and BUY_RPT at 3865 are CS_ reports, and 3866 is a CS_ name ending
        // in _ACK. So the _ACK suffix here does not come with the SC_ prefix it has almost
        // everywhere else.
        SGDP.GetInstance().AddEncode_Decode(3864, new EncoderFunc(EncodeCS_SKY_RANK_WORSHIP_RPT), new DecoderFunc(DecodeCS_SKY_RANK_WORSHIP_RPT));
        SGDP.GetInstance().AddEncode_Decode(3865, new EncoderFunc(EncodeCS_SKY_RANK_BUY_RPT), new DecoderFunc(DecodeCS_SKY_RANK_BUY_RPT));
        SGDP.GetInstance().AddEncode_Decode(3866, new EncoderFunc(EncodeCS_SKY_RANK_BUY_ACK), new DecoderFunc(DecodeCS_SKY_RANK_BUY_ACK));
        // The sky card ids 3867–3869 repeat the PvP card layout at 3419–3421, and SKY_WAR_BUY
        // closes the band with a pair at 3870/3871.
        SGDP.GetInstance().AddEncode_Decode(3867, new EncoderFunc(EncodeSC_SKY_CARD_NTF), new DecoderFunc(DecodeSC_SKY_CARD_NTF));
        SGDP.GetInstance().AddEncode_Decode(3868, new EncoderFunc(EncodeCS_SKY_OPEN_CARD_REQ), new DecoderFunc(DecodeCS_SKY_OPEN_CARD_REQ));
        SGDP.GetInstance().AddEncode_Decode(3869, new EncoderFunc(EncodeSC_SKY_OPEN_CARD_ACK), new DecoderFunc(DecodeSC_SKY_OPEN_CARD_ACK));
        SGDP.GetInstance().AddEncode_Decode(3870, new EncoderFunc(EncodeCS_SKY_WAR_BUY_REQ), new DecoderFunc(DecodeCS_SKY_WAR_BUY_REQ));
        SGDP.GetInstance().AddEncode_Decode(3871, new EncoderFunc(EncodeSC_SKY_WAR_BUY_ACK), new DecoderFunc(DecodeSC_SKY_WAR_BUY_ACK));

        // The PT_, MD_ and FD_ bands share one four-id layout at 3900, 4000 and 4100: base-info
        // request/ack at offsets 0 and 1, buy-times request/ack at offsets 2 and 3. For example,
        // the MD_ buy-times ack lands on 4000 + 3 = 4003.
        SGDP.GetInstance().AddEncode_Decode(3900, new EncoderFunc(EncodeCS_GET_PT_BASEINFO_REQ), new DecoderFunc(DecodeCS_GET_PT_BASEINFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(3901, new EncoderFunc(EncodeSC_GET_PT_BASEINFO_ACK), new DecoderFunc(DecodeSC_GET_PT_BASEINFO_ACK));
        SGDP.GetInstance().AddEncode_Decode(3902, new EncoderFunc(EncodeCS_BUY_PT_TIMES_REQ), new DecoderFunc(DecodeCS_BUY_PT_TIMES_REQ));
        SGDP.GetInstance().AddEncode_Decode(3903, new EncoderFunc(EncodeSC_BUY_PT_TIMES_ACK), new DecoderFunc(DecodeSC_BUY_PT_TIMES_ACK));

        // The MD_ band is the second instance of that layout, 4000–4003.
        SGDP.GetInstance().AddEncode_Decode(4000, new EncoderFunc(EncodeCS_GET_MD_BASEINFO_REQ), new DecoderFunc(DecodeCS_GET_MD_BASEINFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(4001, new EncoderFunc(EncodeSC_GET_MD_BASEINFO_ACK), new DecoderFunc(DecodeSC_GET_MD_BASEINFO_ACK));
        SGDP.GetInstance().AddEncode_Decode(4002, new EncoderFunc(EncodeCS_BUY_MD_TIMES_REQ), new DecoderFunc(DecodeCS_BUY_MD_TIMES_REQ));
        SGDP.GetInstance().AddEncode_Decode(4003, new EncoderFunc(EncodeSC_BUY_MD_TIMES_ACK), new DecoderFunc(DecodeSC_BUY_MD_TIMES_ACK));

        // The FD_ band is the third instance, 4100–4103. 4104–4199 are skipped before the guild
        // band.
        SGDP.GetInstance().AddEncode_Decode(4100, new EncoderFunc(EncodeCS_GET_FD_BASEINFO_REQ), new DecoderFunc(DecodeCS_GET_FD_BASEINFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(4101, new EncoderFunc(EncodeSC_GET_FD_BASEINFO_ACK), new DecoderFunc(DecodeSC_GET_FD_BASEINFO_ACK));
        SGDP.GetInstance().AddEncode_Decode(4102, new EncoderFunc(EncodeCS_BUY_FD_TIMES_REQ), new DecoderFunc(DecodeCS_BUY_FD_TIMES_REQ));
        SGDP.GetInstance().AddEncode_Decode(4103, new EncoderFunc(EncodeSC_BUY_FD_TIMES_ACK), new DecoderFunc(DecodeSC_BUY_FD_TIMES_ACK));

        // The guild band runs 4200 to 4299 with a few gaps, 4209, 4217, 4244–4249, 4251–4252,
        // 4257–4259 and 4274. GUILD_INFO_REQ at 4200 is directly followed by GUILD_LIST_REQ at
        // 4201, so the first two ids are both requests.
        SGDP.GetInstance().AddEncode_Decode(4200, new EncoderFunc(EncodeCS_GUILD_INFO_REQ), new DecoderFunc(DecodeCS_GUILD_INFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(4201, new EncoderFunc(EncodeCS_GUILD_LIST_REQ), new DecoderFunc(DecodeCS_GUILD_LIST_REQ));
        SGDP.GetInstance().AddEncode_Decode(4202, new EncoderFunc(EncodeSC_GUILD_LIST_ACK), new DecoderFunc(DecodeSC_GUILD_LIST_ACK));
        // ENTER, CREATE and LEAVE are three odd-request, even-ack pairs at 4203–4208.
        SGDP.GetInstance().AddEncode_Decode(4203, new EncoderFunc(EncodeCS_GUILD_ENTER_REQ), new DecoderFunc(DecodeCS_GUILD_ENTER_REQ));
        SGDP.GetInstance().AddEncode_Decode(4204, new EncoderFunc(EncodeSC_GUILD_ENTER_ACK), new DecoderFunc(DecodeSC_GUILD_ENTER_ACK));
        SGDP.GetInstance().AddEncode_Decode(4205, new EncoderFunc(EncodeCS_GUILD_CREATE_REQ), new DecoderFunc(DecodeCS_GUILD_CREATE_REQ));
        SGDP.GetInstance().AddEncode_Decode(4206, new EncoderFunc(EncodeSC_GUILD_CREATE_ACK), new DecoderFunc(DecodeSC_GUILD_CREATE_ACK));
        SGDP.GetInstance().AddEncode_Decode(4207, new EncoderFunc(EncodeCS_GUILD_LEAVE_REQ), new DecoderFunc(DecodeCS_GUILD_LEAVE_REQ));
        SGDP.GetInstance().AddEncode_Decode(4208, new EncoderFunc(EncodeSC_GUILD_LEAVE_ACK), new DecoderFunc(DecodeSC_GUILD_LEAVE_ACK));
        // GUILD_BASEINFO_ACK at 4210 has no request with the BASEINFO stem; after it, 4211–4216
        // resume odd-request, even-ack for log, notice and aim.
        SGDP.GetInstance().AddEncode_Decode(4210, new EncoderFunc(EncodeSC_GUILD_BASEINFO_ACK), new DecoderFunc(DecodeSC_GUILD_BASEINFO_ACK));
        SGDP.GetInstance().AddEncode_Decode(4211, new EncoderFunc(EncodeCS_GUILD_LOG_REQ), new DecoderFunc(DecodeCS_GUILD_LOG_REQ));
        SGDP.GetInstance().AddEncode_Decode(4212, new EncoderFunc(EncodeSC_GUILD_LOG_ACK), new DecoderFunc(DecodeSC_GUILD_LOG_ACK));
        SGDP.GetInstance().AddEncode_Decode(4213, new EncoderFunc(EncodeCS_GUILD_CHANGE_NOTICE_REQ), new DecoderFunc(DecodeCS_GUILD_CHANGE_NOTICE_REQ));
        SGDP.GetInstance().AddEncode_Decode(4214, new EncoderFunc(EncodeSC_GUILD_CHANGE_NOTICE_ACK), new DecoderFunc(DecodeSC_GUILD_CHANGE_NOTICE_ACK));
        SGDP.GetInstance().AddEncode_Decode(4215, new EncoderFunc(EncodeCS_GUILD_CHANGE_AIM_REQ), new DecoderFunc(DecodeCS_GUILD_CHANGE_AIM_REQ));
        SGDP.GetInstance().AddEncode_Decode(4216, new EncoderFunc(EncodeSC_GUILD_CHANGE_AIM_ACK), new DecoderFunc(DecodeSC_GUILD_CHANGE_AIM_ACK));
        // After 4217 is skipped, pairs put the request on an even id again: ENTER_SCENE at
        // 4218/4219 through PRESIDENT_IMPEACH at 4234/4235.
        SGDP.GetInstance().AddEncode_Decode(4218, new EncoderFunc(EncodeCS_GUILD_ENTER_SCENE_REQ), new DecoderFunc(DecodeCS_GUILD_ENTER_SCENE_REQ));
        SGDP.GetInstance().AddEncode_Decode(4219, new EncoderFunc(EncodeSC_GUILD_ENTER_SCENE_ACK), new DecoderFunc(DecodeSC_GUILD_ENTER_SCENE_ACK));
        SGDP.GetInstance().AddEncode_Decode(4220, new EncoderFunc(EncodeCS_GUILD_DETAIL_REQ), new DecoderFunc(DecodeCS_GUILD_DETAIL_REQ));
        SGDP.GetInstance().AddEncode_Decode(4221, new EncoderFunc(EncodeSC_GUILD_DETAIL_ACK), new DecoderFunc(DecodeSC_GUILD_DETAIL_ACK));
        SGDP.GetInstance().AddEncode_Decode(4222, new EncoderFunc(EncodeCS_GUILD_ENTERLIST_REQ), new DecoderFunc(DecodeCS_GUILD_ENTERLIST_REQ));
        SGDP.GetInstance().AddEncode_Decode(4223, new EncoderFunc(EncodeSC_GUILD_ENTERLIST_ACK), new DecoderFunc(DecodeSC_GUILD_ENTERLIST_ACK));
        SGDP.GetInstance().AddEncode_Decode(4224, new EncoderFunc(EncodeCS_GUILD_ENTER_ACCEPT_REQ), new DecoderFunc(DecodeCS_GUILD_ENTER_ACCEPT_REQ));
        SGDP.GetInstance().AddEncode_Decode(4225, new EncoderFunc(EncodeSC_GUILD_ENTER_ACCEPT_ACK), new DecoderFunc(DecodeSC_GUILD_ENTER_ACCEPT_ACK));
        SGDP.GetInstance().AddEncode_Decode(4226, new EncoderFunc(EncodeCS_GUILD_ENTER_CLEAR_REQ), new DecoderFunc(DecodeCS_GUILD_ENTER_CLEAR_REQ));
        SGDP.GetInstance().AddEncode_Decode(4227, new EncoderFunc(EncodeSC_GUILD_ENTER_CLEAR_ACK), new DecoderFunc(DecodeSC_GUILD_ENTER_CLEAR_ACK));
        SGDP.GetInstance().AddEncode_Decode(4228, new EncoderFunc(EncodeCS_GUILD_SEARCH_REQ), new DecoderFunc(DecodeCS_GUILD_SEARCH_REQ));
        SGDP.GetInstance().AddEncode_Decode(4229, new EncoderFunc(EncodeSC_GUILD_SEARCH_ACK), new DecoderFunc(DecodeSC_GUILD_SEARCH_ACK));
        SGDP.GetInstance().AddEncode_Decode(4230, new EncoderFunc(EncodeCS_GUILD_SET_POSITION_REQ), new DecoderFunc(DecodeCS_GUILD_SET_POSITION_REQ));
        SGDP.GetInstance().AddEncode_Decode(4231, new EncoderFunc(EncodeSC_GUILD_SET_POSITION_ACK), new DecoderFunc(DecodeSC_GUILD_SET_POSITION_ACK));
        SGDP.GetInstance().AddEncode_Decode(4232, new EncoderFunc(EncodeCS_GUILD_KICKOUT_REQ), new DecoderFunc(DecodeCS_GUILD_KICKOUT_REQ));
        SGDP.GetInstance().AddEncode_Decode(4233, new EncoderFunc(EncodeSC_GUILD_KICKOUT_ACK), new DecoderFunc(DecodeSC_GUILD_KICKOUT_ACK));
        SGDP.GetInstance().AddEncode_Decode(4234, new EncoderFunc(EncodeCS_GUILD_PRESIDENT_IMPEACH_REQ), new DecoderFunc(DecodeCS_GUILD_PRESIDENT_IMPEACH_REQ));
        SGDP.GetInstance().AddEncode_Decode(4235, new EncoderFunc(EncodeSC_GUILD_PRESIDENT_IMPEACH_ACK), new DecoderFunc(DecodeSC_GUILD_PRESIDENT_IMPEACH_ACK));
        // QUICKADD uses four ids under one stem: CS_ _REQ at 4236 and SC_ _ACK at 4237, then SC_
        // _REQ at 4238 and CS_ _ACK at 4239. All four are separate registrations, so the prefix is
        // what keeps 4236 and 4238 apart.
        SGDP.GetInstance().AddEncode_Decode(4236, new EncoderFunc(EncodeCS_GUILD_QUICKADD_REQ), new DecoderFunc(DecodeCS_GUILD_QUICKADD_REQ));
        SGDP.GetInstance().AddEncode_Decode(4237, new EncoderFunc(EncodeSC_GUILD_QUICKADD_ACK), new DecoderFunc(DecodeSC_GUILD_QUICKADD_ACK));
        SGDP.GetInstance().AddEncode_Decode(4238, new EncoderFunc(EncodeSC_GUILD_QUICKADD_REQ), new DecoderFunc(DecodeSC_GUILD_QUICKADD_REQ));
        SGDP.GetInstance().AddEncode_Decode(4239, new EncoderFunc(EncodeCS_GUILD_QUICKADD_ACK), new DecoderFunc(DecodeCS_GUILD_QUICKADD_ACK));
        // GUILD_PRAY uses two even/odd pairs, info at 4240/4241 and pray at 4242/4243.
        SGDP.GetInstance().AddEncode_Decode(4240, new EncoderFunc(EncodeCS_GUILD_PRAY_INFO_REQ), new DecoderFunc(DecodeCS_GUILD_PRAY_INFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(4241, new EncoderFunc(EncodeSC_GUILD_PRAY_INFO_ACK), new DecoderFunc(DecodeSC_GUILD_PRAY_INFO_ACK));
        SGDP.GetInstance().AddEncode_Decode(4242, new EncoderFunc(EncodeCS_GUILD_PRAY_REQ), new DecoderFunc(DecodeCS_GUILD_PRAY_REQ));
        SGDP.GetInstance().AddEncode_Decode(4243, new EncoderFunc(EncodeSC_GUILD_PRAY_ACK), new DecoderFunc(DecodeSC_GUILD_PRAY_ACK));
        // SC_GUILD_SELF_INFO at 4250 has no _NTF or _ACK suffix. The day-activity ids at 4253–4256
        // are two odd-request, even-ack pairs.
        SGDP.GetInstance().AddEncode_Decode(4250, new EncoderFunc(EncodeSC_GUILD_SELF_INFO), new DecoderFunc(DecodeSC_GUILD_SELF_INFO));
        SGDP.GetInstance().AddEncode_Decode(4253, new EncoderFunc(EncodeCS_GUILD_DAY_ACTIVITY_REQ), new DecoderFunc(DecodeCS_GUILD_DAY_ACTIVITY_REQ));
        SGDP.GetInstance().AddEncode_Decode(4254, new EncoderFunc(EncodeSC_GUILD_DAY_ACTIVITY_ACK), new DecoderFunc(DecodeSC_GUILD_DAY_ACTIVITY_ACK));
        SGDP.GetInstance().AddEncode_Decode(4255, new EncoderFunc(EncodeCS_GUILD_DAY_ACTIVITY_GIFT_REQ), new DecoderFunc(DecodeCS_GUILD_DAY_ACTIVITY_GIFT_REQ));
        SGDP.GetInstance().AddEncode_Decode(4256, new EncoderFunc(EncodeSC_GUILD_DAY_ACTIVITY_GIFT_ACK), new DecoderFunc(DecodeSC_GUILD_DAY_ACTIVITY_GIFT_ACK));

        // The REDPOINT pair at 4260/4261 sits inside the guild numeric range though its name has
        // no GUILD_ stem.
        SGDP.GetInstance().AddEncode_Decode(4260, new EncoderFunc(EncodeSC_REDPOINT_NTF), new DecoderFunc(DecodeSC_REDPOINT_NTF));
        SGDP.GetInstance().AddEncode_Decode(4261, new EncoderFunc(EncodeCS_REDPOINT_OPEN), new DecoderFunc(DecodeCS_REDPOINT_OPEN));

        // GUILD_TECH takes 4270–4273; 4274 is skipped, and GUILD_SKILL begins at 4275 with
        // odd-request, even-ack pairs and a notification at 4279.
        SGDP.GetInstance().AddEncode_Decode(4270, new EncoderFunc(EncodeCS_GUILD_TECH_REQ), new DecoderFunc(DecodeCS_GUILD_TECH_REQ));
        SGDP.GetInstance().AddEncode_Decode(4271, new EncoderFunc(EncodeSC_GUILD_TECH_ACK), new DecoderFunc(DecodeSC_GUILD_TECH_ACK));
        SGDP.GetInstance().AddEncode_Decode(4272, new EncoderFunc(EncodeCS_GUILD_TECH_UP_REQ), new DecoderFunc(DecodeCS_GUILD_TECH_UP_REQ));
        SGDP.GetInstance().AddEncode_Decode(4273, new EncoderFunc(EncodeSC_GUILD_TECH_UP_ACK), new DecoderFunc(DecodeSC_GUILD_TECH_UP_ACK));

        SGDP.GetInstance().AddEncode_Decode(4275, new EncoderFunc(EncodeCS_GUILD_SKILL_REQ), new DecoderFunc(DecodeCS_GUILD_SKILL_REQ));
        SGDP.GetInstance().AddEncode_Decode(4276, new EncoderFunc(EncodeSC_GUILD_SKILL_ACK), new DecoderFunc(DecodeSC_GUILD_SKILL_ACK));
        SGDP.GetInstance().AddEncode_Decode(4277, new EncoderFunc(EncodeCS_GUILD_SKILL_UP_REQ), new DecoderFunc(DecodeCS_GUILD_SKILL_UP_REQ));
        SGDP.GetInstance().AddEncode_Decode(4278, new EncoderFunc(EncodeSC_GUILD_SKILL_UP_ACK), new DecoderFunc(DecodeSC_GUILD_SKILL_UP_ACK));
        SGDP.GetInstance().AddEncode_Decode(4279, new EncoderFunc(EncodeSC_GUILD_SKILL_NTF), new DecoderFunc(DecodeSC_GUILD_SKILL_NTF));

        // ROLE_INF at 4280/4281 is another non-guild name inside the guild range, so as with
        // REDPOINT at 4260 the band does not determine the subject.
        SGDP.GetInstance().AddEncode_Decode(4280, new EncoderFunc(EncodeCS_ROLE_INF_REQ), new DecoderFunc(DecodeCS_ROLE_INF_REQ));
        SGDP.GetInstance().AddEncode_Decode(4281, new EncoderFunc(EncodeSC_ROLE_INF_ACK), new DecoderFunc(DecodeSC_ROLE_INF_ACK));

        // The party ids run 4282–4289. Two notifications (parties, party) come first, then three
        // even-request, odd-ack pairs for open, enter and add-sauce.
        SGDP.GetInstance().AddEncode_Decode(4282, new EncoderFunc(EncodeSC_GUILD_PARTIES_NTF), new DecoderFunc(DecodeSC_GUILD_PARTIES_NTF));
        SGDP.GetInstance().AddEncode_Decode(4283, new EncoderFunc(EncodeSC_GUILD_PARTY_NTF), new DecoderFunc(DecodeSC_GUILD_PARTY_NTF));
        SGDP.GetInstance().AddEncode_Decode(4284, new EncoderFunc(EncodeCS_GUILD_PARTY_OPEN_REQ), new DecoderFunc(DecodeCS_GUILD_PARTY_OPEN_REQ));
        SGDP.GetInstance().AddEncode_Decode(4285, new EncoderFunc(EncodeSC_GUILD_PARTY_OPEN_ACK), new DecoderFunc(DecodeSC_GUILD_PARTY_OPEN_ACK));
        SGDP.GetInstance().AddEncode_Decode(4286, new EncoderFunc(EncodeCS_GUILD_PARTY_ENTER_REQ), new DecoderFunc(DecodeCS_GUILD_PARTY_ENTER_REQ));
        SGDP.GetInstance().AddEncode_Decode(4287, new EncoderFunc(EncodeSC_GUILD_PARTY_ENTER_ACK), new DecoderFunc(DecodeSC_GUILD_PARTY_ENTER_ACK));
        SGDP.GetInstance().AddEncode_Decode(4288, new EncoderFunc(EncodeCS_GUILD_PARTY_ADDSAUCE_REQ), new DecoderFunc(DecodeCS_GUILD_PARTY_ADDSAUCE_REQ));
        SGDP.GetInstance().AddEncode_Decode(4289, new EncoderFunc(EncodeSC_GUILD_PARTY_ADDSAUCE_ACK), new DecoderFunc(DecodeSC_GUILD_PARTY_ADDSAUCE_ACK));

        // The guild-boss names fill 4290–4299, ten ids. GET_GIFT at 4290/4291 and two
        // notifications at 4292/4293 come before three even-request, odd-ack pairs for open, enter
        // and result.
        SGDP.GetInstance().AddEncode_Decode(4290, new EncoderFunc(EncodeCS_GUILD_BOSS_GET_GIFT_REQ), new DecoderFunc(DecodeCS_GUILD_BOSS_GET_GIFT_REQ));
        SGDP.GetInstance().AddEncode_Decode(4291, new EncoderFunc(EncodeSC_GUILD_BOSS_GET_GIFT_ACK), new DecoderFunc(DecodeSC_GUILD_BOSS_GET_GIFT_ACK));
        SGDP.GetInstance().AddEncode_Decode(4292, new EncoderFunc(EncodeSC_GUILD_BOSSES_NTF), new DecoderFunc(DecodeSC_GUILD_BOSSES_NTF));
        SGDP.GetInstance().AddEncode_Decode(4293, new EncoderFunc(EncodeSC_GUILD_BOSS_NTF), new DecoderFunc(DecodeSC_GUILD_BOSS_NTF));
        SGDP.GetInstance().AddEncode_Decode(4294, new EncoderFunc(EncodeCS_GUILD_BOSS_OPEN_REQ), new DecoderFunc(DecodeCS_GUILD_BOSS_OPEN_REQ));
        SGDP.GetInstance().AddEncode_Decode(4295, new EncoderFunc(EncodeSC_GUILD_BOSS_OPEN_ACK), new DecoderFunc(DecodeSC_GUILD_BOSS_OPEN_ACK));
        SGDP.GetInstance().AddEncode_Decode(4296, new EncoderFunc(EncodeCS_GUILD_BOSS_ENTER_REQ), new DecoderFunc(DecodeCS_GUILD_BOSS_ENTER_REQ));
        SGDP.GetInstance().AddEncode_Decode(4297, new EncoderFunc(EncodeSC_GUILD_BOSS_ENTER_ACK), new DecoderFunc(DecodeSC_GUILD_BOSS_ENTER_ACK));
        SGDP.GetInstance().AddEncode_Decode(4298, new EncoderFunc(EncodeCS_GUILD_BOSS_RESULT_REQ), new DecoderFunc(DecodeCS_GUILD_BOSS_RESULT_REQ));
        SGDP.GetInstance().AddEncode_Decode(4299, new EncoderFunc(EncodeSC_GUILD_BOSS_RESULT_ACK), new DecoderFunc(DecodeSC_GUILD_BOSS_RESULT_ACK));


        // The chaos band runs 4300 to 4324 without a gap, then 4330. Its first five stems are
        // even-request, odd-ack pairs at 4300–4309, followed by a run of SC_ notifications at
        // 4310–4315.
        SGDP.GetInstance().AddEncode_Decode(4300, new EncoderFunc(EncodeCS_CHAOS_BUY_TIMES_REQ), new DecoderFunc(DecodeCS_CHAOS_BUY_TIMES_REQ));
        SGDP.GetInstance().AddEncode_Decode(4301, new EncoderFunc(EncodeSC_CHAOS_BUY_TIMES_ACK), new DecoderFunc(DecodeSC_CHAOS_BUY_TIMES_ACK));
        SGDP.GetInstance().AddEncode_Decode(4302, new EncoderFunc(EncodeCS_CHAOS_INFO_REQ), new DecoderFunc(DecodeCS_CHAOS_INFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(4303, new EncoderFunc(EncodeSC_CHAOS_INFO_ACK), new DecoderFunc(DecodeSC_CHAOS_INFO_ACK));
        SGDP.GetInstance().AddEncode_Decode(4304, new EncoderFunc(EncodeCS_CHAOS_APPLY_REQ), new DecoderFunc(DecodeCS_CHAOS_APPLY_REQ));
        SGDP.GetInstance().AddEncode_Decode(4305, new EncoderFunc(EncodeSC_CHAOS_APPLY_ACK), new DecoderFunc(DecodeSC_CHAOS_APPLY_ACK));
        SGDP.GetInstance().AddEncode_Decode(4306, new EncoderFunc(EncodeCS_CHAOS_CANCLE_APPLY_REQ), new DecoderFunc(DecodeCS_CHAOS_CANCLE_APPLY_REQ));
        SGDP.GetInstance().AddEncode_Decode(4307, new EncoderFunc(EncodeSC_CHAOS_CANCLE_APPLY_ACK), new DecoderFunc(DecodeSC_CHAOS_CANCLE_APPLY_ACK));
        SGDP.GetInstance().AddEncode_Decode(4308, new EncoderFunc(EncodeCS_CHAOS_RELIVE_REQ), new DecoderFunc(DecodeCS_CHAOS_RELIVE_REQ));
        SGDP.GetInstance().AddEncode_Decode(4309, new EncoderFunc(EncodeSC_CHAOS_RELIVE_ACK), new DecoderFunc(DecodeSC_CHAOS_RELIVE_ACK));
        SGDP.GetInstance().AddEncode_Decode(4310, new EncoderFunc(EncodeSC_CHAOS_RESULT_NTF), new DecoderFunc(DecodeSC_CHAOS_RESULT_NTF));
        SGDP.GetInstance().AddEncode_Decode(4311, new EncoderFunc(EncodeSC_CHAOS_BATTLE_DATA_NTF), new DecoderFunc(DecodeSC_CHAOS_BATTLE_DATA_NTF));
        SGDP.GetInstance().AddEncode_Decode(4312, new EncoderFunc(EncodeSC_CHAOS_START_NTF), new DecoderFunc(DecodeSC_CHAOS_START_NTF));
        SGDP.GetInstance().AddEncode_Decode(4313, new EncoderFunc(EncodeSC_CHAOS_KILL_NTF), new DecoderFunc(DecodeSC_CHAOS_KILL_NTF));
        SGDP.GetInstance().AddEncode_Decode(4314, new EncoderFunc(EncodeSC_CHAOS_ROBOT_NTF), new DecoderFunc(DecodeSC_CHAOS_ROBOT_NTF));
        SGDP.GetInstance().AddEncode_Decode(4315, new EncoderFunc(EncodeSC_CHAOS_FRESH_BUFF_NTF), new DecoderFunc(DecodeSC_CHAOS_FRESH_BUFF_NTF));
        // The buff names appear twice: CHAOS_-prefixed at 4315–4317 and unprefixed at 4320–4322.
        // These are six different ids with six codec pairs, so editing one set leaves the other
        // untouched.
        SGDP.GetInstance().AddEncode_Decode(4316, new EncoderFunc(EncodeCS_CHAOS_EAT_BUFF_REQ), new DecoderFunc(DecodeCS_CHAOS_EAT_BUFF_REQ));
        SGDP.GetInstance().AddEncode_Decode(4317, new EncoderFunc(EncodeSC_CHAOS_EAT_BUFF_ACK), new DecoderFunc(DecodeSC_CHAOS_EAT_BUFF_ACK));
        SGDP.GetInstance().AddEncode_Decode(4318, new EncoderFunc(EncodeSC_CHAOS_APPLY_TEAM_INFO_NTF), new DecoderFunc(DecodeSC_CHAOS_APPLY_TEAM_INFO_NTF));
        SGDP.GetInstance().AddEncode_Decode(4319, new EncoderFunc(EncodeSC_CHAOS_TIME_INFO_NTF), new DecoderFunc(DecodeSC_CHAOS_TIME_INFO_NTF));
        SGDP.GetInstance().AddEncode_Decode(4320, new EncoderFunc(EncodeSC_FRESH_BUFF_NTF), new DecoderFunc(DecodeSC_FRESH_BUFF_NTF));
        SGDP.GetInstance().AddEncode_Decode(4321, new EncoderFunc(EncodeCS_EAT_BUFF_REQ), new DecoderFunc(DecodeCS_EAT_BUFF_REQ));
        SGDP.GetInstance().AddEncode_Decode(4322, new EncoderFunc(EncodeSC_EAT_BUFF_ACK), new DecoderFunc(DecodeSC_EAT_BUFF_ACK));
        // CHAOS_CLIENT_INFO_REQ at 4323 carries the SC_ prefix, and CHAOS_POSITION_NTF at 4324 is
        // the CS_ name beside it; like 2364, the request suffix is paired with SC_.
        SGDP.GetInstance().AddEncode_Decode(4323, new EncoderFunc(EncodeSC_CHAOS_CLIENT_INFO_REQ), new DecoderFunc(DecodeSC_CHAOS_CLIENT_INFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(4324, new EncoderFunc(EncodeCS_CHAOS_POSITION_NTF), new DecoderFunc(DecodeCS_CHAOS_POSITION_NTF));
        // CHAOS_CAMP_NTF at 4330 is the only chaos id past 4324; 4325–4329 are skipped.
        SGDP.GetInstance().AddEncode_Decode(4330, new EncoderFunc(EncodeSC_CHAOS_CAMP_NTF), new DecoderFunc(DecodeSC_CHAOS_CAMP_NTF));

        // The FMTOWER ids 4400–4413 are seven even-request, odd-ack pairs: info, open level, enter
        // level, result, fresh, buy time and step next. For instance, the result ack is 4400 + 7 =
        // 4407.
        SGDP.GetInstance().AddEncode_Decode(4400, new EncoderFunc(EncodeCS_FMTOWER_INFO_REQ), new DecoderFunc(DecodeCS_FMTOWER_INFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(4401, new EncoderFunc(EncodeSC_FMTOWER_INFO_ACK), new DecoderFunc(DecodeSC_FMTOWER_INFO_ACK));
        SGDP.GetInstance().AddEncode_Decode(4402, new EncoderFunc(EncodeCS_FMTOWER_OPENLEVEL_REQ), new DecoderFunc(DecodeCS_FMTOWER_OPENLEVEL_REQ));
        SGDP.GetInstance().AddEncode_Decode(4403, new EncoderFunc(EncodeSC_FMTOWER_OPENLEVEL_ACK), new DecoderFunc(DecodeSC_FMTOWER_OPENLEVEL_ACK));
        SGDP.GetInstance().AddEncode_Decode(4404, new EncoderFunc(EncodeCS_FMTOWER_ENTERLEVEL_REQ), new DecoderFunc(DecodeCS_FMTOWER_ENTERLEVEL_REQ));
        SGDP.GetInstance().AddEncode_Decode(4405, new EncoderFunc(EncodeSC_FMTOWER_ENTERLEVEL_ACK), new DecoderFunc(DecodeSC_FMTOWER_ENTERLEVEL_ACK));
        SGDP.GetInstance().AddEncode_Decode(4406, new EncoderFunc(EncodeCS_FMTOWER_RESULT_REQ), new DecoderFunc(DecodeCS_FMTOWER_RESULT_REQ));
        SGDP.GetInstance().AddEncode_Decode(4407, new EncoderFunc(EncodeSC_FMTOWER_RESULT_ACK), new DecoderFunc(DecodeSC_FMTOWER_RESULT_ACK));
        SGDP.GetInstance().AddEncode_Decode(4408, new EncoderFunc(EncodeCS_FMTOWER_FRESH_REQ), new DecoderFunc(DecodeCS_FMTOWER_FRESH_REQ));
        SGDP.GetInstance().AddEncode_Decode(4409, new EncoderFunc(EncodeSC_FMTOWER_FRESH_ACK), new DecoderFunc(DecodeSC_FMTOWER_FRESH_ACK));
        SGDP.GetInstance().AddEncode_Decode(4410, new EncoderFunc(EncodeCS_FMTOWER_BUY_TIME_REQ), new DecoderFunc(DecodeCS_FMTOWER_BUY_TIME_REQ));
        SGDP.GetInstance().AddEncode_Decode(4411, new EncoderFunc(EncodeSC_FMTOWER_BUY_TIME_ACK), new DecoderFunc(DecodeSC_FMTOWER_BUY_TIME_ACK));
        SGDP.GetInstance().AddEncode_Decode(4412, new EncoderFunc(EncodeCS_FMTOWER_STEP_NEXT_REQ), new DecoderFunc(DecodeCS_FMTOWER_STEP_NEXT_REQ));
        SGDP.GetInstance().AddEncode_Decode(4413, new EncoderFunc(EncodeSC_FMTOWER_STEP_NEXT_ACK), new DecoderFunc(DecodeSC_FMTOWER_STEP_NEXT_ACK));
        // The common-shop ids follow the tower ids with no blank line. They use 4500, 4510–4513
        // and 4520, so a notification, two request/ack pairs and a lone refresh request each start
        // on their own multiple of ten.
        SGDP.GetInstance().AddEncode_Decode(4500, new EncoderFunc(EncodeSC_COMMON_SHOP_NTF), new DecoderFunc(DecodeSC_COMMON_SHOP_NTF));
        SGDP.GetInstance().AddEncode_Decode(4510, new EncoderFunc(EncodeCS_COMMON_SHOP_GOODS_REQ), new DecoderFunc(DecodeCS_COMMON_SHOP_GOODS_REQ));
        SGDP.GetInstance().AddEncode_Decode(4511, new EncoderFunc(EncodeSC_COMMON_SHOP_GOODS_ACK), new DecoderFunc(DecodeSC_COMMON_SHOP_GOODS_ACK));
        SGDP.GetInstance().AddEncode_Decode(4512, new EncoderFunc(EncodeCS_COMMON_SHOP_BUY_REQ), new DecoderFunc(DecodeCS_COMMON_SHOP_BUY_REQ));
        SGDP.GetInstance().AddEncode_Decode(4513, new EncoderFunc(EncodeSC_COMMON_SHOP_BUY_ACK), new DecoderFunc(DecodeSC_COMMON_SHOP_BUY_ACK));
        SGDP.GetInstance().AddEncode_Decode(4520, new EncoderFunc(EncodeCS_COMMON_SHOP_REFRESH_REQ), new DecoderFunc(DecodeCS_COMMON_SHOP_REFRESH_REQ));
        // The team band begins at 4600 with three SC_ notifications (broadcast, enter, leave).
        // Four CS_ requests follow at 4603–4606 before any SC_ reply name.
        SGDP.GetInstance().AddEncode_Decode(4600, new EncoderFunc(EncodeSC_TEAM_BROADCAST_NTF), new DecoderFunc(DecodeSC_TEAM_BROADCAST_NTF));
        SGDP.GetInstance().AddEncode_Decode(4601, new EncoderFunc(EncodeSC_TEAM_ENTER_NTF), new DecoderFunc(DecodeSC_TEAM_ENTER_NTF));
        SGDP.GetInstance().AddEncode_Decode(4602, new EncoderFunc(EncodeSC_TEAM_LEAVE_NTF), new DecoderFunc(DecodeSC_TEAM_LEAVE_NTF));
        SGDP.GetInstance().AddEncode_Decode(4603, new EncoderFunc(EncodeCS_TEAM_CREATE_REQ), new DecoderFunc(DecodeCS_TEAM_CREATE_REQ));
        SGDP.GetInstance().AddEncode_Decode(4604, new EncoderFunc(EncodeCS_TEAM_ENTER_REQ), new DecoderFunc(DecodeCS_TEAM_ENTER_REQ));
        SGDP.GetInstance().AddEncode_Decode(4605, new EncoderFunc(EncodeCS_TEAM_LEAVE_REQ), new DecoderFunc(DecodeCS_TEAM_LEAVE_REQ));
        SGDP.GetInstance().AddEncode_Decode(4606, new EncoderFunc(EncodeCS_TEAM_STARTGAME_REQ), new DecoderFunc(DecodeCS_TEAM_STARTGAME_REQ));
        // STARTGAME_NTF at 4607 and ENGGAME_NTF at 4608 are the SC_ names after the requests. The
        // _ENGGAME_ spelling must match both the Encode and Decode method names exactly, which it
        // does.
        SGDP.GetInstance().AddEncode_Decode(4607, new EncoderFunc(EncodeSC_TEAM_STARTGAME_NTF), new DecoderFunc(DecodeSC_TEAM_STARTGAME_NTF));
        SGDP.GetInstance().AddEncode_Decode(4608, new EncoderFunc(EncodeSC_TEAM_ENGGAME_NTF), new DecoderFunc(DecodeSC_TEAM_ENGGAME_NTF));
        // INVITE takes 4609/4610 with an _NTF as the reply name. The later INVITE_RPT/INVITE_ACK
        // pair at 4622/4623 is a different pair of ids under the same stem.
        SGDP.GetInstance().AddEncode_Decode(4609, new EncoderFunc(EncodeCS_TEAM_INVITE_REQ), new DecoderFunc(DecodeCS_TEAM_INVITE_REQ));
        SGDP.GetInstance().AddEncode_Decode(4610, new EncoderFunc(EncodeSC_TEAM_INVITE_NTF), new DecoderFunc(DecodeSC_TEAM_INVITE_NTF));
        // QUICK_ENTER, QUICK_LEAVE and PULL are odd-request, even-ack pairs at 4611–4616.
        SGDP.GetInstance().AddEncode_Decode(4611, new EncoderFunc(EncodeCS_TEAM_QUICK_ENTER_REQ), new DecoderFunc(DecodeCS_TEAM_QUICK_ENTER_REQ));
        SGDP.GetInstance().AddEncode_Decode(4612, new EncoderFunc(EncodeSC_TEAM_QUICK_ENTER_ACK), new DecoderFunc(DecodeSC_TEAM_QUICK_ENTER_ACK));

        SGDP.GetInstance().AddEncode_Decode(4613, new EncoderFunc(EncodeCS_TEAM_QUICK_LEAVE_REQ), new DecoderFunc(DecodeCS_TEAM_QUICK_LEAVE_REQ));
        SGDP.GetInstance().AddEncode_Decode(4614, new EncoderFunc(EncodeSC_TEAM_QUICK_LEAVE_ACK), new DecoderFunc(DecodeSC_TEAM_QUICK_LEAVE_ACK));
        SGDP.GetInstance().AddEncode_Decode(4615, new EncoderFunc(EncodeCS_TEAM_PULL_REQ), new DecoderFunc(DecodeCS_TEAM_PULL_REQ));
        SGDP.GetInstance().AddEncode_Decode(4616, new EncoderFunc(EncodeSC_TEAM_PULL_ACK), new DecoderFunc(DecodeSC_TEAM_PULL_ACK));

        // ENDGAME_DROP_NTF at 4640 is listed before 4618, and 4617 is never passed. Since 4640
        // appears nowhere else, this line registers the same thing wherever it is placed among the
        // team lines.
        SGDP.GetInstance().AddEncode_Decode(4640, new EncoderFunc(EncodeSC_TEAM_ENDGAME_DROP_NTF), new DecoderFunc(DecodeSC_TEAM_ENDGAME_DROP_NTF));
        SGDP.GetInstance().AddEncode_Decode(4618, new EncoderFunc(EncodeSC_TEAM_SELF_NTF), new DecoderFunc(DecodeSC_TEAM_SELF_NTF));
        SGDP.GetInstance().AddEncode_Decode(4619, new EncoderFunc(EncodeSC_TEAM_KILL_NTF), new DecoderFunc(DecodeSC_TEAM_KILL_NTF));
        // TEAM_RELIVE is an even-request, odd-ack pair at 4620/4621, set apart from the RESURRECT
        // names at 4633–4639.
        SGDP.GetInstance().AddEncode_Decode(4620, new EncoderFunc(EncodeCS_TEAM_RELIVE_REQ), new DecoderFunc(DecodeCS_TEAM_RELIVE_REQ));
        SGDP.GetInstance().AddEncode_Decode(4621, new EncoderFunc(EncodeSC_TEAM_RELIVE_ACK), new DecoderFunc(DecodeSC_TEAM_RELIVE_ACK));
        // INVITE_RPT and INVITE_ACK at 4622/4623 are separate registrations from INVITE_REQ and
        // INVITE_NTF at 4609/4610.
        SGDP.GetInstance().AddEncode_Decode(4622, new EncoderFunc(EncodeCS_TEAM_INVITE_RPT), new DecoderFunc(DecodeCS_TEAM_INVITE_RPT));
        SGDP.GetInstance().AddEncode_Decode(4623, new EncoderFunc(EncodeSC_TEAM_INVITE_ACK), new DecoderFunc(DecodeSC_TEAM_INVITE_ACK));
        // ATTACKINFO uses an _RPT at 4624 and an _NTF at 4625, then LIKE and LIST continue with
        // even-request, odd-ack pairs through 4629.
        SGDP.GetInstance().AddEncode_Decode(4624, new EncoderFunc(EncodeCS_TEAM_ATTACKINFO_RPT), new DecoderFunc(DecodeCS_TEAM_ATTACKINFO_RPT));
        SGDP.GetInstance().AddEncode_Decode(4625, new EncoderFunc(EncodeSC_TEAM_ATTACKINFO_NTF), new DecoderFunc(DecodeSC_TEAM_ATTACKINFO_NTF));
        SGDP.GetInstance().AddEncode_Decode(4626, new EncoderFunc(EncodeCS_TEAM_LIKE_REQ), new DecoderFunc(DecodeCS_TEAM_LIKE_REQ));
        SGDP.GetInstance().AddEncode_Decode(4627, new EncoderFunc(EncodeSC_TEAM_LIKE_ACK), new DecoderFunc(DecodeSC_TEAM_LIKE_ACK));
        SGDP.GetInstance().AddEncode_Decode(4628, new EncoderFunc(EncodeCS_TEAM_LIST_REQ), new DecoderFunc(DecodeCS_TEAM_LIST_REQ));
        SGDP.GetInstance().AddEncode_Decode(4629, new EncoderFunc(EncodeSC_TEAM_LIST_ACK), new DecoderFunc(DecodeSC_TEAM_LIST_ACK));
        // ENDLOAD_NTF, LOADINFO_NTF and PLAYGAME_NTF fill 4630–4632 with notifications only; the
        // first is a CS_ name and the other two SC_.
        SGDP.GetInstance().AddEncode_Decode(4630, new EncoderFunc(EncodeCS_TEAM_ENDLOAD_NTF), new DecoderFunc(DecodeCS_TEAM_ENDLOAD_NTF));
        SGDP.GetInstance().AddEncode_Decode(4631, new EncoderFunc(EncodeSC_TEAM_LOADINFO_NTF), new DecoderFunc(DecodeSC_TEAM_LOADINFO_NTF));
        SGDP.GetInstance().AddEncode_Decode(4632, new EncoderFunc(EncodeSC_TEAM_PLAYGAME_NTF), new DecoderFunc(DecodeSC_TEAM_PLAYGAME_NTF));
        // The RESURRECT names use 4633–4639: two CS_ enter/leave notifications, a point
        // notification, a request/ack pair at 4636/4637, and two more SC_ notifications.
        SGDP.GetInstance().AddEncode_Decode(4633, new EncoderFunc(EncodeCS_TEAM_RESURRECT_ENTER_NTF), new DecoderFunc(DecodeCS_TEAM_RESURRECT_ENTER_NTF));
        SGDP.GetInstance().AddEncode_Decode(4634, new EncoderFunc(EncodeCS_TEAM_RESURRECT_LEAVE_NTF), new DecoderFunc(DecodeCS_TEAM_RESURRECT_LEAVE_NTF));
        SGDP.GetInstance().AddEncode_Decode(4635, new EncoderFunc(EncodeSC_TEAM_RESURRECT_POINT_NTF), new DecoderFunc(DecodeSC_TEAM_RESURRECT_POINT_NTF));
        SGDP.GetInstance().AddEncode_Decode(4636, new EncoderFunc(EncodeCS_TEAM_RESURRECT_REQ), new DecoderFunc(DecodeCS_TEAM_RESURRECT_REQ));
        SGDP.GetInstance().AddEncode_Decode(4637, new EncoderFunc(EncodeSC_TEAM_RESURRECT_ACK), new DecoderFunc(DecodeSC_TEAM_RESURRECT_ACK));
        SGDP.GetInstance().AddEncode_Decode(4638, new EncoderFunc(EncodeSC_TEAM_RESURRECT_NTF), new DecoderFunc(DecodeSC_TEAM_RESURRECT_NTF));
        SGDP.GetInstance().AddEncode_Decode(4639, new EncoderFunc(EncodeSC_TEAM_RESURRECT_VALID_TIME_NTF), new DecoderFunc(DecodeSC_TEAM_RESURRECT_VALID_TIME_NTF));
        // The portal ids 4650–4654 list appear, disappear and update before the enter request/ack
        // pair. The team first-meet notifications follow on 4655 and 4656 with no gap.
        SGDP.GetInstance().AddEncode_Decode(4650, new EncoderFunc(EncodeSC_PORTAL_APPEAR), new DecoderFunc(DecodeSC_PORTAL_APPEAR));
        SGDP.GetInstance().AddEncode_Decode(4651, new EncoderFunc(EncodeSC_PORTAL_DISAPPEAR), new DecoderFunc(DecodeSC_PORTAL_DISAPPEAR));
        SGDP.GetInstance().AddEncode_Decode(4652, new EncoderFunc(EncodeSC_PORTAL_UPDATE), new DecoderFunc(DecodeSC_PORTAL_UPDATE));
        SGDP.GetInstance().AddEncode_Decode(4653, new EncoderFunc(EncodeCS_PORTAL_ENTER_REQ), new DecoderFunc(DecodeCS_PORTAL_ENTER_REQ));
        SGDP.GetInstance().AddEncode_Decode(4654, new EncoderFunc(EncodeSC_PORTAL_ENTER_ACK), new DecoderFunc(DecodeSC_PORTAL_ENTER_ACK));
        SGDP.GetInstance().AddEncode_Decode(4655, new EncoderFunc(EncodeSC_TEAM_FIRST_MEET_NTF), new DecoderFunc(DecodeSC_TEAM_FIRST_MEET_NTF));
        SGDP.GetInstance().AddEncode_Decode(4656, new EncoderFunc(EncodeSC_TEAM_FIRST_MEET_REWARD_NTF), new DecoderFunc(DecodeSC_TEAM_FIRST_MEET_REWARD_NTF));

        // READYSTATUS, like CHANGE_PET two lines below, is a same-suffix pair split only by
        // prefix, CS_ then SC_ on consecutive ids (4657/4658 and 4661/4662).
        SGDP.GetInstance().AddEncode_Decode(4657, new EncoderFunc(EncodeCS_TEAM_READYSTATUS_NTF), new DecoderFunc(DecodeCS_TEAM_READYSTATUS_NTF));
        SGDP.GetInstance().AddEncode_Decode(4658, new EncoderFunc(EncodeSC_TEAM_READYSTATUS_NTF), new DecoderFunc(DecodeSC_TEAM_READYSTATUS_NTF));

        // TEAM_DESTROY_NTF at 4659 and TEAM_HIDE_NTF at 4660 close the team run together with the
        // CHANGE_PET pair at 4661/4662. No team id goes past 4662.
        SGDP.GetInstance().AddEncode_Decode(4659, new EncoderFunc(EncodeSC_TEAM_DESTROY_NTF), new DecoderFunc(DecodeSC_TEAM_DESTROY_NTF));
        SGDP.GetInstance().AddEncode_Decode(4660, new EncoderFunc(EncodeCS_TEAM_HIDE_NTF), new DecoderFunc(DecodeCS_TEAM_HIDE_NTF));

        SGDP.GetInstance().AddEncode_Decode(4661, new EncoderFunc(EncodeCS_TEAM_CHANGE_PET_NTF), new DecoderFunc(DecodeCS_TEAM_CHANGE_PET_NTF));
        SGDP.GetInstance().AddEncode_Decode(4662, new EncoderFunc(EncodeSC_TEAM_CHANGE_PET_NTF), new DecoderFunc(DecodeSC_TEAM_CHANGE_PET_NTF));

        // The ASSIST_ band fills 4680–4688, nine ids. STARTGAME has three of them (request 4682,
        // ack 4683, notification 4684), which shifts RESULT and LIKE to odd-request, even-ack at
        // 4685–4688.
        SGDP.GetInstance().AddEncode_Decode(4680, new EncoderFunc(EncodeCS_ASSIST_FRIENDLIST_REQ), new DecoderFunc(DecodeCS_ASSIST_FRIENDLIST_REQ));
        SGDP.GetInstance().AddEncode_Decode(4681, new EncoderFunc(EncodeSC_ASSIST_FRIENDLIST_ACK), new DecoderFunc(DecodeSC_ASSIST_FRIENDLIST_ACK));
        SGDP.GetInstance().AddEncode_Decode(4682, new EncoderFunc(EncodeCS_ASSIST_STARTGAME_REQ), new DecoderFunc(DecodeCS_ASSIST_STARTGAME_REQ));
        SGDP.GetInstance().AddEncode_Decode(4683, new EncoderFunc(EncodeSC_ASSIST_STARTGAME_ACK), new DecoderFunc(DecodeSC_ASSIST_STARTGAME_ACK));
        SGDP.GetInstance().AddEncode_Decode(4684, new EncoderFunc(EncodeSC_ASSIST_STARTGAME_NTF), new DecoderFunc(DecodeSC_ASSIST_STARTGAME_NTF));
        SGDP.GetInstance().AddEncode_Decode(4685, new EncoderFunc(EncodeCS_ASSIST_RESULT_REQ), new DecoderFunc(DecodeCS_ASSIST_RESULT_REQ));
        SGDP.GetInstance().AddEncode_Decode(4686, new EncoderFunc(EncodeSC_ASSIST_RESULT_ACK), new DecoderFunc(DecodeSC_ASSIST_RESULT_ACK));
        SGDP.GetInstance().AddEncode_Decode(4687, new EncoderFunc(EncodeCS_ASSIST_LIKE_REQ), new DecoderFunc(DecodeCS_ASSIST_LIKE_REQ));
        SGDP.GetInstance().AddEncode_Decode(4688, new EncoderFunc(EncodeSC_ASSIST_LIKE_ACK), new DecoderFunc(DecodeSC_ASSIST_LIKE_ACK));

        // The SOLO_ ids use 4700–4704, 4706 and 4707. APPLY has a request, ack and notification at
        // 4700–4702; REPLY has a request at 4703 and an _NTF reply at 4704, and 4705 is skipped.
        SGDP.GetInstance().AddEncode_Decode(4700, new EncoderFunc(EncodeCS_SOLO_APPLY_REQ), new DecoderFunc(DecodeCS_SOLO_APPLY_REQ));
        SGDP.GetInstance().AddEncode_Decode(4701, new EncoderFunc(EncodeSC_SOLO_APPLY_ACK), new DecoderFunc(DecodeSC_SOLO_APPLY_ACK));
        SGDP.GetInstance().AddEncode_Decode(4702, new EncoderFunc(EncodeSC_SOLO_APPLY_NTF), new DecoderFunc(DecodeSC_SOLO_APPLY_NTF));
        SGDP.GetInstance().AddEncode_Decode(4703, new EncoderFunc(EncodeCS_SOLO_REPLY_REQ), new DecoderFunc(DecodeCS_SOLO_REPLY_REQ));
        SGDP.GetInstance().AddEncode_Decode(4704, new EncoderFunc(EncodeSC_SOLO_REPLY_NTF), new DecoderFunc(DecodeSC_SOLO_REPLY_NTF));
        SGDP.GetInstance().AddEncode_Decode(4706, new EncoderFunc(EncodeSC_SOLO_RESULT_NTF), new DecoderFunc(DecodeSC_SOLO_RESULT_NTF));
        SGDP.GetInstance().AddEncode_Decode(4707, new EncoderFunc(EncodeCS_SOLO_SHARE_REQ), new DecoderFunc(DecodeCS_SOLO_SHARE_REQ));

        // FANTASYBOX is two even-request, odd-ack pairs at 4750–4753.
        SGDP.GetInstance().AddEncode_Decode(4750, new EncoderFunc(EncodeCS_FANTASYBOX_REQ), new DecoderFunc(DecodeCS_FANTASYBOX_REQ));
        SGDP.GetInstance().AddEncode_Decode(4751, new EncoderFunc(EncodeSC_FANTASYBOX_ACK), new DecoderFunc(DecodeSC_FANTASYBOX_ACK));
        SGDP.GetInstance().AddEncode_Decode(4752, new EncoderFunc(EncodeCS_FANTASYBOX_BUY_REQ), new DecoderFunc(DecodeCS_FANTASYBOX_BUY_REQ));
        SGDP.GetInstance().AddEncode_Decode(4753, new EncoderFunc(EncodeSC_FANTASYBOX_BUY_ACK), new DecoderFunc(DecodeSC_FANTASYBOX_BUY_ACK));

        // The SELF_H_ names use 4800 and 4801, CS_ then SC_, with different suffix stems CHECK and
        // TYPE.
        SGDP.GetInstance().AddEncode_Decode(4800, new EncoderFunc(EncodeCS_SELF_H_CHECK_NTF), new DecoderFunc(DecodeCS_SELF_H_CHECK_NTF));
        SGDP.GetInstance().AddEncode_Decode(4801, new EncoderFunc(EncodeSC_SELF_H_TYPE_NTF), new DecoderFunc(DecodeSC_SELF_H_TYPE_NTF));

        // TOWN_PET_NTF is the only id registered in 4802–4849.
        SGDP.GetInstance().AddEncode_Decode(4830, new EncoderFunc(EncodeSC_TOWN_PET_NTF), new DecoderFunc(DecodeSC_TOWN_PET_NTF));

        // SEASONEVENT takes three consecutive notification ids, 4850–4852, in list, open, close
        // order.
        SGDP.GetInstance().AddEncode_Decode(4850, new EncoderFunc(EncodeSC_SEASONEVENT_LIST_NTF), new DecoderFunc(DecodeSC_SEASONEVENT_LIST_NTF));
        SGDP.GetInstance().AddEncode_Decode(4851, new EncoderFunc(EncodeSC_SEASONEVENT_OPEN_NTF), new DecoderFunc(DecodeSC_SEASONEVENT_OPEN_NTF));
        SGDP.GetInstance().AddEncode_Decode(4852, new EncoderFunc(EncodeSC_SEASONEVENT_CLOSE_NTF), new DecoderFunc(DecodeSC_SEASONEVENT_CLOSE_NTF));

        // The banner ids run 4900–4906 for team banners and 4910–4913 for guild banners.
        // ALL_BANNER_LIST_NTF at 4900 covers the front, and the team open/close request/ack pairs
        // at 4901–4904 precede their notifications at 4905/4906.
        SGDP.GetInstance().AddEncode_Decode(4900, new EncoderFunc(EncodeSC_ALL_BANNER_LIST_NTF), new DecoderFunc(DecodeSC_ALL_BANNER_LIST_NTF));
        SGDP.GetInstance().AddEncode_Decode(4901, new EncoderFunc(EncodeCS_TEAM_BANNER_OPEN_REQ), new DecoderFunc(DecodeCS_TEAM_BANNER_OPEN_REQ));
        SGDP.GetInstance().AddEncode_Decode(4902, new EncoderFunc(EncodeSC_TEAM_BANNER_OPEN_ACK), new DecoderFunc(DecodeSC_TEAM_BANNER_OPEN_ACK));
        SGDP.GetInstance().AddEncode_Decode(4903, new EncoderFunc(EncodeCS_TEAM_BANNER_CLOSE_REQ), new DecoderFunc(DecodeCS_TEAM_BANNER_CLOSE_REQ));
        SGDP.GetInstance().AddEncode_Decode(4904, new EncoderFunc(EncodeSC_TEAM_BANNER_CLOSE_ACK), new DecoderFunc(DecodeSC_TEAM_BANNER_CLOSE_ACK));
        SGDP.GetInstance().AddEncode_Decode(4905, new EncoderFunc(EncodeSC_TEAM_BANNER_OPEN_NTF), new DecoderFunc(DecodeSC_TEAM_BANNER_OPEN_NTF));
        SGDP.GetInstance().AddEncode_Decode(4906, new EncoderFunc(EncodeSC_TEAM_BANNER_CLOSE_NTF), new DecoderFunc(DecodeSC_TEAM_BANNER_CLOSE_NTF));

        // The guild banner ids list open and close notifications first (4910/4911), then an
        // even-request, odd-ack info pair at 4912/4913. This is the reverse of the team banner
        // order just above.
        SGDP.GetInstance().AddEncode_Decode(4910, new EncoderFunc(EncodeSC_GUILD_BANNER_OPEN_NTF), new DecoderFunc(DecodeSC_GUILD_BANNER_OPEN_NTF));
        SGDP.GetInstance().AddEncode_Decode(4911, new EncoderFunc(EncodeSC_GUILD_BANNER_CLOSE_NTF), new DecoderFunc(DecodeSC_GUILD_BANNER_CLOSE_NTF));
        SGDP.GetInstance().AddEncode_Decode(4912, new EncoderFunc(EncodeCS_GUILD_BANNER_INFO_REQ), new DecoderFunc(DecodeCS_GUILD_BANNER_INFO_REQ));
        SGDP.GetInstance().AddEncode_Decode(4913, new EncoderFunc(EncodeSC_GUILD_BANNER_INFO_ACK), new DecoderFunc(DecodeSC_GUILD_BANNER_INFO_ACK));

        // The NPCTASK ids 4950–4956 have four SC_ notifications (all, open, close, update) before
        // the complete request/ack pair at 4954/4955. A CS_ remove notification at 4956 ends the
        // run.
        SGDP.GetInstance().AddEncode_Decode(4950, new EncoderFunc(EncodeSC_EVENT_NPCTASK_ALL_NTF), new DecoderFunc(DecodeSC_EVENT_NPCTASK_ALL_NTF));
        SGDP.GetInstance().AddEncode_Decode(4951, new EncoderFunc(EncodeSC_EVENT_NPCTASK_OPEN_NTF), new DecoderFunc(DecodeSC_EVENT_NPCTASK_OPEN_NTF));
        SGDP.GetInstance().AddEncode_Decode(4952, new EncoderFunc(EncodeSC_EVENT_NPCTASK_CLOSE_NTF), new DecoderFunc(DecodeSC_EVENT_NPCTASK_CLOSE_NTF));
        SGDP.GetInstance().AddEncode_Decode(4953, new EncoderFunc(EncodeSC_EVENT_NPCTASK_UPDATE_NTF), new DecoderFunc(DecodeSC_EVENT_NPCTASK_UPDATE_NTF));
        SGDP.GetInstance().AddEncode_Decode(4954, new EncoderFunc(EncodeCS_EVENT_NPCTASK_COMPLETE_REQ), new DecoderFunc(DecodeCS_EVENT_NPCTASK_COMPLETE_REQ));
        SGDP.GetInstance().AddEncode_Decode(4955, new EncoderFunc(EncodeSC_EVENT_NPCTASK_COMPLETE_ACK), new DecoderFunc(DecodeSC_EVENT_NPCTASK_COMPLETE_ACK));
        SGDP.GetInstance().AddEncode_Decode(4956, new EncoderFunc(EncodeCS_EVENT_NPCTASK_REMOVE_NTF), new DecoderFunc(DecodeCS_EVENT_NPCTASK_REMOVE_NTF));

        // The EMOTICON ids 4970–4974 put a list notification first, the buy pair at 4971/4972,
        // then a page notification from each side. Ids 4975–5000 are skipped before the stage-rank
        // pair.
        SGDP.GetInstance().AddEncode_Decode(4970, new EncoderFunc(EncodeSC_EMOTICON_LIST_NTF), new DecoderFunc(DecodeSC_EMOTICON_LIST_NTF));
        SGDP.GetInstance().AddEncode_Decode(4971, new EncoderFunc(EncodeCS_EMOTICON_BUY_REQ), new DecoderFunc(DecodeCS_EMOTICON_BUY_REQ));
        SGDP.GetInstance().AddEncode_Decode(4972, new EncoderFunc(EncodeSC_EMOTICON_BUY_ACK), new DecoderFunc(DecodeSC_EMOTICON_BUY_ACK));
        SGDP.GetInstance().AddEncode_Decode(4973, new EncoderFunc(EncodeSC_EMOTICON_PAGE_NTF), new DecoderFunc(DecodeSC_EMOTICON_PAGE_NTF));
        SGDP.GetInstance().AddEncode_Decode(4974, new EncoderFunc(EncodeCS_EMOTICON_PAGE_UPDATE_NTF), new DecoderFunc(DecodeCS_EMOTICON_PAGE_UPDATE_NTF));
        // These are the highest IDs in the table.
        SGDP.GetInstance().AddEncode_Decode(5001, new EncoderFunc(EncodeCS_STAGE_RANK_LIST_REQ), new DecoderFunc(DecodeCS_STAGE_RANK_LIST_REQ));
        // STAGE_RANK_LIST takes 5001/5002 with an odd request and an even ack. This is the last
        // call, and the method returns right after it with no further work, so every registration
        // above has been made by the time it returns.
        SGDP.GetInstance().AddEncode_Decode(5002, new EncoderFunc(EncodeSC_STAGE_RANK_LIST_ACK), new DecoderFunc(DecodeSC_STAGE_RANK_LIST_ACK));
    }
}
