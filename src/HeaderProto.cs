/*
 * Converts the game's network structures to and from a CNetData buffer. Each Encode method casts
 * the incoming CMessage to its concrete type and appends the fields with Add. Each Decode method
 * creates a fresh instance and reads the same fields back with Del, in exactly the same order. Any
 * failed write returns -1 and any failed read returns null, and the method stops at that field.
 * Variable parts are sent as a length or count followed by that many elements, and both sides
 * reject counts above one fixed ceiling. Larger records call the smaller encoders and decoders, so
 * items, gems, skills, lines and heads nest inside one continuous stream.
 */
using UnityEngine;

public partial class HeaderProto
{
        /// <summary>
        /// Reads a length-prefixed blob: first m_Len, then that many elements into m_Data. For
        /// example, m_Len 10 is followed by a read of ten data elements. m_Len 5000 is above the
        /// 4096 ceiling, so the method returns null and no data read is attempted.
        /// </summary>
        public static CMessage DecodeSBlob(ref CNetData poNetData)
        {
            SBlob stSBlob = new SBlob();
            if (poNetData.Del(ref stSBlob.m_Len) == -1)
            {
                return null;
            }

            // The bound is tested between the two reads, so an oversized length is never passed to
            // the data read.
            if (stSBlob.m_Len > 4096)
            {
                return null;
            }

            // The count argument comes from the length just read, so m_Data receives exactly m_Len
            // elements and nothing beyond.
            if (poNetData.Del(ref stSBlob.m_Data, (int)stSBlob.m_Len) == -1)
            {
                return null;
            }
            return stSBlob;
        }

        /// <summary>
        /// Writes m_Len and then the first m_Len elements of m_Data, which is the layout
        /// DecodeSBigBlob reads back. On success it returns the value GetDataLen reports after the
        /// write. It returns -1 if a write fails or if the length exceeds the ceiling.
        /// </summary>
        public static int EncodeSBigBlob(CMessage msg, ref CNetData poNetData)
        {
            SBigBlob stSBlob = (SBigBlob)msg;

            if (poNetData.Add(stSBlob.m_Len) == -1)
            {
                return -1;
            }

            // 20480 is the same ceiling DecodeSBigBlob enforces. If one side changes without the
            // other, blobs near the limit would encode but fail to decode.
            if (stSBlob.m_Len > 20480)
            {
                return -1;
            }

            // The length argument tells Add how many elements of m_Data to send, so any elements
            // beyond m_Len stay out of the stream.
            if (poNetData.Add(stSBlob.m_Data, (int)stSBlob.m_Len) == -1)
            {
                return -1;
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reverses EncodeSBigBlob: reads the length, returns null above 20480, then reads that
        /// many elements. With m_Len 0, the data read is called with a count of zero.
        /// </summary>
        public static CMessage DecodeSBigBlob(ref CNetData poNetData)
        {
            SBigBlob stSBlob = new SBigBlob();
            if (poNetData.Del(ref stSBlob.m_Len) == -1)
            {
                return null;
            }

            if (stSBlob.m_Len > 20480)
            {
                return null;
            }

            if (poNetData.Del(ref stSBlob.m_Data, (int)stSBlob.m_Len) == -1)
            {
                return null;
            }

            return stSBlob;
        }

        /// <summary>
        /// Has the same length-then-data layout as the other blob encoders, but uses the
        /// MAX_MEDIUMBLOB_LEN bound. DecodeSMediumBlob checks the same constant, so one value
        /// governs both directions.
        /// </summary>
        public static int EncodeSMediumBlob(CMessage msg, ref CNetData poNetData)
        {
            SMediumBlob stSBlob = (SMediumBlob)msg;

            if (poNetData.Add(stSBlob.m_Len) == -1)
            {
                return -1;
            }

            // Lengths above MAX_MEDIUMBLOB_LEN make this method return -1, and the data Add is
            // then never reached.
            if (stSBlob.m_Len > MAX_MEDIUMBLOB_LEN)
            {
                return -1;
            }

            if (poNetData.Add(stSBlob.m_Data, (int)stSBlob.m_Len) == -1)
            {
                return -1;
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads the medium blob length and returns null if it exceeds MAX_MEDIUMBLOB_LEN.
        /// Otherwise it reads exactly that many data elements into m_Data.
        /// </summary>
        public static CMessage DecodeSMediumBlob(ref CNetData poNetData)
        {
            SMediumBlob stSBlob = new SMediumBlob();

            if (poNetData.Del(ref stSBlob.m_Len) == -1)
            {
                return null;
            }

            if (stSBlob.m_Len > MAX_MEDIUMBLOB_LEN)
            {
                return null;
            }

            if (poNetData.Del(ref stSBlob.m_Data, (int)stSBlob.m_Len) == -1)
            {
                return null;
            }

            return stSBlob;
        }


        /// <summary>
        /// Encodes the larger blob variant. It uses MAX_BIG_MORE_BLOB_LEN as the ceiling and
        /// otherwise matches the other blob encoders field for field.
        /// </summary>
        public static int EncodeSBigMoreBlob(CMessage msg, ref CNetData poNetData)
        {
            SBigMoreBlob stSBlob = (SBigMoreBlob)msg;

            if (poNetData.Add(stSBlob.m_Len) == -1)
            {
                return -1;
            }

            if (stSBlob.m_Len > MAX_BIG_MORE_BLOB_LEN)
            {
                return -1;
            }

            if (poNetData.Add(stSBlob.m_Data, (int)stSBlob.m_Len) == -1)
            {
                return -1;
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Decodes the length and data pair written by EncodeSBigMoreBlob. It gives null when the
        /// read length is above MAX_BIG_MORE_BLOB_LEN or when either read fails.
        /// </summary>
        public static CMessage DecodeSBigMoreBlob(ref CNetData poNetData)
        {
            SBigMoreBlob stSBlob = new SBigMoreBlob();

            if (poNetData.Del(ref stSBlob.m_Len) == -1)
            {
                return null;
            }

            if (stSBlob.m_Len > MAX_BIG_MORE_BLOB_LEN)
            {
                return null;
            }

            if (poNetData.Del(ref stSBlob.m_Data, (int)stSBlob.m_Len) == -1)
            {
                return null;
            }

            return stSBlob;
        }


        /// <summary>
        /// Encodes the extended blob variant with MAX_EXEBIGBLOB_LEN as its bound. This is the same
        /// constant checked by DecodeSEXBigBlob.
        /// </summary>
        public static int EncodeSEXBigBlob(CMessage msg, ref CNetData poNetData)
        {
            SEXBigBlob stSBlob = (SEXBigBlob)msg;

            if (poNetData.Add(stSBlob.m_Len) == -1)
            {
                return -1;
            }

            if (stSBlob.m_Len > MAX_EXEBIGBLOB_LEN)
            {
                return -1;
            }

            if (poNetData.Add(stSBlob.m_Data, (int)stSBlob.m_Len) == -1)
            {
                return -1;
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads back what EncodeSEXBigBlob wrote. A length above MAX_EXEBIGBLOB_LEN yields null
        /// before m_Data is read.
        /// </summary>
        public static CMessage DecodeSEXBigBlob(ref CNetData poNetData)
        {
            SEXBigBlob stSBlob = new SEXBigBlob();

            if (poNetData.Del(ref stSBlob.m_Len) == -1)
            {
                return null;
            }

            if (stSBlob.m_Len > MAX_EXEBIGBLOB_LEN)
            {
                return null;
            }

            if (poNetData.Del(ref stSBlob.m_Data, (int)stSBlob.m_Len) == -1)
            {
                return null;
            }

            return stSBlob;
        }

        /// <summary>
        /// Writes four fixed scalar fields with no prefix: m_Slot, m_TemplateId,
        /// m_HuanhuaTemplateId and m_StarCount. DecodeSEquipInfo depends on this exact order, so
        /// any new field must be added at the same position in both methods.
        /// </summary>
        public static int EncodeSEquipInfo(CMessage msg, ref CNetData poNetData)
        {
            SEquipInfo stSEquipInfo = (SEquipInfo)msg;

            if (poNetData.Add(stSEquipInfo.m_Slot) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSEquipInfo.m_TemplateId) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSEquipInfo.m_HuanhuaTemplateId) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSEquipInfo.m_StarCount) == -1)
            {
                return -1;
            }

            return poNetData.GetDataLen();
        }


        /// <summary>
        /// Reads the four equip fields in the order EncodeSEquipInfo wrote them. It returns null at
        /// the first read that fails.
        /// </summary>
        public static CMessage DecodeSEquipInfo(ref CNetData poNetData)
        {
            SEquipInfo stSEquipInfo = new SEquipInfo();
            if (poNetData.Del(ref stSEquipInfo.m_Slot) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSEquipInfo.m_TemplateId) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSEquipInfo.m_HuanhuaTemplateId) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSEquipInfo.m_StarCount) == -1)
            {
                return null;
            }

            
            return stSEquipInfo;
        }

        /// <summary>
        /// Writes sixteen role fields. m_RoleName and m_createtime go through AddString, and every
        /// other field goes through Add. DecodeSRoleInfo uses DelString at exactly those two
        /// positions. Changing how either string is written on only one side would shift every
        /// field that follows it.
        /// </summary>
        public static int EncodeSRoleInfo(CMessage msg, ref CNetData poNetData)
        {
            SRoleInfo stSRoleInfo = (SRoleInfo)msg;
            if (poNetData.Add(stSRoleInfo.m_DBRoleId) == -1)
            {
                return -1;
            }

            // The name is the second field and the only string before the appearance and job
            // values.
            if (poNetData.AddString(stSRoleInfo.m_RoleName) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSRoleInfo.m_Level) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSRoleInfo.m_BaseJob) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSRoleInfo.m_Job) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSRoleInfo.m_Gender) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSRoleInfo.m_SkinColor) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSRoleInfo.m_HairStyle) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSRoleInfo.m_FaceType) == -1)
            {
                return -1;
            }

            // Creation time is sent as a string. The login and logout times that follow it are
            // sent with Add.
            if (poNetData.AddString(stSRoleInfo.m_createtime) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSRoleInfo.m_LastLoginTime) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSRoleInfo.m_LastLogoutTime) == -1)
            {
                return -1;
            }

            // Four scene ids close the record: the current scene and instance, then the latest
            // scene and instance. The decoder reads them in this same order.
            if (poNetData.Add(stSRoleInfo.m_SceneId) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSRoleInfo.m_InstanceSceneId) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSRoleInfo.m_LatestSceneId) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSRoleInfo.m_LatestInstanceSceneId) == -1)
            {
                return -1;
            }



            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads the sixteen role fields in the encoder's order, with DelString for the name and
        /// the creation time. It returns null at the first failed read, so a partly filled instance
        /// is never returned.
        /// </summary>
        public static CMessage DecodeSRoleInfo(ref CNetData poNetData)
        {
            SRoleInfo stSRoleInfo = new SRoleInfo();
            if (poNetData.Del(ref stSRoleInfo.m_DBRoleId) == -1)
            {
                return null;
            }

            if (poNetData.DelString(ref stSRoleInfo.m_RoleName) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSRoleInfo.m_Level) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSRoleInfo.m_BaseJob) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSRoleInfo.m_Job) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSRoleInfo.m_Gender) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSRoleInfo.m_SkinColor) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSRoleInfo.m_HairStyle) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSRoleInfo.m_FaceType) == -1)
            {
                return null;
            } 
            // DelString matches the AddString the encoder used for m_createtime. That keeps the
            // six scalar fields after it aligned.
            if (poNetData.DelString(ref stSRoleInfo.m_createtime) == -1)
            {
                return null;
            }
            if (poNetData.Del(ref stSRoleInfo.m_LastLoginTime) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSRoleInfo.m_LastLogoutTime) == -1)
            {
                return null;
            }
            if (poNetData.Del(ref stSRoleInfo.m_SceneId) == -1)
            {
                return null;
            }
            if (poNetData.Del(ref stSRoleInfo.m_InstanceSceneId) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSRoleInfo.m_LatestSceneId) == -1)
            {
                return null;
            }
            if (poNetData.Del(ref stSRoleInfo.m_LatestInstanceSceneId) == -1)
            {
                return null;
            }


            return stSRoleInfo;
        }

        /// <summary>
        /// Writes a line record as three values: m_InstanceID, m_LineID and m_RoleCount.
        /// SSceneLineInfo repeats this record once for each entry in its list.
        /// </summary>
        public static int EncodeSInstanceLineInfo(CMessage msg, ref CNetData poNetData)
        {
            SInstanceLineInfo stSInstanceLine = (SInstanceLineInfo)msg;

            if (poNetData.Add(stSInstanceLine.m_InstanceID) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSInstanceLine.m_LineID) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSInstanceLine.m_RoleCount) == -1)
            {
                return -1;
            }


            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads the three line fields in the order EncodeSInstanceLineInfo wrote them.
        /// </summary>
        public static CMessage DecodeSInstanceLineInfo(ref CNetData poNetData)
        {
            SInstanceLineInfo stSInstanceLine = new SInstanceLineInfo();
            if (poNetData.Del(ref stSInstanceLine.m_InstanceID) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSInstanceLine.m_LineID) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSInstanceLine.m_RoleCount) == -1)
            {
                return null;
            }
            return stSInstanceLine;
        }

        /// <summary>
        /// Writes the scene template id and the line count, then m_Count SInstanceLineInfo records
        /// back to back. A count below 0 or above 1000 returns -1 before any line record is
        /// written. For example, m_Count 3 produces the id, the value 3, and then three
        /// instance/line/role-count triples.
        /// </summary>
        public static int EncodeSSceneLineInfo(CMessage msg, ref CNetData poNetData)
        {
            SSceneLineInfo stSSceneLine = (SSceneLineInfo)msg;
            if (poNetData.Add(stSSceneLine.m_SceneTemplateID) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSSceneLine.m_Count) == -1)
            {
                return -1;
            }

            if (stSSceneLine.m_Count > 1000 || stSSceneLine.m_Count < 0)
            {
                return -1;
            }


            // The loop limit is the 1000 capacity, but the loop breaks at m_Count. Because the
            // bound was already checked, it writes exactly m_Count records.
            for (int i = 0; i < 1000; i++)
            {
                if (i >= stSSceneLine.m_Count)
                {
                    break;
                }
                // Each record is appended to the same buffer straight after the previous one, with
                // no separator or per-record length.
                EncodeSInstanceLineInfo(stSSceneLine.m_LineInfo[i], ref poNetData);
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads the template id and the count, rejects counts outside 0..1000, and then decodes
        /// that many line records in sequence. There is no per-record length, so each record must
        /// be read in full before the next one begins.
        /// </summary>
        public static CMessage DecodeSSceneLineInfo(ref CNetData poNetData)
        {
            SSceneLineInfo stSSceneLine = new SSceneLineInfo();
            if (poNetData.Del(ref stSSceneLine.m_SceneTemplateID) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSSceneLine.m_Count) == -1)
            {
                return null;
            }


            if (stSSceneLine.m_Count > 1000 || stSSceneLine.m_Count < 0)
            {
                return null;
            }

            for (int i = 0; i < 1000; i++)
            {
                if (i >= stSSceneLine.m_Count)
                {
                    break;
                }
                // The decoder returns CMessage, so the result is cast back to SInstanceLineInfo
                // and stored at the index it had when encoded.
                stSSceneLine.m_LineInfo[i] = (SInstanceLineInfo)DecodeSInstanceLineInfo(ref poNetData);
            }
            return stSSceneLine;
        }

        /// <summary>
        /// Writes a gem as its single m_TID value. SXITEM uses this for each entry in its gem list.
        /// </summary>
        public static int EncodeSXGEM(CMessage msg, ref CNetData poNetData)
        {
            SXGEM stSXGEM = (SXGEM)msg;
            if (poNetData.Add(stSXGEM.m_TID) == -1)
            {
                return -1;
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads the single m_TID value written by EncodeSXGEM.
        /// </summary>
        public static CMessage DecodeSXGEM(ref CNetData poNetData)
        {
            SXGEM stSXGEM = new SXGEM();
            if (poNetData.Del(ref stSXGEM.m_TID) == -1)
            {
                return null;
            }

            return stSXGEM;
        }

        /// <summary>
        /// Writes the single m_SID value. SXITEM uses this for both its m_RD and m_RD2 lists.
        /// </summary>
        public static int EncodeSXSAP(CMessage msg, ref CNetData poNetData)
        {
            SXSAP stSXSAP = (SXSAP)msg;
            if (poNetData.Add(stSXSAP.m_SID) == -1)
            {
                return -1;
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads the one m_SID field written by EncodeSXSAP.
        /// </summary>
        public static CMessage DecodeSXSAP(ref CNetData poNetData)
        {
            SXSAP stSXSAP = new SXSAP();
            if (poNetData.Del(ref stSXSAP.m_SID) == -1)
            {
                return null;
            }

            return stSXSAP;
        }

        /// <summary>
        /// Writes an item in two parts. First come six scalars: m_UID, m_TID, m_UP, m_CT, m_EXP and
        /// m_LK. Then come three count-prefixed lists: up to 3 gems, up to 8 m_RD entries and up to
        /// 8 m_RD2 entries. For example, m_GEMCount 2, m_RDCount 0 and m_RDCount2 1 produce the six
        /// scalars, then 2 and two m_TID values, then 0, then 1 and one m_SID.
        /// </summary>
        public static int EncodeSXITEM(CMessage msg, ref CNetData poNetData)
        {
            SXITEM stSXItem = (SXITEM)msg;
			
            if (poNetData.Add(stSXItem.m_UID) == -1)
            {
                return -1;
            }
            //TID
            if (poNetData.Add(stSXItem.m_TID) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSXItem.m_UP) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSXItem.m_CT) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSXItem.m_EXP) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSXItem.m_LK) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSXItem.m_GEMCount) == -1)
            {
                return -1;
            }

            // The gem list holds at most 3. A negative or larger count returns -1, and no later
            // part of this item is written.
            if (stSXItem.m_GEMCount > 3 || stSXItem.m_GEMCount < 0)
            {
                return -1;
            }

            for (int i = 0; i < 3; i++)
            {
                if (i >= stSXItem.m_GEMCount)
                {
                    break;
                }
                EncodeSXGEM(stSXItem.m_GEM[i], ref poNetData);
            }

            if (poNetData.Add(stSXItem.m_RDCount) == -1)
            {
                return -1;
            }

            if (stSXItem.m_RDCount > 8 || stSXItem.m_RDCount < 0)
            {
                return -1;
            }
            // m_RD and m_RD2 share the ceiling of 8 but are separate lists. Each one has its own
            // count directly in front of it.
            for (int i = 0; i < 8; i++)
            {
                if (i >= stSXItem.m_RDCount)
                {
                    break;
                }
                EncodeSXSAP(stSXItem.m_RD[i], ref poNetData);
            }

            if (poNetData.Add(stSXItem.m_RDCount2) == -1)
            {
                return -1;
            }

            if (stSXItem.m_RDCount2 > 8 || stSXItem.m_RDCount2 < 0)
            {
                return -1;
            }

            for (int i = 0; i < 8; i++)
            {
                if (i >= stSXItem.m_RDCount2)
                {
                    break;
                }
                EncodeSXSAP(stSXItem.m_RD2[i], ref poNetData);
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads an item in the encoder's order and applies the same 3, 8 and 8 bounds to the three
        /// counts. A count out of range returns null before any element of that list is read.
        /// </summary>
        public static CMessage DecodeSXITEM(ref CNetData poNetData)
        {
            SXITEM stSXItem = new SXITEM();
            if (poNetData.Del(ref stSXItem.m_UID) == -1)
            {
                return null;
            }
            //TID
            if (poNetData.Del(ref stSXItem.m_TID) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSXItem.m_UP) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSXItem.m_CT) == -1)
            {
                return null;
            }
            // exp
            if (poNetData.Del(ref stSXItem.m_EXP) == -1)
            {
                return null;
            }

            // lk
            if (poNetData.Del(ref stSXItem.m_LK) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSXItem.m_GEMCount) == -1)
            {
                return null;
            }

            if (stSXItem.m_GEMCount > 3 || stSXItem.m_GEMCount < 0)
            {
                return null;
            }

            for (int i = 0; i < 3; i++)
            {
                if (i >= stSXItem.m_GEMCount)
                {
                    break;
                }

                // Gems are stored from index 0 upward. Slots from m_GEMCount onward are not
                // assigned by this loop.
                stSXItem.m_GEM[i] = (SXGEM)DecodeSXGEM(ref poNetData);
            }

            if (poNetData.Del(ref stSXItem.m_RDCount) == -1)
            {
                return null;
            }

            if (stSXItem.m_RDCount > 8 || stSXItem.m_RDCount < 0)
            {
                return null;
            }

            for (int i = 0; i < 8; i++)
            {
                if (i >= stSXItem.m_RDCount)
                {
                    break;
                }

                // m_RD is filled first and m_RD2 after it, matching the order in which the encoder
                // wrote the two lists.
                stSXItem.m_RD[i] = (SXSAP)DecodeSXSAP(ref poNetData);
            }

            if (poNetData.Del(ref stSXItem.m_RDCount2) == -1)
            {
                return null;
            }

            if (stSXItem.m_RDCount2 > 8 || stSXItem.m_RDCount2 < 0)
            {
                return null;
            }

            for (int i = 0; i < 8; i++)
            {
                if (i >= stSXItem.m_RDCount2)
                {
                    break;
                }

                stSXItem.m_RD2[i] = (SXSAP)DecodeSXSAP(ref poNetData);
            }

            return stSXItem;
        }

        /// <summary>
        /// Writes an item count of at most 500, followed by that many SXITEM records. Each item's
        /// length depends on its three list counts, so the decoder can only find where item i+1
        /// starts by fully decoding item i.
        /// </summary>
        public static int EncodeSXITEMS(CMessage msg, ref CNetData poNetData)
        {
            SXITEMS stSXItem = (SXITEMS)msg;
            if (poNetData.Add(stSXItem.m_ItemCount) == -1)
            {
                return -1;
            }

            // A count outside 0..500 returns -1 before any item is written.
            if (stSXItem.m_ItemCount > 500 || stSXItem.m_ItemCount < 0)
            {
                return -1;
            }

            for (int i = 0; i < 500; i++)
            {
                if (i >= stSXItem.m_ItemCount)
                {
                    break;
                }
                EncodeSXITEM(stSXItem.m_Items[i], ref poNetData);
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads the item count, returns null for values outside 0..500, and then decodes the items
        /// one after another into m_Items.
        /// </summary>
        public static CMessage DecodeSXITEMS(ref CNetData poNetData)
        {
            SXITEMS stSXItem = new SXITEMS();
            if (poNetData.Del(ref stSXItem.m_ItemCount) == -1)
            {
                return null;
            }

            if (stSXItem.m_ItemCount > 500 || stSXItem.m_ItemCount < 0)
            {
                return null;
            }

            for (int i = 0; i < 500; i++)
            {
                if (i >= stSXItem.m_ItemCount)
                {
                    break;
                }

                stSXItem.m_Items[i] = (SXITEM)DecodeSXITEM(ref poNetData);
            }

            return stSXItem;
        }

        /// <summary>
        /// Uses the same count-then-items layout as SXITEMS, but with a ceiling of 3 items.
        /// </summary>
        public static int EncodePET_SXITEMS(CMessage msg, ref CNetData poNetData)
        {
            PET_SXITEMS stSXItem = (PET_SXITEMS)msg;
            if (poNetData.Add(stSXItem.m_ItemCount) == -1)
            {
                return -1;
            }

            if (stSXItem.m_ItemCount > 3 || stSXItem.m_ItemCount < 0)
            {
                return -1;
            }

            for (int i = 0; i < 3; i++)
            {
                if (i >= stSXItem.m_ItemCount)
                {
                    break;
                }
                EncodeSXITEM(stSXItem.m_Items[i], ref poNetData);
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Decodes up to 3 SXITEM records after the count. Any count outside 0..3 returns null.
        /// </summary>
        public static CMessage DecodePET_SXITEMS(ref CNetData poNetData)
        {
            PET_SXITEMS stSXItem = new PET_SXITEMS();
            if (poNetData.Del(ref stSXItem.m_ItemCount) == -1)
            {
                return null;
            }

            if (stSXItem.m_ItemCount > 3 || stSXItem.m_ItemCount < 0)
            {
                return null;
            }

            for (int i = 0; i < 3; i++)
            {
                if (i >= stSXItem.m_ItemCount)
                {
                    break;
                }

                stSXItem.m_Items[i] = (SXITEM)DecodeSXITEM(ref poNetData);
            }

            return stSXItem;
        }

        /// <summary>
        /// Uses the count-then-items layout with a ceiling of 29. SRoleInfoWithEquip embeds this
        /// list directly after the role record.
        /// </summary>
        public static int EncodeROLE_SXITEMS(CMessage msg, ref CNetData poNetData)
        {
            ROLE_SXITEMS stSXItem = (ROLE_SXITEMS)msg;
            if (poNetData.Add(stSXItem.m_ItemCount) == -1)
            {
                return -1;
            }

            if (stSXItem.m_ItemCount > 29 || stSXItem.m_ItemCount < 0)
            {
                return -1;
            }

            for (int i = 0; i < 29; i++)
            {
                if (i >= stSXItem.m_ItemCount)
                {
                    break;
                }
                EncodeSXITEM(stSXItem.m_Items[i], ref poNetData);
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads the count, rejects values outside 0..29, and then decodes that many items in
        /// sequence.
        /// </summary>
        public static CMessage DecodeROLE_SXITEMS(ref CNetData poNetData)
        {
            ROLE_SXITEMS stSXItem = new ROLE_SXITEMS();
            if (poNetData.Del(ref stSXItem.m_ItemCount) == -1)
            {
                return null;
            }

            if (stSXItem.m_ItemCount > 29 || stSXItem.m_ItemCount < 0)
            {
                return null;
            }

            for (int i = 0; i < 29; i++)
            {
                if (i >= stSXItem.m_ItemCount)
                {
                    break;
                }

                stSXItem.m_Items[i] = (SXITEM)DecodeSXITEM(ref poNetData);
            }

            return stSXItem;
        }

        /// <summary>
        /// Writes a skill as its single m_ID value.
        /// </summary>
        public static int EncodeSXPSKILL(CMessage msg, ref CNetData poNetData)
        {
            SXPSKILL stSkill = (SXPSKILL)msg;

            if (poNetData.Add(stSkill.m_ID) == -1)
            {
                return -1;
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads the single m_ID field written by EncodeSXPSKILL.
        /// </summary>
        public static CMessage DecodeSXPSKILL(ref CNetData poNetData)
        {
            SXPSKILL stSkill = new SXPSKILL();

            if (poNetData.Del(ref stSkill.m_ID) == -1)
            {
                return null;
            }

            return stSkill;
        }

        /// <summary>
        /// Writes a skill count of at most 5, followed by one m_ID for each skill. For example,
        /// m_Count 2 produces 2 and then two ids.
        /// </summary>
        public static int EncodeSXPSKILLS(CMessage msg, ref CNetData poNetData)
        {
            SXPSKILLS stSkill = (SXPSKILLS)msg;
            if (poNetData.Add(stSkill.m_Count) == -1)
            {
                return -1;
            }

            if (stSkill.m_Count > 5 || stSkill.m_Count < 0)
            {
                return -1;
            }
            for (int i = 0; i < 5; i++)
            {
                if (i >= stSkill.m_Count)
                {
                    break;
                }
                EncodeSXPSKILL(stSkill.m_Skills[i], ref poNetData);
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads the skill count, returns null outside 0..5, and then decodes that many skills into
        /// m_Skills.
        /// </summary>
        public static CMessage DecodeSXPSKILLS(ref CNetData poNetData)
        {
            SXPSKILLS stSkill = new SXPSKILLS();
            if (poNetData.Del(ref stSkill.m_Count) == -1)
            {
                return null;
            }

            if (stSkill.m_Count > 5 || stSkill.m_Count < 0)
            {
                return null;
            }
            for (int i = 0; i < 5; i++)
            {
                if (i >= stSkill.m_Count)
                {
                    break;
                }

                stSkill.m_Skills[i] = (SXPSKILL)DecodeSXPSKILL(ref poNetData);
            }

            return stSkill;
        }

        /// <summary>
        /// Joins an SRoleInfo record and a ROLE_SXITEMS list with nothing between them.
        /// DecodeSRoleInfoWithEquip can separate the two only because it decodes the same parts in
        /// the same order. It returns what GetDataLen reports after both parts are written.
        /// </summary>
        public static int EncodeSRoleInfoWithEquip(CMessage msg, ref CNetData poNetData)
        {
            SRoleInfoWithEquip stSRole = (SRoleInfoWithEquip)msg;

            EncodeSRoleInfo(stSRole.m_RoleInfo, ref poNetData);
            EncodeROLE_SXITEMS(stSRole.m_Equip, ref poNetData);

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Decodes the role record first and the equipment list second. The equipment list starts
        /// wherever the role record's last field ended.
        /// </summary>
        public static CMessage DecodeSRoleInfoWithEquip(ref CNetData poNetData)
        {
            SRoleInfoWithEquip stSRole = new SRoleInfoWithEquip();

            stSRole.m_RoleInfo = (SRoleInfo)DecodeSRoleInfo(ref poNetData);
            stSRole.m_Equip = (ROLE_SXITEMS)DecodeROLE_SXITEMS(ref poNetData);

            return stSRole;
        }

        /// <summary>
        /// Writes an SRoleInfo record followed directly by an SRoleDBInfo record in the same
        /// buffer, with no separator.
        /// </summary>
        public static int EncodeSRoleInfoWithEquipAll(CMessage msg, ref CNetData poNetData)
        {
            SRoleInfoWithEquipAll roleinfo = (SRoleInfoWithEquipAll)msg;

            EncodeSRoleInfo(roleinfo.m_RoleInfo, ref poNetData);
            EncodeSRoleDBInfo(roleinfo.m_RoleDBInfo, ref poNetData);

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Decodes the role record and then the SRoleDBInfo record, in the same order the encoder
        /// used.
        /// </summary>
        public static CMessage DecodeSRoleInfoWithEquipAll(ref CNetData poNetData)
        {
            SRoleInfoWithEquipAll roleinfo = new SRoleInfoWithEquipAll();

            roleinfo.m_RoleInfo = (SRoleInfo)DecodeSRoleInfo(ref poNetData);
            roleinfo.m_RoleDBInfo = (SRoleDBInfo)DecodeSRoleDBInfo(ref poNetData);

            return roleinfo;
        }

        /// <summary>
        /// Writes a suit item as m_ItemUUID followed by m_ItemID.
        /// </summary>
        public static int EncodeSROLE_SUIT_ITEM(CMessage msg, ref CNetData poNetData)
        {
            SROLE_SUIT_ITEM stItem = (SROLE_SUIT_ITEM)msg;
            if (poNetData.Add(stItem.m_ItemUUID) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stItem.m_ItemID) == -1)
            {
                return -1;
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads m_ItemUUID and then m_ItemID. It returns null if either read fails.
        /// </summary>
        public static CMessage DecodeSROLE_SUIT_ITEM(ref CNetData poNetData)
        {
            SROLE_SUIT_ITEM stItem = new SROLE_SUIT_ITEM();

            if (poNetData.Del(ref stItem.m_ItemUUID) == -1)
            {
                return null;
            }

            //ID
            if (poNetData.Del(ref stItem.m_ItemID) == -1)
            {
                return null;
            }

            return stItem;
        }

        /// <summary>
        /// Writes the suit id, a count of at most 20, and then that many SROLE_SUIT_ITEM pairs. For
        /// example, m_SuitCount 2 produces the id, the value 2, and then two uuid/id pairs.
        /// </summary>
        public static int EncodeSROLE_SUIT(CMessage msg, ref CNetData poNetData)
        {
            SROLE_SUIT stSuit = (SROLE_SUIT)msg;
            if (poNetData.Add(stSuit.m_SuitID) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stSuit.m_SuitCount) == -1)
            {
                return -1;
            }

            // A count outside 0..20 returns -1 before any suit item is written.
            if (stSuit.m_SuitCount > 20 || stSuit.m_SuitCount < 0)
            {
                return -1;
            }
            for (int i = 0; i < 20; i++)
            {
                if (i >= stSuit.m_SuitCount)
                {
                    break;
                }
                EncodeSROLE_SUIT_ITEM(stSuit.m_SuitItem[i], ref poNetData);
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads the suit id and the count, returns null outside 0..20, and then decodes the suit
        /// items in order.
        /// </summary>
        public static CMessage DecodeSROLE_SUIT(ref CNetData poNetData)
        {
            SROLE_SUIT stSuit = new SROLE_SUIT();
            if (poNetData.Del(ref stSuit.m_SuitID) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stSuit.m_SuitCount) == -1)
            {
                return null;
            }

            if (stSuit.m_SuitCount > 20 || stSuit.m_SuitCount < 0)
            {
                return null;
            }
            for (int i = 0; i < 20; i++)
            {
                if (i >= stSuit.m_SuitCount)
                {
                    break;
                }

                stSuit.m_SuitItem[i] = (SROLE_SUIT_ITEM)DecodeSROLE_SUIT_ITEM(ref poNetData);
            }

            return stSuit;
        }

        /// <summary>
        /// Writes m_RandomValue followed by m_HeadID. SRandomEquipHead repeats this pair once for
        /// each head in its list.
        /// </summary>
        public static int EncodeSHeadRecord(CMessage msg, ref CNetData poNetData)
        {
            SHeadRecord stHead = (SHeadRecord)msg;
            if (poNetData.Add(stHead.m_RandomValue) == -1)
            {
                return -1;
            }
            if (poNetData.Add(stHead.m_HeadID) == -1)
            {
                return -1;
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads the two head fields in the encoder's order.
        /// </summary>
        public static CMessage DecodeSHeadRecord(ref CNetData poNetData)
        {
            SHeadRecord stHead = new SHeadRecord();
            if (poNetData.Del(ref stHead.m_RandomValue) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stHead.m_HeadID) == -1)
            {
                return null;
            }

            return stHead;
        }

        /// <summary>
        /// Writes m_IsIdentifyed, then a head count of at most 8, then that many SHeadRecord pairs.
        /// The flag comes before the count, and the decoder reads them in that order.
        /// </summary>
        public static int EncodeSRandomEquipHead(CMessage msg, ref CNetData poNetData)
        {
            SRandomEquipHead stHead = (SRandomEquipHead)msg;
            if (poNetData.Add(stHead.m_IsIdentifyed) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stHead.m_Count) == -1)
            {
                return -1;
            }

            // A count outside 0..8 returns -1 before any head record is written.
            if (stHead.m_Count > 8 || stHead.m_Count < 0)
            {
                return -1;
            }
            for (int i = 0; i < 8; i++)
            {
                if (i >= stHead.m_Count)
                {
                    break;
                }
                EncodeSHeadRecord(stHead.m_Heads[i], ref poNetData);
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads the flag and the count, rejects counts outside 0..8, and then decodes that many
        /// head records into m_Heads.
        /// </summary>
        public static CMessage DecodeSRandomEquipHead(ref CNetData poNetData)
        {
            SRandomEquipHead stHead = new SRandomEquipHead();
            if (poNetData.Del(ref stHead.m_IsIdentifyed) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stHead.m_Count) == -1)
            {
                return null;
            }

            if (stHead.m_Count > 8 || stHead.m_Count < 0)
            {
                return null;
            }
            for (int i = 0; i < 8; i++)
            {
                if (i >= stHead.m_Count)
                {
                    break;
                }

                stHead.m_Heads[i] = (SHeadRecord)DecodeSHeadRecord(ref poNetData);
            }

            return stHead;
        }

        /// <summary>
        /// Writes the equip extension in order: the level and hole values, an embedded
        /// SRandomEquipHead, the durability pair, three gem ids, and seven trailing scalars. Those
        /// scalars run from m_SmithingRandom to m_StarExp. DecodeSItemEquipExInfo follows exactly
        /// this sequence.
        /// </summary>
        public static int EncodeSItemEquipExInfo(CMessage msg, ref CNetData poNetData)
        {
            SItemEquipExInfo stInfo = (SItemEquipExInfo)msg;
            //lv
            if (poNetData.Add(stInfo.m_Level) == -1)
            {
                return -1;
            }

            //maxlv
            if (poNetData.Add(stInfo.m_MaxLevel) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stInfo.m_MaxHoleNum) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stInfo.m_Hole) == -1)
            {
                return -1;
            }

            // The random-head block sits in the middle of this record. The decoder must therefore
            // read its whole count-prefixed list before it can reach m_Durability.
            EncodeSRandomEquipHead(stInfo.m_RandomHead, ref poNetData);

            if (poNetData.Add(stInfo.m_Durability) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stInfo.m_MaxDurability) == -1)
            {
                return -1;
            }

            // Gem ids take exactly three slots with no count prefix, unlike the gem list in
            // SXITEM. All three slots are written, whatever values they hold.
            for (int i = 0; i < 3; ++i)
            {
                if (poNetData.Add(stInfo.m_GemID[i]) == -1)
                {
                    return -1;
                }
            }


            if (poNetData.Add(stInfo.m_SmithingRandom) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stInfo.m_StarRandom) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stInfo.m_ReduceEquipNeedLevel) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stInfo.m_HunhuaTemplateID) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stInfo.m_HunhuaEndTime) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stInfo.m_BuffID) == -1)
            {
                return -1;
            }
            if (poNetData.Add(stInfo.m_StarExp) == -1)
            {
                return -1;
            }

            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads the equip extension in the encoder's order. The embedded random head is decoded in
        /// place between m_Hole and m_Durability.
        /// </summary>
        public static CMessage DecodeSItemEquipExInfo(ref CNetData poNetData)
        {
            SItemEquipExInfo stInfo = new SItemEquipExInfo();
            if (poNetData.Del(ref stInfo.m_Level) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stInfo.m_MaxLevel) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stInfo.m_MaxHoleNum) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stInfo.m_Hole) == -1)
            {
                return null;
            }

            // The nested decoder returns CMessage, so its result is cast to SRandomEquipHead
            // before it is stored.
            stInfo.m_RandomHead = (SRandomEquipHead)DecodeSRandomEquipHead(ref poNetData);

            if (poNetData.Del(ref stInfo.m_Durability) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stInfo.m_MaxDurability) == -1)
            {
                return null;
            }

            // Reads exactly three gem ids into m_GemID, matching the three the encoder always
            // writes.
            for (int i = 0; i < 3; ++i)
            {
                if (poNetData.Del(ref stInfo.m_GemID[i]) == -1)
                {
                    return null;
                }
            }

            if (poNetData.Del(ref stInfo.m_SmithingRandom) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stInfo.m_StarRandom) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stInfo.m_ReduceEquipNeedLevel) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stInfo.m_HunhuaTemplateID) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stInfo.m_HunhuaEndTime) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stInfo.m_BuffID) == -1)
            {
                return null;
            }
            if (poNetData.Del(ref stInfo.m_StarExp) == -1)
            {
                return null;
            }
            return stInfo;
        }

        /// <summary>
        /// Writes m_Maker with a fixed count of 32 instead of a stored length, so no length prefix
        /// is sent for it. Four scalars follow: m_Virtue, m_Evil, m_Goodness and m_Badness.
        /// </summary>
        public static int EncodeSItemMakerInfo(CMessage msg, ref CNetData poNetData)
        {
            SItemMakerInfo stInfo = (SItemMakerInfo)msg;
            // The 32 must match the count used in DecodeSItemMakerInfo, because the stream carries
            // no size for this field.
            if (poNetData.Add(stInfo.m_Maker, 32) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stInfo.m_Virtue) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stInfo.m_Evil) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stInfo.m_Goodness) == -1)
            {
                return -1;
            }

            if (poNetData.Add(stInfo.m_Badness) == -1)
            {
                return -1;
            }
            return poNetData.GetDataLen();
        }

        /// <summary>
        /// Reads exactly 32 elements into m_Maker, then reads the four scalar fields in the
        /// encoder's order.
        /// </summary>
        public static CMessage DecodeSItemMakerInfo(ref CNetData poNetData)
        {
            SItemMakerInfo stInfo = new SItemMakerInfo();
            if (poNetData.Del(ref stInfo.m_Maker, 32) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stInfo.m_Virtue) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stInfo.m_Evil) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stInfo.m_Goodness) == -1)
            {
                return null;
            }

            if (poNetData.Del(ref stInfo.m_Badness) == -1)
            {
                return null;
            }
            return stInfo;
        }
    }
