/*
 * Converts values to and from a tagged binary layout: Serialize writes into a Stream, while
 * Deserialize reads from the byte array given to the constructor and tracks its place in pos. Each
 * top-level value, and each element of an object[] or Hashtable, is a one-byte ObjectType tag
 * followed by its payload. Record fields inside a payload carry no tags and follow a fixed order,
 * set by paired _Serialize and _Deserialize overloads. Numbers use BitConverter's machine byte
 * order, and strings and arrays carry an int count first. Nothing marks where a field ends, so
 * each writer and its reader must agree exactly on fields, types and order.
 */
using System.IO;
using System.Collections;
using System;
using UnityEngine;


/// <summary>
/// One instance can both write and read, but the two sides share no state. Serialize touches only
/// the stream it is given, while every read path goes through buffer and pos. Nested reads (object
/// arrays, Hashtables, records with base parts) all advance the same pos. They must therefore run
/// strictly in the order in which the writer emitted the bytes.
/// </summary>
public class sdBinaryFormatter
{
	/// <summary>
	/// Source of every read. Deserialize and all _Deserialize overloads take their bytes from here,
	/// whatever stream they are passed. Nothing in the class writes into this array.
	/// </summary>
	byte[] buffer;
	/// <summary>
	/// Index of the next unread byte in buffer. Each reader advances it by exactly the bytes it
	/// consumed: 1, 2, 4 or 8 for numbers, or the prefixed count for byte arrays and strings. No
	/// reader compares it with buffer.Length, so a read past the end throws from BitConverter,
	/// Buffer.BlockCopy or the array indexer.
	/// </summary>
	int pos;

	/// <summary>
	/// The array is kept by reference, not copied, so reads that have not happened yet see any
	/// change the caller makes to it later. Reading starts at the first byte. Serialize never looks
	/// at the array, so its contents matter only for reading.
	/// </summary>
	public sdBinaryFormatter (byte[] data)
	{
		buffer = data;
		pos = 0;
	}

	// 方法主要是调整序号（翻转字符串）
	private static void Inverse(byte[] val) {
		int numValues = val.Length / 2;
		byte tav = 0;
		for (int valNdx = 0; valNdx < numValues; valNdx++) {
			tav = val[valNdx];
			val[valNdx] = val[val.Length - valNdx - 1];
			val[val.Length - valNdx - 1] = tav;
		}
	}

	/// <summary>
	/// Rewinds reading to the start of buffer, so the same bytes can be deserialized again from the
	/// first tag. The buffer itself is left as it is.
	/// </summary>
	private void Reset()
	{
		pos = 0;
	}

	/// <summary>
	/// Dispatches on the exact runtime type of graph. A chain of typeof comparisons picks one
	/// branch, which writes the ObjectType tag and then hands the payload to the matching
	/// _Serialize overload. Because the comparison is exact, a subclass of a listed type does not
	/// match its parent's branch and falls through to the error at the end. graph must not be null,
	/// because graph.GetType() throws NullReferenceException before any branch is tested.
	/// </summary>
	public void Serialize(System.IO.Stream serializationStream, object graph)
	{
		// Unknown (0) is only a placeholder. Every branch overwrites type before using it, and the
		// final else logs without writing anything.
		byte type = (byte)ObjectType.Unknown;

		if (graph.GetType() == typeof(System.Int32))
		{
			type = (byte)ObjectType.Int;
			// The tag always travels as a single byte through the byte overload, which calls
			// WriteByte, never as a 4-byte enum. The ObjectType values run from 0 to 52, so every
			// one fits in a byte.
			_Serialize(serializationStream, (byte)type);
			// The unboxing cast selects the int overload, so the payload is 4 bytes. Example:
			// Serialize(s, 5) on a little-endian machine emits 01 05 00 00 00, which is the tag
			// Int (1) followed by the value.
			_Serialize(serializationStream, (System.Int32)graph);
		}
		else if (graph.GetType() == typeof(System.Int32[]))
		{
			type = (byte)ObjectType.IntArray;
			_Serialize(serializationStream, (byte)type);
			// A top-level array is never null here, because GetType would already have thrown. So
			// this writes the int element count, then each element in order. new int[]{7, 8}
			// becomes tag 02, count 02 00 00 00, then 07 00 00 00 and 08 00 00 00 on
			// little-endian.
			_Serialize(serializationStream, (System.Int32[])graph);
		}
		else if (graph.GetType() == typeof(System.UInt32))
		{
			type = (byte)ObjectType.UInt;
			_Serialize(serializationStream, (byte)type);
			// The uint overload also writes 4 bytes; only the tag (UInt, 6) tells the reader to
			// decode them as unsigned.
			_Serialize(serializationStream, (System.UInt32)graph);

		}
		else if (graph.GetType() == typeof(System.UInt32[]))
		{
			type = (byte)ObjectType.UIntArray;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (System.UInt32[])graph);
		}
		else if (graph.GetType() == typeof(System.Single))
		{
			type = (byte)ObjectType.Float;
			_Serialize(serializationStream, (byte)type);
			// Floats get tag Float (8) and 4 bytes holding the single-precision bit pattern.
			_Serialize(serializationStream, (System.Single)graph);
		}
		else if (graph.GetType() == typeof(System.Single[]))
		{
			type = (byte)ObjectType.FloatArray;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (float[])graph);
		}
		else if (graph.GetType() == typeof(System.String))
		{
			type = (byte)ObjectType.String;
			_Serialize(serializationStream, (byte)type);
			// Emits tag String (3), then the UTF-8 byte count, then the bytes. "abc" becomes 03,
			// 03 00 00 00, 61 62 63 on little-endian.
			_Serialize(serializationStream, (System.String)graph);
		}
		else if (graph.GetType() == typeof(System.String[]))
		{
			type = (byte)ObjectType.StringArray;
			_Serialize(serializationStream, (byte)type);
			// A string array gets tag StringArray (4), an element count, then each string with its
			// own byte-count prefix.
			_Serialize(serializationStream, (System.String[])graph);
		}
		else if (graph.GetType() == typeof(System.Object[]))
		{
			// Object arrays are the only branch that writes its own payload inline: the element
			// count, then each element through Serialize again. Every element therefore carries
			// its own tag, so elements can mix supported types or be nested arrays. Example: new
			// object[]{1, "a"} yields 05, 02 00 00 00, then 01 01 00 00 00 for the int and 03 01
			// 00 00 00 61 for the string. That is 16 bytes in all on little-endian.
			type = (byte)ObjectType.ObjectArray;
			_Serialize(serializationStream, (byte)type);
			System.Object[] objArray = (System.Object[])graph;
			// The count is written even for an empty array, but the reader turns a count of 0 back
			// into null rather than an empty array.
			_Serialize(serializationStream, objArray.Length);
			for (int i = 0; i < objArray.Length; ++i)
			{
				// Each element must itself be non-null and of a type this method handles, because
				// it goes through the same GetType dispatch as a top-level value.
				Serialize(serializationStream, objArray[i]);
			}
		}
		else if (graph.GetType() == typeof(System.Byte))
		{
			// A lone byte costs two bytes on the wire: the tag 0B (Byte is 11) and the value
			// itself. For example, (byte)7 is written as 0B 07.
			type = (byte)ObjectType.Byte;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (System.Byte)graph);
		}
		else if (graph.GetType() == typeof(System.Byte[]))
		{
			type = (byte)ObjectType.ByteArray;
			_Serialize(serializationStream, (byte)type);
			// A byte array gets tag ByteArray (12), its length, then the raw bytes in one block.
			_Serialize(serializationStream, (System.Byte[])graph);
		}
		else if (graph.GetType() == typeof(System.Int16))
		{
			type = (byte)ObjectType.Short;
			_Serialize(serializationStream, (byte)type);
			// Shorts and ushorts take 2 bytes after their tags (13 and 15).
			_Serialize(serializationStream, (System.Int16)graph);
		}
		else if (graph.GetType() == typeof(System.Int16[]))
		{
			type = (byte)ObjectType.ShortArray;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (System.Int16[])graph);
		}
		else if (graph.GetType() == typeof(System.UInt16))
		{
			type = (byte)ObjectType.UShort;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (System.UInt16)graph);

		}
		else if (graph.GetType() == typeof(System.UInt16[]))
		{
			type = (byte)ObjectType.UShortArray;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (System.UInt16[])graph);
		}
		else if (graph.GetType() == typeof(System.Int64))
		{
			type = (byte)ObjectType.Long;
			_Serialize(serializationStream, (byte)type);
			// Longs, ulongs and doubles take 8 bytes after their tags (17, 19 and 21).
			_Serialize(serializationStream, (System.Int64)graph);
		}
		else if (graph.GetType() == typeof(System.Int64[]))
		{
			type = (byte)ObjectType.LongArray;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (System.Int64[])graph);
		}
		else if (graph.GetType() == typeof(System.UInt64))
		{
			type = (byte)ObjectType.ULong;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (System.UInt64)graph);

		}
		else if (graph.GetType() == typeof(System.UInt64[]))
		{
			type = (byte)ObjectType.ULongArray;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (System.UInt64[])graph);
		}
		else if (graph.GetType() == typeof(System.Double))
		{
			type = (byte)ObjectType.Double;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (System.Double)graph);
		}
		else if (graph.GetType() == typeof(System.Double[]))
		{
			type = (byte)ObjectType.DoubleArray;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (System.Double[])graph);
		}
		else if (graph.GetType() == typeof(System.Collections.Hashtable))
		{
			type = (byte)ObjectType.OT_Hashtable;
			_Serialize(serializationStream, (byte)type);
			// A Hashtable payload is its Count, followed by each key and value written through
			// Serialize. Keys and values are therefore tagged individually and may be any
			// supported types, including nested Hashtables.
			_Serialize(serializationStream, (System.Collections.Hashtable)graph);
		}
		else if (graph.GetType() == typeof(AwardBox))
		{
			type = (byte)ObjectType.OT_AwardBox;
			_Serialize(serializationStream, (byte)type);
			// Record types get a tag but no length. The overload writes their fields back to back,
			// and the reader relies on knowing the field list to find where the record ends.
			_Serialize(serializationStream, (AwardBox)graph);
		}
		else if (graph.GetType() == typeof(DailyQuest))
		{
			type = (byte)ObjectType.OT_DailyQuest;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (DailyQuest)graph);
		}
		else if (graph.GetType() == typeof(UpgradeAward))
		{
			type = (byte)ObjectType.OT_UpgradeAward;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (UpgradeAward)graph);
		}
		else if (graph.GetType() == typeof(DailyAward))
		{
			type = (byte)ObjectType.OT_DailyAward;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (DailyAward)graph);
		}
		else if (graph.GetType() == typeof(RmbCharge))
		{
			type = (byte)ObjectType.OT_RmbCharge;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (RmbCharge)graph);
		}
		else if (graph.GetType() == typeof(ActionPoint))
		{
			type = (byte)ObjectType.OT_ActionPoint;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (ActionPoint)graph);
		}
		else if (graph.GetType() == typeof(DianJinTemplate))
		{
			type = (byte)ObjectType.OT_DianJinTemplate;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (DianJinTemplate)graph);
		}
		else if (graph.GetType() == typeof(Mission))
		{
			type = (byte)ObjectType.OT_Mission;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (Mission)graph);
		}
		else if (graph.GetType() == typeof(RandomName))
		{
			type = (byte)ObjectType.OT_RandomName;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (RandomName)graph);
		}
        else if (graph.GetType() == typeof(RandomQuestCost))
        {
            type = (byte)ObjectType.OT_RandomQuestCost;
            _Serialize(serializationStream, (byte)type);
            _Serialize(serializationStream, (RandomQuestCost)graph);
        }
		else if (graph.GetType() == typeof(VipUpgrade))
		{
			type = (byte)ObjectType.OT_VipUpgrade;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (VipUpgrade)graph);
		}
		else if (graph.GetType() == typeof(sdPetProperty))
		{
			type = (byte)ObjectType.OT_sdPetProperty;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (sdPetProperty)graph);
		}
		else if (graph.GetType() == typeof(sdMonsterProperty))
		{
			type = (byte)ObjectType.OT_sdMonsterProperty;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (sdMonsterProperty)graph);
		}
		else if (graph.GetType() == typeof(sdSkillAction))
		{
			type = (byte)ObjectType.OT_sdSkillAction;
			_Serialize(serializationStream, (byte)type);
			// sdSkillAction's overload first writes the fields it shares with sdBaseSkillAction
			// and sdBaseAction, then its own. The payload is therefore three field lists laid end
			// to end.
			_Serialize(serializationStream, (sdSkillAction)graph);
		}
		else if (graph.GetType() == typeof(sdBuffAction))
		{
			type = (byte)ObjectType.OT_sdBuffAction;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (sdBuffAction)graph);
		}
		else if (graph.GetType() == typeof(sdSummonAction))
		{
			type = (byte)ObjectType.OT_sdSummonAction;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (sdSummonAction)graph);
		}
		else if (graph.GetType() == typeof(sdLevelProperty))
		{
			type = (byte)ObjectType.OT_sdLevelProperty;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (sdLevelProperty)graph);
		}
		else if (graph.GetType() == typeof(SBuffEffect))
		{
			type = (byte)ObjectType.OT_SBuffEffect;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (SBuffEffect)graph);
		}
		else if (graph.GetType() == typeof(SBuffProperty))
		{
			type = (byte)ObjectType.OT_SBuffProperty;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (SBuffProperty)graph);
		}
		else if (graph.GetType() == typeof(sdItemProperty))
		{
			type = (byte)ObjectType.OT_sdItemProperty;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (sdItemProperty)graph);
		}
		else if (graph.GetType() == typeof(sdSkillProperty))
		{
			type = (byte)ObjectType.OT_sdSkillProperty;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (sdSkillProperty)graph);
		}
		else if (graph.GetType() == typeof(VipConfigTable))
		{
			type = (byte)ObjectType.OT_vipConfig;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (VipConfigTable)graph);
		}
		else if (graph.GetType() == typeof(eyePetScriptData))
		{
            type = (byte)ObjectType.OT_eyePetScript;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (eyePetScriptData)graph);
		}
		else if (typeof(eyeGuideData) == graph.GetType())
		{
			type = (byte)ObjectType.OT_sdGuide;
			_Serialize(serializationStream, (byte)type);
			_Serialize(serializationStream, (eyeGuideData)graph);
		}
        else if (graph.GetType() == typeof(HousingBuildingData))
        {
            type = (byte)ObjectType.OT_HousingBuildingData;
            _Serialize(serializationStream, (byte)type);
            _Serialize(serializationStream, (HousingBuildingData)graph);
        }
        else if (graph.GetType() == typeof(HousingActionPoints))
        {
            type = (byte)ObjectType.OT_HousingActionPoints;
            _Serialize(serializationStream, (byte)type);
            _Serialize(serializationStream, (HousingActionPoints)graph);
        }
        else if (graph.GetType() == typeof(HousingBUildingBuffs))
        {
            type = (byte)ObjectType.OT_HousingBuildingBuffs;
            _Serialize(serializationStream, (byte)type);
            _Serialize(serializationStream, (HousingBUildingBuffs)graph);
        }
        else if (graph.GetType() == typeof(HousingBuildingLevel))
        {
            type = (byte)ObjectType.OT_HousingBuildingLevels;
            _Serialize(serializationStream, (byte)type);
            _Serialize(serializationStream, (HousingBuildingLevel)graph);
        }
        else if (graph.GetType() == typeof(HousingBuildingCategory))
        {
            type = (byte)ObjectType.OT_HousingBuildingCategory;
            _Serialize(serializationStream, (byte)type);
            _Serialize(serializationStream, (HousingBuildingCategory)graph);
        }
        else
		{
            // For a type with no branch, nothing at all is written, not even a tag byte. The only
            // trace is the Unity error log entry naming the type.
            UnityEngine.Debug.LogError("sdBinaryFormat not surport! " + graph.GetType());
		}
	}
    
	/// <summary>
	/// Reads one tagged value starting at pos in buffer and returns it boxed as object. pos ends up
	/// just after the value's payload, so the next call reads the following value. The stream
	/// argument is passed along to the helpers, but every byte comes from buffer. Returns null for
	/// an unrecognized tag, and also for zero-length arrays, object arrays and Hashtables.
	/// Zero-length strings come back as empty strings instead.
	/// </summary>
	public object Deserialize(System.IO.Stream serializationStream)
	{
		byte type = (byte)ObjectType.Unknown;
		// The tag is the first byte of every value and decides how the rest of the value is read.
		// Reading it advances pos by 1.
		_Deserialize(serializationStream, ref type);

		if (type == (byte)ObjectType.Int)
		{
			// The return boxes value types. A caller that receives an Int value must unbox it with
			// (int), not (long) or (uint), or the cast throws InvalidCastException.
			int Val = 0;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.IntArray)
		{
			// The array reader leaves Val null when the stored count is 0 or negative. An empty
			// int[] written by Serialize therefore comes back as null.
			int[] Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.UInt)
		{
			uint Val = 0;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.UIntArray)
		{
			uint[] Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.Float)
		{
			float Val = 0;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.FloatArray)
		{
			float[] Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.String)
		{
			// Unlike the array readers, the string reader turns a zero count into string.Empty, so
			// a top-level empty string never comes back as null.
			string Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.StringArray)
		{
			string[] Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.ObjectArray)
		{
			// 数组大小
			int length = 0;
			// The count is read through the int overload and used as is. A count of 0 or below
			// returns null at once, so an empty object[] round-trips as null. A positive count
			// allocates the whole array before any element is read.
			_Deserialize(serializationStream, ref length);
			if (length <= 0) {
				return null;
			}
			object[] objects = new object[length];

			// 数组数据
			for (int i = 0; i < length; ++i) {
				// Each element consumes its own tag and payload by recursion, moving pos through
				// nested arrays or records before the next element starts. Elements therefore come
				// back in the order they were written.
				objects[i] = Deserialize(serializationStream);
			}
			return objects;
		}
		else if (type == (byte)ObjectType.Byte)
		{
			byte Val = 0;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.ByteArray)
		{
			byte[] Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.Short)
		{
			short Val = 0;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.ShortArray)
		{
			short[] Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.UShort)
		{
			ushort Val = 0;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.UShortArray)
		{
			ushort[] Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.Long)
		{
			long Val = 0;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.LongArray)
		{
			long[] Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.ULong)
		{
			ulong Val = 0;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.ULongArray)
		{
			ulong[] Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.Double)
		{
			double Val = 0;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.DoubleArray)
		{
			double[] Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_Hashtable)
		{
			System.Collections.Hashtable Val = null;
			// The Hashtable reader reinserts each decoded key and value pair. A stored count of 0
			// gives null rather than an empty table.
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_AwardBox)
		{
			AwardBox Val = null;
			// For record tags, the overload ignores the null it is handed and replaces it with a
			// new instance whose fields it fills in write order.
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_DailyQuest)
		{
			DailyQuest Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_UpgradeAward)
		{
			UpgradeAward Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_DailyAward)
		{
			DailyAward Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_RmbCharge)
		{
			RmbCharge Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_ActionPoint)
		{
			ActionPoint Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_DianJinTemplate)
		{
			DianJinTemplate Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_Mission)
		{
			Mission Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_RandomName)
		{
			RandomName Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
        else if (type == (byte)ObjectType.OT_RandomQuestCost)
        {
            RandomQuestCost Val = null;
            _Deserialize(serializationStream, ref Val);
            return Val;
        }
        else if (type == (byte)ObjectType.OT_VipUpgrade)
		{
			VipUpgrade Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}

		else if (type == (byte)ObjectType.OT_sdPetProperty)
		{
			sdPetProperty Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_sdMonsterProperty)
		{
			sdMonsterProperty Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_sdSkillAction)
		{
			// The sdSkillAction reader creates the object, fills the sdBaseAction part, then the
			// sdBaseSkillAction part, then its own fields, matching the writer.
			sdSkillAction Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_sdBuffAction)
		{
			sdBuffAction Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_sdSummonAction)
		{
			sdSummonAction Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_sdLevelProperty)
		{
			sdLevelProperty Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_SBuffEffect)
		{
			SBuffEffect Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_SBuffProperty)
		{
			SBuffProperty Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_sdItemProperty)
		{
			sdItemProperty Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_sdSkillProperty)
		{
			sdSkillProperty Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_vipConfig)
		{
			VipConfigTable Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_eyePetScript)
		{
			eyePetScriptData Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
		else if (type == (byte)ObjectType.OT_sdGuide)
		{
			eyeGuideData Val = null;
			_Deserialize(serializationStream, ref Val);
			return Val;
		}
        else if(type == (byte)ObjectType.OT_HousingBuildingData)
        {
            HousingBuildingData Val = null;
            _Deserialize(serializationStream, ref Val);
            return Val;
        }
        else if (type == (byte)ObjectType.OT_HousingActionPoints)
        {
            HousingActionPoints Val = null;
            _Deserialize(serializationStream, ref Val);
            return Val;
        }
        else if (type == (byte)ObjectType.OT_HousingBuildingBuffs)
        {
            HousingBUildingBuffs Val = null;
            _Deserialize(serializationStream, ref Val);
            return Val;
        }
        else if (type == (byte)ObjectType.OT_HousingBuildingLevels)
        {
            HousingBuildingLevel Val = null;
            _Deserialize(serializationStream, ref Val);
            return Val;
        }
        else if (type == (byte)ObjectType.OT_HousingBuildingCategory)
        {
            HousingBuildingCategory Val = null;
            _Deserialize(serializationStream, ref Val);
            return Val;
        }
		else
		{
            // An unrecognized tag, for example 0 (Unknown), consumes only the tag byte and leads
            // to the null return below.
            UnityEngine.Debug.LogError("sdBinaryFormat Deserialize Failed! " + type);
		}
		return null;
	}

	// internal function
	private enum ObjectType : int
	{
		/// <summary>
		/// The tag stored for each value is this enum's numeric value cast to byte. Only the first
		/// five members have explicit numbers; the rest count upward by position. Inserting,
		/// removing or reordering a member therefore shifts every later tag, and data written
		/// earlier then decodes as the wrong types. New members belong at the end.
		/// </summary>
		Unknown = 0,
		Int = 1,
		IntArray = 2,
		String = 3,
		StringArray = 4,
		/// <summary>
		/// ObjectArray gets 5 because it follows StringArray = 4. Counting on in the same way,
		/// OT_AwardBox works out to 24 and OT_HousingBuildingCategory to 52.
		/// </summary>
		ObjectArray,
		UInt,
		UIntArray,
		Float,
		FloatArray,
		StructObject,
		Byte,
		ByteArray,
		Short,
		ShortArray,
		UShort,
		UShortArray,
		Long,
		LongArray,
		ULong,
		ULongArray,
		Double,
		DoubleArray,
		OT_Hashtable,
		OT_AwardBox,
		OT_DailyQuest,
		OT_UpgradeAward,
		OT_DailyAward,
		OT_RmbCharge,
		OT_ActionPoint,
		OT_DianJinTemplate,
		OT_Mission,
		OT_RandomName,
		OT_VipUpgrade,
		OT_sdPetProperty,
		OT_sdMonsterProperty,
		OT_sdSkillAction,
		OT_sdBuffAction,
		OT_sdSummonAction,
		OT_sdLevelProperty,
		OT_SBuffEffect,
		OT_SBuffProperty,
		OT_sdItemProperty,
		OT_sdSkillProperty,
		OT_vipConfig,
        /// <summary>
        /// OT_RandomQuestCost gets the value 45 from its place here, between OT_vipConfig (44) and
        /// OT_eyePetScript (46). Where its branches sit in Serialize and Deserialize has no effect
        /// on the tag.
        /// </summary>
        OT_RandomQuestCost,
		OT_eyePetScript,
		OT_sdGuide,
        OT_HousingBuildingData,
        OT_HousingActionPoints,
        OT_HousingBuildingBuffs,
        OT_HousingBuildingLevels,
        OT_HousingBuildingCategory,
	}

	/// <summary>
	/// Writes four zero bytes, which read back as int 0 in either byte order. Null arrays, null
	/// strings and null Hashtables use this as an empty count, so readers treat them exactly like
	/// zero-length values.
	/// </summary>
	private void _SerializeZero(System.IO.Stream serializationStream)
	{
		byte[] val = new byte[4];
		serializationStream.Write(val, 0, 4);
	}

	/// <summary>
	/// Writes the 4 bytes of val in the machine's byte order, as BitConverter produces them; 258
	/// becomes 02 01 00 00 on little-endian. Every count prefix in the format is written through
	/// this method or the same BitConverter call.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, int val)
	{
		byte[] buf = System.BitConverter.GetBytes(val);
		serializationStream.Write(buf, 0, buf.Length);
	}

	/// <summary>
	/// Writes the count with BitConverter directly instead of the int overload; the bytes are the
	/// same. A null array and an empty one produce the same 4 zero bytes, and both read back as
	/// null.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, int[] val)
	{
		if ( null == val )
		{
			_SerializeZero(serializationStream);
			return;
		}
		byte[] bufLength = System.BitConverter.GetBytes(val.Length);
		serializationStream.Write(bufLength, 0, bufLength.Length);
		for ( int i=0; i < val.Length; ++i )
		{
			_Serialize(serializationStream, val[i]);
		}
	}

	/// <summary>
	/// Writes a single raw byte with no prefix. Tags are written this way too.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, byte val)
	{
		serializationStream.WriteByte(val);
	}

	/// <summary>
	/// Writes the int length, then all the bytes in one Write call. The reader copies the same span
	/// out of buffer with Buffer.BlockCopy. A 3-byte array takes 7 bytes on the wire.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, byte[] val)
	{
		if ( null == val )
		{
			_SerializeZero(serializationStream);
			return;
		}
		_Serialize(serializationStream, val.Length);
		serializationStream.Write(val, 0, val.Length);
	}

	/// <summary>
	/// Writes 2 bytes, the width ReadShort assumes when it advances pos.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, short val)
	{
		byte[] buf = System.BitConverter.GetBytes(val);
		serializationStream.Write(buf, 0, buf.Length);
	}

	/// <summary>
	/// Writes the count, then each element as 2 bytes; a 3-element array takes 4 + 3*2 = 10 bytes.
	/// val[i] is a short, so the loop binds to the single-short overload rather than to this one.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, short[] val)
	{
		if ( null == val )
		{
			_SerializeZero(serializationStream);
			return;
		}
		_Serialize(serializationStream, val.Length);
		for ( int i=0; i < val.Length; ++i )
		{
			_Serialize(serializationStream, val[i]);
		}
	}

	/// <summary>
	/// Writes 2 bytes, matching ReadUShort.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, ushort val)
	{
		byte[] buf = System.BitConverter.GetBytes(val);
		serializationStream.Write(buf, 0, buf.Length);
	}
	
	/// <summary>
	/// Uses the same layout as the short array writer: an int count, then 2 bytes per element. A
	/// null array writes a zero count.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, ushort[] val)
	{
		if ( null == val )
		{
			_SerializeZero(serializationStream);
			return;
		}
		_Serialize(serializationStream, val.Length);
		for ( int i=0; i < val.Length; ++i )
		{
			_Serialize(serializationStream, val[i]);
		}
	}

	/// <summary>
	/// Writes 4 bytes, matching ReadUInt.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, uint val)
	{
		byte[] buf = System.BitConverter.GetBytes(val);
		serializationStream.Write(buf, 0, buf.Length);
	}

	/// <summary>
	/// Writes an int count, then 4 bytes per element, so a 2-element array takes 12 bytes.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, uint[] val)
	{
		if ( null == val )
		{
			_SerializeZero(serializationStream);
			return;
		}
		_Serialize(serializationStream, val.Length);
		for ( int i=0; i < val.Length; ++i )
		{
			_Serialize(serializationStream, val[i]);
		}
	}
	
	/// <summary>
	/// Writes the 4-byte single-precision bit pattern that ReadSingle turns back into the same
	/// value.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, float val)
	{
		byte[] buf = System.BitConverter.GetBytes(val);
		serializationStream.Write(buf, 0, buf.Length);
	}

	/// <summary>
	/// Writes an int count, then 4 bytes per element.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, float[] val)
	{
		if ( null == val )
		{
			_SerializeZero(serializationStream);
			return;
		}
		_Serialize(serializationStream, val.Length);
		for ( int i=0; i < val.Length; ++i )
		{
			_Serialize(serializationStream, val[i]);
		}
	}

	/// <summary>
	/// Writes 8 bytes, matching ReadLong.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, long val)
	{
		byte[] buf = System.BitConverter.GetBytes(val);
		serializationStream.Write(buf, 0, buf.Length);
	}

	/// <summary>
	/// The count is an int, not a long, followed by 8 bytes per element. A 2-element array takes 4
	/// + 16 = 20 bytes.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, long[] val)
	{
		if ( null == val )
		{
			_SerializeZero(serializationStream);
			return;
		}
		_Serialize(serializationStream, val.Length);
		for ( int i=0; i < val.Length; ++i )
		{
			_Serialize(serializationStream, val[i]);
		}
	}
	
	/// <summary>
	/// Writes 8 bytes, matching ReadULong.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, ulong val)
	{
		byte[] buf = System.BitConverter.GetBytes(val);
		serializationStream.Write(buf, 0, buf.Length);
	}
	
	/// <summary>
	/// Writes an int count, then 8 bytes per element.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, ulong[] val)
	{
		if ( null == val )
		{
			_SerializeZero(serializationStream);
			return;
		}
		_Serialize(serializationStream, val.Length);
		for ( int i=0; i < val.Length; ++i )
		{
			_Serialize(serializationStream, val[i]);
		}
	}

	/// <summary>
	/// Writes the 8-byte double bit pattern, matching ReadDouble.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, double val)
	{
		byte[] buf = System.BitConverter.GetBytes(val);
		serializationStream.Write(buf, 0, buf.Length);
	}
	
	/// <summary>
	/// Writes an int count, then 8 bytes per element. A null array and an empty one both read back
	/// as null.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, double[] val)
	{
		if ( null == val )
		{
			_SerializeZero(serializationStream);
			return;
		}
		_Serialize(serializationStream, val.Length);
		for ( int i=0; i < val.Length; ++i )
		{
			_Serialize(serializationStream, val[i]);
		}
	}
	/// <summary>
	/// The prefix is the UTF-8 byte count, not the character count. "é" is one char but 2 bytes, so
	/// it is written as 02 00 00 00 C3 A9 on little-endian. A null string writes a zero count and
	/// reads back as string.Empty, not null.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, string val)
	{
		if ( null == val )
		{
			_SerializeZero(serializationStream);
			return;
		}
		byte[] rgb = System.Text.Encoding.UTF8.GetBytes(val);
		_Serialize(serializationStream, rgb.Length);
		serializationStream.Write(rgb, 0, rgb.Length);
	}

	/// <summary>
	/// Writes an int count, then each string with its own byte-count prefix. A null element reads
	/// back as an empty string, while a null or empty array reads back as null.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, string[] val)
	{
		if ( null == val )
		{
			_SerializeZero(serializationStream);
			return;
		}
		_Serialize(serializationStream, val.Length);
		for ( int i=0; i < val.Length; ++i )
		{
			_Serialize(serializationStream, val[i]);
		}
	}

	/// <summary>
	/// Writes Count, then the key and value of each entry, in the table's enumeration order, as
	/// full tagged values. A null value throws from GetType inside Serialize. The reader does not
	/// depend on the order, because it reinserts each pair by key.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, System.Collections.Hashtable val)
	{
		if ( null == val )
		{
			_SerializeZero(serializationStream);
			return;
		}
		_Serialize(serializationStream, val.Count);
		foreach (DictionaryEntry kv in val)
		{
			Serialize(serializationStream, kv.Key);
			Serialize(serializationStream, kv.Value);
		}
	}

	/// <summary>
	/// Consumes exactly one byte. Tags and byte fields are read this way.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref byte val)
	{
		val = ReadByte();
	}

	/// <summary>
	/// Reads an int length, then copies that many bytes out of buffer at pos and steps past them. A
	/// length of 0 or less yields null. A length larger than the bytes left makes Buffer.BlockCopy
	/// throw.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref byte[] val)
	{
		int length = 0;
		// Goes through the int overload, which is ReadInt. The other array readers call ReadInt
		// directly, to the same effect.
		_Deserialize(serializationStream, ref length);
		if ( length <= 0 )
		{
			val = null;
			return;
		}
		val = new byte[length];
		System.Buffer.BlockCopy(buffer, pos, val, 0, length);
		pos += length;
	}
	/// <summary>
	/// Reads 2 bytes via ReadShort.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref short val)
	{
		val = ReadShort();
	}

	/// <summary>
	/// Reads the count, then one ReadShort per element, moving pos 2 bytes each time. A count of 0
	/// or less gives null.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref short[] val)
	{
		int length = 0;
		_Deserialize(serializationStream, ref length);
		if ( length <= 0 )
		{
			val = null;
			return;
		}
		val = new short[length];
		for ( int i=0; i < length; ++i )
		{
			val[i] = ReadShort();
		}
	}

	/// <summary>
	/// Reads 2 bytes via ReadUShort.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref ushort val)
	{
		val = ReadUShort();
	}

	/// <summary>
	/// Follows the same pattern as the short array reader, with unsigned elements. A count of 0 or
	/// less gives null.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref ushort[] val)
	{
		int length = 0;
		_Deserialize(serializationStream, ref length);
		if ( length <= 0 )
		{
			val = null;
			return;
		}
		val = new ushort[length];
		for ( int i=0; i < length; ++i )
		{
			val[i] = ReadUShort();
		}
	}
	
	/// <summary>
	/// Reads 4 bytes via ReadInt. The same read also serves every count prefix.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref int val)
	{
		val = ReadInt();
	}

	/// <summary>
	/// Reads the count, then 4 bytes per element; a count of 2 advances pos by 4 + 8 = 12.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref int[] val)
	{
		int length = ReadInt();
		if ( length <= 0 )
		{
			val = null;
			return;
		}
		val = new int[length];
		for ( int i=0; i < length; ++i )
		{
			val[i] = ReadInt();
		}
	}

	/// <summary>
	/// Reads 4 bytes via ReadUInt.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref uint val)
	{
		val = ReadUInt();
	}

	/// <summary>
	/// The count is read as a signed int, so a stored count with its high bit set is negative and
	/// yields null.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref uint[] val)
	{
		int length = ReadInt();
		if ( length <= 0 )
		{
			val = null;
			return;
		}
		val = new uint[length];
		for ( int i=0; i < length; ++i )
		{
			val[i] = ReadUInt();
		}
	}
	
	/// <summary>
	/// Reads 4 bytes via ReadSingle.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref float val)
	{
		val = ReadSingle();
	}

	/// <summary>
	/// Reads the count, then 4 bytes per element. A count of 0 or less gives null.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref float[] val)
	{
		int length = ReadInt();
		if ( length <= 0 )
		{
			val = null;
			return;
		}
		val = new float[length];
		for ( int i=0; i < length; ++i )
		{
			val[i] = ReadSingle();
		}
	}

	/// <summary>
	/// Reads 8 bytes via ReadLong.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref long val)
	{
		val = ReadLong();
	}

	/// <summary>
	/// Reads the count, then 8 bytes per element.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref long[] val)
	{
		int length = ReadInt();
		if ( length <= 0 )
		{
			val = null;
			return;
		}
		val = new long[length];
		for ( int i=0; i < length; ++i )
		{
			val[i] = ReadLong();
		}
	}
	
	/// <summary>
	/// Reads 8 bytes via ReadULong.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref ulong val)
	{
		val = ReadULong();
	}
	
	/// <summary>
	/// Reads the count, then 8 bytes per element. A count of 0 or less gives null.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref ulong[] val)
	{
		int length = ReadInt();
		if ( length <= 0 )
		{
			val = null;
			return;
		}
		val = new ulong[length];
		for ( int i=0; i < length; ++i )
		{
			val[i] = ReadULong();
		}
	}

	/// <summary>
	/// Reads 8 bytes via ReadDouble.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref double val)
	{
		val = ReadDouble();
	}
	
	/// <summary>
	/// Reads the count, then 8 bytes per element.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref double[] val)
	{
		int length = ReadInt();
		if ( length <= 0 )
		{
			val = null;
			return;
		}
		val = new double[length];
		for ( int i=0; i < length; ++i )
		{
			val[i] = ReadDouble();
		}
	}
	/// <summary>
	/// Decodes length bytes at pos as UTF-8 and moves past them. A length of 0 or below gives
	/// string.Empty and consumes nothing beyond the prefix. Null and empty strings from the writer
	/// therefore cannot be told apart here.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref string val)
	{
		int length = ReadInt();
		if ( length <= 0 )
		{
			val = string.Empty;
		}
		else
		{
			// length counts bytes, matching the writer's prefix. Decoding 02 00 00 00 C3 A9 yields
			// a one-character string and moves pos 6 bytes in all, prefix included.
			val = System.Text.Encoding.UTF8.GetString(buffer, pos, length);
			pos += length;
		}
	}

	/// <summary>
	/// Reads the count, then each element through the string reader, so empty elements come back as
	/// string.Empty. A count of 0 or below gives null.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref string[] val)
	{
		int length = ReadInt();
		if ( length <= 0 )
		{
			val = null;
		}
		else
		{
			val = new string[length];
			for (int i = 0; i < length; ++i)
			{
				// Passing ref val[i] lets the string reader assign straight into the array slot.
				_Deserialize(serializationStream, ref val[i]);
			}
		}
	}

	/// <summary>
	/// Reads the count, then key/value pairs, each decoded as a full tagged value; a count of 0 or
	/// below gives null. On a repeated key, the indexer assignment replaces the earlier value
	/// instead of throwing. A key that decodes to null, from an unrecognized tag, makes the indexer
	/// throw ArgumentNullException.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref System.Collections.Hashtable val)
	{
		int count = 0;
		_Deserialize(serializationStream, ref count);
		if ( count <= 0 )
		{
			val = null;
			return;
		}
		val = new System.Collections.Hashtable();
		for ( int i=0; i < count; ++i )
		{
			object key =  Deserialize(serializationStream);
			object value = Deserialize(serializationStream);
			val[key] = value;
		}
	}

	/// <summary>
	/// Reads buffer[pos] and steps one byte. An index at or past buffer.Length throws
	/// IndexOutOfRangeException.
	/// </summary>
	private byte ReadByte()
	{
		byte result = buffer[pos];
		pos++;
		return result;
	}

	/// <summary>
	/// Each Read* helper decodes with BitConverter at pos, then advances pos by that type's size.
	/// The size is 2 here and in ReadUShort, 4 for int, uint and float, and 8 for long, ulong and
	/// double. The step must equal the BitConverter width, or every following read starts in the
	/// wrong place.
	/// </summary>
	private short ReadShort()
	{
		short result = System.BitConverter.ToInt16(buffer, pos);
		pos += 2;
		return result;
	}
	
	/// <summary>
	/// Reads 2 bytes as unsigned and steps 2.
	/// </summary>
	private ushort ReadUShort()
	{
		ushort result = System.BitConverter.ToUInt16(buffer, pos);
		pos += 2;
		return result;
	}
	
	/// <summary>
	/// On little-endian, the bytes 2C 01 00 00 decode to 300, and pos moves forward 4.
	/// </summary>
	private int ReadInt()
	{
		int result = System.BitConverter.ToInt32(buffer, pos);
		pos += 4;
		return result;
	}

	/// <summary>
	/// Reads 4 bytes as unsigned and steps 4.
	/// </summary>
	private uint ReadUInt()
	{
		uint result = System.BitConverter.ToUInt32(buffer, pos);
		pos += 4;
		return result;
	}

	/// <summary>
	/// Steps 8 bytes, the same width the long writer emits.
	/// </summary>
	private long ReadLong()
	{
		long result = System.BitConverter.ToInt64(buffer, pos);
		pos += 8;
		return result;
	}
	
	/// <summary>
	/// Reads 8 bytes as unsigned and steps 8.
	/// </summary>
	private ulong ReadULong()
	{
		ulong result = System.BitConverter.ToUInt64(buffer, pos);
		pos += 8;
		return result;
	}

	/// <summary>
	/// Reads the 4-byte single-precision pattern the float writer produced.
	/// </summary>
	private float ReadSingle()
	{
		float result = System.BitConverter.ToSingle(buffer, pos);
		pos += 4;
		return result;
	}

	/// <summary>
	/// Reads the 8-byte double pattern and steps past it.
	/// </summary>
	private double ReadDouble()
	{
		double result = System.BitConverter.ToDouble(buffer, pos);
		pos += 8;
		return result;
	}

	/// <summary>
	/// Writes AwardBox's fields back to back with no tag or count: BoxID, NeedScore, then four
	/// ItemId/ItemNum pairs. Each call binds to the overload for that field's declared type, so its
	/// byte width follows the type. The reader below must list the same fields in the same order.
	/// Adding a field means adding it to both at the same position; bytes written with the old list
	/// no longer line up.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, AwardBox val)
	{
		_Serialize(serializationStream, val.BoxID);
		_Serialize(serializationStream, val.NeedScore);
		_Serialize(serializationStream, val.ItemId1);
		_Serialize(serializationStream, val.ItemNum1);
		_Serialize(serializationStream, val.ItemId2);
		_Serialize(serializationStream, val.ItemNum2);
		_Serialize(serializationStream, val.ItemId3);
		_Serialize(serializationStream, val.ItemNum3);
		_Serialize(serializationStream, val.ItemId4);
		_Serialize(serializationStream, val.ItemNum4);
	}
	
	/// <summary>
	/// Replaces whatever val held with a new AwardBox and fills it in writer order. Passing by ref
	/// needs each member to be a field, not a property, of exactly a type that some _Deserialize
	/// overload takes. The writer picks its overload from the same declared type, so both sides
	/// agree on each field's width.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref AwardBox val)
	{
		val = new AwardBox();
		_Deserialize(serializationStream, ref val.BoxID);
		_Deserialize(serializationStream, ref val.NeedScore);
		_Deserialize(serializationStream, ref val.ItemId1);
		_Deserialize(serializationStream, ref val.ItemNum1);
		_Deserialize(serializationStream, ref val.ItemId2);
		_Deserialize(serializationStream, ref val.ItemNum2);
		_Deserialize(serializationStream, ref val.ItemId3);
		_Deserialize(serializationStream, ref val.ItemNum3);
		_Deserialize(serializationStream, ref val.ItemId4);
		_Deserialize(serializationStream, ref val.ItemNum4);
	}

	/// <summary>
	/// Writes type, count, score, reset flag, id, title and description in that order, with no
	/// per-field tags.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, DailyQuest val)
	{
		_Serialize(serializationStream, val.DayQuestType);
		_Serialize(serializationStream, val.DayQuestCount);
		_Serialize(serializationStream, val.DayQuestScore);
		_Serialize(serializationStream, val.ResetEveryday);
		_Serialize(serializationStream, val.DayQuestId);
		_Serialize(serializationStream, val.QuestTitle);
		_Serialize(serializationStream, val.QuestDescription);
	}
	
	/// <summary>
	/// Allocates a DailyQuest and reads its fields in the writer's order. Any string or array field
	/// goes through the count-prefixed readers, so an empty one comes back as described there.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref DailyQuest val)
	{
		val = new DailyQuest();
		_Deserialize(serializationStream, ref val.DayQuestType);
		_Deserialize(serializationStream, ref val.DayQuestCount);
		_Deserialize(serializationStream, ref val.DayQuestScore);
		_Deserialize(serializationStream, ref val.ResetEveryday);
		_Deserialize(serializationStream, ref val.DayQuestId);
		_Deserialize(serializationStream, ref val.QuestTitle);
		_Deserialize(serializationStream, ref val.QuestDescription);
	}

	/// <summary>
	/// Writes Level, then four groups of item id, item count and tips flag, for items 1 to 4.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, UpgradeAward val)
	{
		_Serialize(serializationStream, val.Level);
		_Serialize(serializationStream, val.ItemId1);
		_Serialize(serializationStream, val.ItemNum1);
		_Serialize(serializationStream, val.Item1IfTips);
		_Serialize(serializationStream, val.ItemId2);
		_Serialize(serializationStream, val.ItemNum2);
		_Serialize(serializationStream, val.Item2IfTips);
		_Serialize(serializationStream, val.ItemId3);
		_Serialize(serializationStream, val.ItemNum3);
		_Serialize(serializationStream, val.Item3IfTips);
		_Serialize(serializationStream, val.ItemId4);
		_Serialize(serializationStream, val.ItemNum4);
		_Serialize(serializationStream, val.Item4IfTips);
	}
	
	/// <summary>
	/// Reads Level and the four item groups back into a new UpgradeAward, in the order the writer
	/// used.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref UpgradeAward val)
	{
		val = new UpgradeAward();
		_Deserialize(serializationStream, ref val.Level);
		_Deserialize(serializationStream, ref val.ItemId1);
		_Deserialize(serializationStream, ref val.ItemNum1);
		_Deserialize(serializationStream, ref val.Item1IfTips);
		_Deserialize(serializationStream, ref val.ItemId2);
		_Deserialize(serializationStream, ref val.ItemNum2);
		_Deserialize(serializationStream, ref val.Item2IfTips);
		_Deserialize(serializationStream, ref val.ItemId3);
		_Deserialize(serializationStream, ref val.ItemNum3);
		_Deserialize(serializationStream, ref val.Item3IfTips);
		_Deserialize(serializationStream, ref val.ItemId4);
		_Deserialize(serializationStream, ref val.ItemNum4);
		_Deserialize(serializationStream, ref val.Item4IfTips);
	}

	/// <summary>
	/// Writes Index, Month, LoginDays, the item id and count, VIPlevel and IfTips, in that order.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, DailyAward val)
	{
		_Serialize(serializationStream, val.Index);
		_Serialize(serializationStream, val.Month);
		_Serialize(serializationStream, val.LoginDays);
		_Serialize(serializationStream, val.ItemID);
		_Serialize(serializationStream, val.ItemNum);
		_Serialize(serializationStream, val.VIPlevel);
		_Serialize(serializationStream, val.IfTips);
	}
	
	/// <summary>
	/// Matches the DailyAward writer field for field, filling a new object.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref DailyAward val)
	{
		val = new DailyAward();
		_Deserialize(serializationStream, ref val.Index);
		_Deserialize(serializationStream, ref val.Month);
		_Deserialize(serializationStream, ref val.LoginDays);
		_Deserialize(serializationStream, ref val.ItemID);
		_Deserialize(serializationStream, ref val.ItemNum);
		_Deserialize(serializationStream, ref val.VIPlevel);
		_Deserialize(serializationStream, ref val.IfTips);
	}
	
	/// <summary>
	/// Writes nine fields, from UId to FirstAddCash; Icon and FirstAddCash come last in the record.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, RmbCharge val)
	{
		_Serialize(serializationStream, val.UId);
		_Serialize(serializationStream, val.Rmb);
		_Serialize(serializationStream, val.Cash);
		_Serialize(serializationStream, val.AddCash);
		_Serialize(serializationStream, val.Double);
		_Serialize(serializationStream, val.MonthCardId);
		_Serialize(serializationStream, val.Position);
        _Serialize(serializationStream, val.Icon);
        _Serialize(serializationStream, val.FirstAddCash);
	}
	
	/// <summary>
	/// Reads the nine RmbCharge fields in writer order; Icon and FirstAddCash close the record on
	/// both sides.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref RmbCharge val)
	{
		val = new RmbCharge();
		_Deserialize(serializationStream, ref val.UId);
		_Deserialize(serializationStream, ref val.Rmb);
		_Deserialize(serializationStream, ref val.Cash);
		_Deserialize(serializationStream, ref val.AddCash);
		_Deserialize(serializationStream, ref val.Double);
		_Deserialize(serializationStream, ref val.MonthCardId);
		_Deserialize(serializationStream, ref val.Position);
		_Deserialize(serializationStream, ref val.Icon);
        _Deserialize(serializationStream, ref val.FirstAddCash);
	}

	/// <summary>
	/// Writes three fields: SpiritNum, CostNonCash and NeedVIPLevel.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, ActionPoint val)
	{
		_Serialize(serializationStream, val.SpiritNum);
		_Serialize(serializationStream, val.CostNonCash);
		_Serialize(serializationStream, val.NeedVIPLevel);
	}
	
	/// <summary>
	/// Creates a new ActionPoint and reads the same three fields in the same order.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref ActionPoint val)
	{
		val = new ActionPoint();
		_Deserialize(serializationStream, ref val.SpiritNum);
		_Deserialize(serializationStream, ref val.CostNonCash);
		_Deserialize(serializationStream, ref val.NeedVIPLevel);
	}
	
	/// <summary>
	/// Writes Index, CostCash, GetMoney and CritRate, with no per-field tags.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, DianJinTemplate val)
	{
		_Serialize(serializationStream, val.Index);
		_Serialize(serializationStream, val.CostCash);
		_Serialize(serializationStream, val.GetMoney);
		_Serialize(serializationStream, val.CritRate);
	}
	
	/// <summary>
	/// Matches the DianJinTemplate writer.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref DianJinTemplate val)
	{
		val = new DianJinTemplate();
		_Deserialize(serializationStream, ref val.Index);
		_Deserialize(serializationStream, ref val.CostCash);
		_Deserialize(serializationStream, ref val.GetMoney);
		_Deserialize(serializationStream, ref val.CritRate);
	}

	/// <summary>
	/// Writes MainTaskID, then three condition groups (c0, c1, c2), each a condition followed by
	/// Para0 to Para3. Next come three reward pairs, r0 to r2, each an item id and a count. The
	/// next task id, start level, text, icon, dialogue and remaining fields follow, up to Grade.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, Mission val)
	{
		_Serialize(serializationStream, val.MainTaskID);
		_Serialize(serializationStream, val.c0_Condtion);
		_Serialize(serializationStream, val.c0_Para0);
		_Serialize(serializationStream, val.c0_Para1);
		_Serialize(serializationStream, val.c0_Para2);
		_Serialize(serializationStream, val.c0_Para3);
		_Serialize(serializationStream, val.c1_Condtion);
		_Serialize(serializationStream, val.c1_Para0);
		_Serialize(serializationStream, val.c1_Para1);
		_Serialize(serializationStream, val.c1_Para2);
		_Serialize(serializationStream, val.c1_Para3);
		_Serialize(serializationStream, val.c2_Condtion);
		_Serialize(serializationStream, val.c2_Para0);
		_Serialize(serializationStream, val.c2_Para1);
		_Serialize(serializationStream, val.c2_Para2);
		_Serialize(serializationStream, val.c2_Para3);
		_Serialize(serializationStream, val.r0_ItemID);
		_Serialize(serializationStream, val.r0_Count);
		_Serialize(serializationStream, val.r1_ItemID);
		_Serialize(serializationStream, val.r1_Count);
		_Serialize(serializationStream, val.r2_ItemID);
		_Serialize(serializationStream, val.r2_Count);
		_Serialize(serializationStream, val.NextMainTaskID);
		_Serialize(serializationStream, val.TaskStartLevel);
		_Serialize(serializationStream, val.TaskName);
		_Serialize(serializationStream, val.TaskDecription0);
		_Serialize(serializationStream, val.TaskDecription1);
		_Serialize(serializationStream, val.TaskDecription2);
		_Serialize(serializationStream, val.TaskIcon);
		_Serialize(serializationStream, val.TaskType);
		_Serialize(serializationStream, val.TaskPic);
		_Serialize(serializationStream, val.Taskscript);
		_Serialize(serializationStream, val.IsBOSS);
		_Serialize(serializationStream, val.ActivityID);
		_Serialize(serializationStream, val.startDialogue);
		_Serialize(serializationStream, val.finishDialogue);
		_Serialize(serializationStream, val.leadDialogue);
		_Serialize(serializationStream, val.Exp);
		_Serialize(serializationStream, val.ActType);
		_Serialize(serializationStream, val.Remove);
		_Serialize(serializationStream, val.Senario1);
		_Serialize(serializationStream, val.Senario2);
		_Serialize(serializationStream, val.Grade);
	}
	
	/// <summary>
	/// Reads the Mission fields into a new object in the writer's sequence. A field read out of
	/// order here shifts every later field by the difference in widths.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref Mission val)
	{
		val = new Mission();
		_Deserialize(serializationStream, ref val.MainTaskID);
		_Deserialize(serializationStream, ref val.c0_Condtion);
		_Deserialize(serializationStream, ref val.c0_Para0);
		_Deserialize(serializationStream, ref val.c0_Para1);
		_Deserialize(serializationStream, ref val.c0_Para2);
		_Deserialize(serializationStream, ref val.c0_Para3);
		_Deserialize(serializationStream, ref val.c1_Condtion);
		_Deserialize(serializationStream, ref val.c1_Para0);
		_Deserialize(serializationStream, ref val.c1_Para1);
		_Deserialize(serializationStream, ref val.c1_Para2);
		_Deserialize(serializationStream, ref val.c1_Para3);
		_Deserialize(serializationStream, ref val.c2_Condtion);
		_Deserialize(serializationStream, ref val.c2_Para0);
		_Deserialize(serializationStream, ref val.c2_Para1);
		_Deserialize(serializationStream, ref val.c2_Para2);
		_Deserialize(serializationStream, ref val.c2_Para3);
		_Deserialize(serializationStream, ref val.r0_ItemID);
		_Deserialize(serializationStream, ref val.r0_Count);
		_Deserialize(serializationStream, ref val.r1_ItemID);
		_Deserialize(serializationStream, ref val.r1_Count);
		_Deserialize(serializationStream, ref val.r2_ItemID);
		_Deserialize(serializationStream, ref val.r2_Count);
		_Deserialize(serializationStream, ref val.NextMainTaskID);
		_Deserialize(serializationStream, ref val.TaskStartLevel);
		_Deserialize(serializationStream, ref val.TaskName);
		_Deserialize(serializationStream, ref val.TaskDecription0);
		_Deserialize(serializationStream, ref val.TaskDecription1);
		_Deserialize(serializationStream, ref val.TaskDecription2);
		_Deserialize(serializationStream, ref val.TaskIcon);
		_Deserialize(serializationStream, ref val.TaskType);
		_Deserialize(serializationStream, ref val.TaskPic);
		_Deserialize(serializationStream, ref val.Taskscript);
		_Deserialize(serializationStream, ref val.IsBOSS);
		_Deserialize(serializationStream, ref val.ActivityID);
		_Deserialize(serializationStream, ref val.startDialogue);
		_Deserialize(serializationStream, ref val.finishDialogue);
		_Deserialize(serializationStream, ref val.leadDialogue);
		_Deserialize(serializationStream, ref val.Exp);
		_Deserialize(serializationStream, ref val.ActType);
		_Deserialize(serializationStream, ref val.Remove);
		_Deserialize(serializationStream, ref val.Senario1);
		_Deserialize(serializationStream, ref val.Senario2);
		_Deserialize(serializationStream, ref val.Grade);
	}

	/// <summary>
	/// Writes Id, FirstName and LastName, in that order.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, RandomName val)
	{
		_Serialize(serializationStream, val.Id);
		_Serialize(serializationStream, val.FirstName);
		_Serialize(serializationStream, val.LastName);
	}
	
	/// <summary>
	/// Fills a new RandomName from the three fields.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref RandomName val)
	{
		val = new RandomName();
		_Deserialize(serializationStream, ref val.Id);
		_Deserialize(serializationStream, ref val.FirstName);
		_Deserialize(serializationStream, ref val.LastName);
	}

    /// <summary>
    /// Writes Idx, CostType, Cost and grade.
    /// </summary>
    private void _Serialize(System.IO.Stream serializationStream, RandomQuestCost val)
    {
        _Serialize(serializationStream, val.Idx);
        _Serialize(serializationStream, val.CostType);
        _Serialize(serializationStream, val.Cost);
        _Serialize(serializationStream, val.grade);
    }

    /// <summary>
    /// Fills a new RandomQuestCost in writer order.
    /// </summary>
    private void _Deserialize(System.IO.Stream serializationStream, ref RandomQuestCost val)
    {
        val = new RandomQuestCost();
        _Deserialize(serializationStream, ref val.Idx);
        _Deserialize(serializationStream, ref val.CostType);
        _Deserialize(serializationStream, ref val.Cost);
        _Deserialize(serializationStream, ref val.grade);
    }

    /// <summary>
    /// Writes the VIP level and four item/count pairs, then CastCash, SaleCash and the description.
    /// RMB, GoodsId, AddDianjingCount, AutoAttack, SaoDang and ShenMi come last.
    /// </summary>
    private void _Serialize(System.IO.Stream serializationStream, VipUpgrade val)
	{
		_Serialize(serializationStream, val.Viplevel);
		_Serialize(serializationStream, val.VIPItem1);
		_Serialize(serializationStream, val.VipItemNumber1);
		_Serialize(serializationStream, val.VIPItem2);
		_Serialize(serializationStream, val.VipItemNumber2);
		_Serialize(serializationStream, val.VIPItem3);
		_Serialize(serializationStream, val.VipItemNumber3);
		_Serialize(serializationStream, val.VIPItem4);
		_Serialize(serializationStream, val.VipItemNumber4);
		_Serialize(serializationStream, val.CastCash);
		_Serialize(serializationStream, val.SaleCash);
		_Serialize(serializationStream, val.VipDescription);
		_Serialize(serializationStream, val.RMB);
        _Serialize(serializationStream, val.GoodsId);
        _Serialize(serializationStream, val.AddDianjingCount);
        _Serialize(serializationStream, val.AutoAttack);
        _Serialize(serializationStream, val.SaoDang);
        _Serialize(serializationStream, val.ShenMi);
        	}
	
	/// <summary>
	/// Reads the VipUpgrade fields into a new object in the writer's order.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref VipUpgrade val)
	{
		val = new VipUpgrade();
		_Deserialize(serializationStream, ref val.Viplevel);
		_Deserialize(serializationStream, ref val.VIPItem1);
		_Deserialize(serializationStream, ref val.VipItemNumber1);
		_Deserialize(serializationStream, ref val.VIPItem2);
		_Deserialize(serializationStream, ref val.VipItemNumber2);
		_Deserialize(serializationStream, ref val.VIPItem3);
		_Deserialize(serializationStream, ref val.VipItemNumber3);
		_Deserialize(serializationStream, ref val.VIPItem4);
		_Deserialize(serializationStream, ref val.VipItemNumber4);
		_Deserialize(serializationStream, ref val.CastCash);
		_Deserialize(serializationStream, ref val.SaleCash);
		_Deserialize(serializationStream, ref val.VipDescription);
		_Deserialize(serializationStream, ref val.RMB);
        _Deserialize(serializationStream, ref val.GoodsId);
        _Deserialize(serializationStream, ref val.AddDianjingCount);
        _Deserialize(serializationStream, ref val.AutoAttack);
        _Deserialize(serializationStream, ref val.SaoDang);
        _Deserialize(serializationStream, ref val.ShenMi);
	}

	/// <summary>
	/// Writes sdPetProperty's fields as one run with no per-field tags, from Str through GRetreat.
	/// SkillInfo0 to SkillInfo4 each contribute SkillID, GetUpLevel and SkillType in turn.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, sdPetProperty val)
	{
		_Serialize(serializationStream, val.Str);
		_Serialize(serializationStream, val.Int);
		_Serialize(serializationStream, val.Dex);
		_Serialize(serializationStream, val.Sta);
		_Serialize(serializationStream, val.Fai);
		_Serialize(serializationStream, val.MaxHP);
		_Serialize(serializationStream, val.MaxSP);
		_Serialize(serializationStream, val.HPTick);
		_Serialize(serializationStream, val.SPTick);
		_Serialize(serializationStream, val.AtkDmgMin);
		_Serialize(serializationStream, val.AtkDmgMax);
		_Serialize(serializationStream, val.Def);
		_Serialize(serializationStream, val.IceAtt);
		_Serialize(serializationStream, val.FireAtt);
		_Serialize(serializationStream, val.PoisonAtt);
		_Serialize(serializationStream, val.ThunderAtt);
		_Serialize(serializationStream, val.IceDef);
		_Serialize(serializationStream, val.FireDef);
		_Serialize(serializationStream, val.PoisonDef);
		_Serialize(serializationStream, val.ThunderDef);
		_Serialize(serializationStream, val.Pierce);
		_Serialize(serializationStream, val.Hit);
		_Serialize(serializationStream, val.Dodge);
		_Serialize(serializationStream, val.Cri);
		_Serialize(serializationStream, val.Flex);
		_Serialize(serializationStream, val.CriDmg);
		_Serialize(serializationStream, val.CriDmgDef);
		_Serialize(serializationStream, val.BodySize);
		_Serialize(serializationStream, val.AttSize);
		_Serialize(serializationStream, val.AttSpeedModPer);
		_Serialize(serializationStream, val.MoveSpeedModPer);
		_Serialize(serializationStream, val.PiercePer);
		_Serialize(serializationStream, val.HitPer);
		_Serialize(serializationStream, val.DodgePer);
		_Serialize(serializationStream, val.CriPer);
		_Serialize(serializationStream, val.FlexPer);
		_Serialize(serializationStream, val.AttSpeed);
		_Serialize(serializationStream, val.MoveSpeed);
		_Serialize(serializationStream, val.MaxEP);
		_Serialize(serializationStream, val.MaxAP);
		_Serialize(serializationStream, val.ExpPer);
		_Serialize(serializationStream, val.MoneyPer);
		_Serialize(serializationStream, val.HP);
		_Serialize(serializationStream, val.SP);
		_Serialize(serializationStream, val.HurtOtherModify);
		_Serialize(serializationStream, val.PhysicsModify);
		_Serialize(serializationStream, val.IceModify);
		_Serialize(serializationStream, val.FireModify);
		_Serialize(serializationStream, val.PoisonModify);
		_Serialize(serializationStream, val.ThunderModify);
		_Serialize(serializationStream, val.StayModify);
		_Serialize(serializationStream, val.HoldModify);
		_Serialize(serializationStream, val.StunModify);
		_Serialize(serializationStream, val.BeHurtModify);
		_Serialize(serializationStream, val.Grade);
		_Serialize(serializationStream, val.FrameGrade);
		_Serialize(serializationStream, val.Element);
		_Serialize(serializationStream, val.EP);
		_Serialize(serializationStream, val.Level);
		_Serialize(serializationStream, val.BaseJob);
		_Serialize(serializationStream, val.Job);
		_Serialize(serializationStream, val.Sex);
		_Serialize(serializationStream, val.BodyType);
		_Serialize(serializationStream, val.ObjID);
		_Serialize(serializationStream, val.DBID);
		_Serialize(serializationStream, val.RoleIndex);
		_Serialize(serializationStream, val.DigitID);
		_Serialize(serializationStream, val.Name);
		_Serialize(serializationStream, val.TemplateID);
		// Level is written a second time here, after its first appearance next to EP, and BodyType
		// is written a second time two lines below. The reader repeats both reads at the same
		// spots, so the record stays aligned and the second read stores the same value again.
		_Serialize(serializationStream, val.Level);
		_Serialize(serializationStream, val.Ability);
		_Serialize(serializationStream, val.BodyType);
		_Serialize(serializationStream, val.KnockDownDef);
		_Serialize(serializationStream, val.KnockFlyDef);
		_Serialize(serializationStream, val.KnockBackDef);
		_Serialize(serializationStream, val.EyeSize);
		_Serialize(serializationStream, val.ChaseSize);
		_Serialize(serializationStream, val.Coe_AttA);
		_Serialize(serializationStream, val.Coe_AttB);
		_Serialize(serializationStream, val.Coe_AttC);
		_Serialize(serializationStream, val.Coe_DefA);
		_Serialize(serializationStream, val.Coe_DefB);
		_Serialize(serializationStream, val.Coe_DefC);
		_Serialize(serializationStream, val.Coe_HPA);
		_Serialize(serializationStream, val.Coe_HPB);
		_Serialize(serializationStream, val.Coe_HPC);
		// BaseJob appears for the second time here. As with Level and BodyType, the repeat must
		// stay in both the writer and the reader.
		_Serialize(serializationStream, val.BaseJob);
		_Serialize(serializationStream, val.Desc);
		_Serialize(serializationStream, val.SPD1);
		_Serialize(serializationStream, val.SPD2);
		_Serialize(serializationStream, val.Res);
		_Serialize(serializationStream, val.AIID);
		_Serialize(serializationStream, val.Icon);
		_Serialize(serializationStream, val.IconItemId);
		_Serialize(serializationStream, val.FollowDistance);
		_Serialize(serializationStream, val.BattleFollowDistance);
		_Serialize(serializationStream, val.Speed);
		_Serialize(serializationStream, val.BeatPriority);
		_Serialize(serializationStream, val.DisappearTime);
		_Serialize(serializationStream, val.HPBarNum);
		_Serialize(serializationStream, val.HPBarHeight);
		_Serialize(serializationStream, val.FriAIID);
		_Serialize(serializationStream, val.SellMoney);
		_Serialize(serializationStream, val.GID);
		_Serialize(serializationStream, val.CanLevelUp);
		_Serialize(serializationStream, val.CanMerge);
		_Serialize(serializationStream, val.ExpBase);
		_Serialize(serializationStream, val.ExpCoe);
		_Serialize(serializationStream, val.Exp2Coe);
		_Serialize(serializationStream, val.MoneyCoe);
		_Serialize(serializationStream, val.Crystal);
		_Serialize(serializationStream, val.UpMoneyCoe);
		_Serialize(serializationStream, val.Retreat);
		_Serialize(serializationStream, val.RetreatDetectInterval);
		_Serialize(serializationStream, val.RetreatDetectMinDistance);
		_Serialize(serializationStream, val.RetreatElapseTime);
		_Serialize(serializationStream, val.GetID1);
		_Serialize(serializationStream, val.GetID2);
		_Serialize(serializationStream, val.GetID3);
		_Serialize(serializationStream, val.GetID4);
		_Serialize(serializationStream, val.GetID5);
		_Serialize(serializationStream, val.GetID6);
		_Serialize(serializationStream, val.GetID7);
		_Serialize(serializationStream, val.GetID8);
		_Serialize(serializationStream, val.Up);
		_Serialize(serializationStream, val.MaxUp);
		_Serialize(serializationStream, val.SkillInfo0_SkillID);
		_Serialize(serializationStream, val.SkillInfo0_GetUpLevel);
		_Serialize(serializationStream, val.SkillInfo0_SkillType);
		_Serialize(serializationStream, val.SkillInfo1_SkillID);
		_Serialize(serializationStream, val.SkillInfo1_GetUpLevel);
		_Serialize(serializationStream, val.SkillInfo1_SkillType);
		_Serialize(serializationStream, val.SkillInfo2_SkillID);
		_Serialize(serializationStream, val.SkillInfo2_GetUpLevel);
		_Serialize(serializationStream, val.SkillInfo2_SkillType);
		_Serialize(serializationStream, val.SkillInfo3_SkillID);
		_Serialize(serializationStream, val.SkillInfo3_GetUpLevel);
		_Serialize(serializationStream, val.SkillInfo3_SkillType);
		_Serialize(serializationStream, val.SkillInfo4_SkillID);
		_Serialize(serializationStream, val.SkillInfo4_GetUpLevel);
		_Serialize(serializationStream, val.SkillInfo4_SkillType);
		_Serialize(serializationStream, val.BattlePos);
		_Serialize(serializationStream, val.Tupo);
		_Serialize(serializationStream, val.Lock);
		_Serialize(serializationStream, val.TotalAttack);
		_Serialize(serializationStream, val.Experience);
		_Serialize(serializationStream, val.GEyeSize);
		_Serialize(serializationStream, val.GBattleFollowDistance);
		_Serialize(serializationStream, val.GRetreat);
	}
	
	/// <summary>
	/// Allocates an sdPetProperty and reads the same run of fields, including the repeated ones, in
	/// writer order.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref sdPetProperty val)
	{
		val = new sdPetProperty();
		_Deserialize(serializationStream, ref val.Str);
		_Deserialize(serializationStream, ref val.Int);
		_Deserialize(serializationStream, ref val.Dex);
		_Deserialize(serializationStream, ref val.Sta);
		_Deserialize(serializationStream, ref val.Fai);
		_Deserialize(serializationStream, ref val.MaxHP);
		_Deserialize(serializationStream, ref val.MaxSP);
		_Deserialize(serializationStream, ref val.HPTick);
		_Deserialize(serializationStream, ref val.SPTick);
		_Deserialize(serializationStream, ref val.AtkDmgMin);
		_Deserialize(serializationStream, ref val.AtkDmgMax);
		_Deserialize(serializationStream, ref val.Def);
		_Deserialize(serializationStream, ref val.IceAtt);
		_Deserialize(serializationStream, ref val.FireAtt);
		_Deserialize(serializationStream, ref val.PoisonAtt);
		_Deserialize(serializationStream, ref val.ThunderAtt);
		_Deserialize(serializationStream, ref val.IceDef);
		_Deserialize(serializationStream, ref val.FireDef);
		_Deserialize(serializationStream, ref val.PoisonDef);
		_Deserialize(serializationStream, ref val.ThunderDef);
		_Deserialize(serializationStream, ref val.Pierce);
		_Deserialize(serializationStream, ref val.Hit);
		_Deserialize(serializationStream, ref val.Dodge);
		_Deserialize(serializationStream, ref val.Cri);
		_Deserialize(serializationStream, ref val.Flex);
		_Deserialize(serializationStream, ref val.CriDmg);
		_Deserialize(serializationStream, ref val.CriDmgDef);
		_Deserialize(serializationStream, ref val.BodySize);
		_Deserialize(serializationStream, ref val.AttSize);
		_Deserialize(serializationStream, ref val.AttSpeedModPer);
		_Deserialize(serializationStream, ref val.MoveSpeedModPer);
		_Deserialize(serializationStream, ref val.PiercePer);
		_Deserialize(serializationStream, ref val.HitPer);
		_Deserialize(serializationStream, ref val.DodgePer);
		_Deserialize(serializationStream, ref val.CriPer);
		_Deserialize(serializationStream, ref val.FlexPer);
		_Deserialize(serializationStream, ref val.AttSpeed);
		_Deserialize(serializationStream, ref val.MoveSpeed);
		_Deserialize(serializationStream, ref val.MaxEP);
		_Deserialize(serializationStream, ref val.MaxAP);
		_Deserialize(serializationStream, ref val.ExpPer);
		_Deserialize(serializationStream, ref val.MoneyPer);
		_Deserialize(serializationStream, ref val.HP);
		_Deserialize(serializationStream, ref val.SP);
		_Deserialize(serializationStream, ref val.HurtOtherModify);
		_Deserialize(serializationStream, ref val.PhysicsModify);
		_Deserialize(serializationStream, ref val.IceModify);
		_Deserialize(serializationStream, ref val.FireModify);
		_Deserialize(serializationStream, ref val.PoisonModify);
		_Deserialize(serializationStream, ref val.ThunderModify);
		_Deserialize(serializationStream, ref val.StayModify);
		_Deserialize(serializationStream, ref val.HoldModify);
		_Deserialize(serializationStream, ref val.StunModify);
		_Deserialize(serializationStream, ref val.BeHurtModify);
		_Deserialize(serializationStream, ref val.Grade);
		_Deserialize(serializationStream, ref val.FrameGrade);
		_Deserialize(serializationStream, ref val.Element);
		_Deserialize(serializationStream, ref val.EP);
		_Deserialize(serializationStream, ref val.Level);
		_Deserialize(serializationStream, ref val.BaseJob);
		_Deserialize(serializationStream, ref val.Job);
		_Deserialize(serializationStream, ref val.Sex);
		_Deserialize(serializationStream, ref val.BodyType);
		_Deserialize(serializationStream, ref val.ObjID);
		_Deserialize(serializationStream, ref val.DBID);
		_Deserialize(serializationStream, ref val.RoleIndex);
		_Deserialize(serializationStream, ref val.DigitID);
		_Deserialize(serializationStream, ref val.Name);
		_Deserialize(serializationStream, ref val.TemplateID);
		// Second read of Level, matching the writer's repeat; it overwrites the first read with
		// the same stored value.
		_Deserialize(serializationStream, ref val.Level);
		_Deserialize(serializationStream, ref val.Ability);
		_Deserialize(serializationStream, ref val.BodyType);
		_Deserialize(serializationStream, ref val.KnockDownDef);
		_Deserialize(serializationStream, ref val.KnockFlyDef);
		_Deserialize(serializationStream, ref val.KnockBackDef);
		_Deserialize(serializationStream, ref val.EyeSize);
		_Deserialize(serializationStream, ref val.ChaseSize);
		_Deserialize(serializationStream, ref val.Coe_AttA);
		_Deserialize(serializationStream, ref val.Coe_AttB);
		_Deserialize(serializationStream, ref val.Coe_AttC);
		_Deserialize(serializationStream, ref val.Coe_DefA);
		_Deserialize(serializationStream, ref val.Coe_DefB);
		_Deserialize(serializationStream, ref val.Coe_DefC);
		_Deserialize(serializationStream, ref val.Coe_HPA);
		_Deserialize(serializationStream, ref val.Coe_HPB);
		_Deserialize(serializationStream, ref val.Coe_HPC);
		_Deserialize(serializationStream, ref val.BaseJob);
		_Deserialize(serializationStream, ref val.Desc);
		_Deserialize(serializationStream, ref val.SPD1);
		_Deserialize(serializationStream, ref val.SPD2);
		_Deserialize(serializationStream, ref val.Res);
		_Deserialize(serializationStream, ref val.AIID);
		_Deserialize(serializationStream, ref val.Icon);
		_Deserialize(serializationStream, ref val.IconItemId);
		_Deserialize(serializationStream, ref val.FollowDistance);
		_Deserialize(serializationStream, ref val.BattleFollowDistance);
		_Deserialize(serializationStream, ref val.Speed);
		_Deserialize(serializationStream, ref val.BeatPriority);
		_Deserialize(serializationStream, ref val.DisappearTime);
		_Deserialize(serializationStream, ref val.HPBarNum);
		_Deserialize(serializationStream, ref val.HPBarHeight);
		_Deserialize(serializationStream, ref val.FriAIID);
		_Deserialize(serializationStream, ref val.SellMoney);
		_Deserialize(serializationStream, ref val.GID);
		_Deserialize(serializationStream, ref val.CanLevelUp);
		_Deserialize(serializationStream, ref val.CanMerge);
		_Deserialize(serializationStream, ref val.ExpBase);
		_Deserialize(serializationStream, ref val.ExpCoe);
		_Deserialize(serializationStream, ref val.Exp2Coe);
		_Deserialize(serializationStream, ref val.MoneyCoe);
		_Deserialize(serializationStream, ref val.Crystal);
		_Deserialize(serializationStream, ref val.UpMoneyCoe);
		_Deserialize(serializationStream, ref val.Retreat);
		_Deserialize(serializationStream, ref val.RetreatDetectInterval);
		_Deserialize(serializationStream, ref val.RetreatDetectMinDistance);
		_Deserialize(serializationStream, ref val.RetreatElapseTime);
		_Deserialize(serializationStream, ref val.GetID1);
		_Deserialize(serializationStream, ref val.GetID2);
		_Deserialize(serializationStream, ref val.GetID3);
		_Deserialize(serializationStream, ref val.GetID4);
		_Deserialize(serializationStream, ref val.GetID5);
		_Deserialize(serializationStream, ref val.GetID6);
		_Deserialize(serializationStream, ref val.GetID7);
		_Deserialize(serializationStream, ref val.GetID8);
		_Deserialize(serializationStream, ref val.Up);
		_Deserialize(serializationStream, ref val.MaxUp);
		_Deserialize(serializationStream, ref val.SkillInfo0_SkillID);
		_Deserialize(serializationStream, ref val.SkillInfo0_GetUpLevel);
		_Deserialize(serializationStream, ref val.SkillInfo0_SkillType);
		_Deserialize(serializationStream, ref val.SkillInfo1_SkillID);
		_Deserialize(serializationStream, ref val.SkillInfo1_GetUpLevel);
		_Deserialize(serializationStream, ref val.SkillInfo1_SkillType);
		_Deserialize(serializationStream, ref val.SkillInfo2_SkillID);
		_Deserialize(serializationStream, ref val.SkillInfo2_GetUpLevel);
		_Deserialize(serializationStream, ref val.SkillInfo2_SkillType);
		_Deserialize(serializationStream, ref val.SkillInfo3_SkillID);
		_Deserialize(serializationStream, ref val.SkillInfo3_GetUpLevel);
		_Deserialize(serializationStream, ref val.SkillInfo3_SkillType);
		_Deserialize(serializationStream, ref val.SkillInfo4_SkillID);
		_Deserialize(serializationStream, ref val.SkillInfo4_GetUpLevel);
		_Deserialize(serializationStream, ref val.SkillInfo4_SkillType);
		_Deserialize(serializationStream, ref val.BattlePos);
		_Deserialize(serializationStream, ref val.Tupo);
		_Deserialize(serializationStream, ref val.Lock);
		_Deserialize(serializationStream, ref val.TotalAttack);
		_Deserialize(serializationStream, ref val.Experience);
		_Deserialize(serializationStream, ref val.GEyeSize);
		_Deserialize(serializationStream, ref val.GBattleFollowDistance);
		_Deserialize(serializationStream, ref val.GRetreat);
	}

	/// <summary>
	/// Writes sdMonsterProperty's fields from Str to Line as one run with no per-field tags; Skill1
	/// through Skill10 are ten consecutive fields.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, sdMonsterProperty val)
	{
		_Serialize(serializationStream, val.Str);
		_Serialize(serializationStream, val.Int);
		_Serialize(serializationStream, val.Dex);
		_Serialize(serializationStream, val.Sta);
		_Serialize(serializationStream, val.Fai);
		_Serialize(serializationStream, val.MaxHP);
		_Serialize(serializationStream, val.MaxSP);
		_Serialize(serializationStream, val.HPTick);
		_Serialize(serializationStream, val.SPTick);
		_Serialize(serializationStream, val.AtkDmgMin);
		_Serialize(serializationStream, val.AtkDmgMax);
		_Serialize(serializationStream, val.Def);
		_Serialize(serializationStream, val.IceAtt);
		_Serialize(serializationStream, val.FireAtt);
		_Serialize(serializationStream, val.PoisonAtt);
		_Serialize(serializationStream, val.ThunderAtt);
		_Serialize(serializationStream, val.IceDef);
		_Serialize(serializationStream, val.FireDef);
		_Serialize(serializationStream, val.PoisonDef);
		_Serialize(serializationStream, val.ThunderDef);
		_Serialize(serializationStream, val.Pierce);
		_Serialize(serializationStream, val.Hit);
		_Serialize(serializationStream, val.Dodge);
		_Serialize(serializationStream, val.Cri);
		_Serialize(serializationStream, val.Flex);
		_Serialize(serializationStream, val.CriDmg);
		_Serialize(serializationStream, val.CriDmgDef);
		_Serialize(serializationStream, val.BodySize);
		_Serialize(serializationStream, val.AttSize);
		_Serialize(serializationStream, val.AttSpeedModPer);
		_Serialize(serializationStream, val.MoveSpeedModPer);
		_Serialize(serializationStream, val.PiercePer);
		_Serialize(serializationStream, val.HitPer);
		_Serialize(serializationStream, val.DodgePer);
		_Serialize(serializationStream, val.CriPer);
		_Serialize(serializationStream, val.FlexPer);
		_Serialize(serializationStream, val.AttSpeed);
		_Serialize(serializationStream, val.MoveSpeed);
		_Serialize(serializationStream, val.HurtOtherModify);
		_Serialize(serializationStream, val.PhysicsModify);
		_Serialize(serializationStream, val.IceModify);
		_Serialize(serializationStream, val.FireModify);
		_Serialize(serializationStream, val.PoisonModify);
		_Serialize(serializationStream, val.ThunderModify);
		_Serialize(serializationStream, val.StayModify);
		_Serialize(serializationStream, val.HoldModify);
		_Serialize(serializationStream, val.StunModify);
		_Serialize(serializationStream, val.BeHurtModify);
		_Serialize(serializationStream, val.Element);
		_Serialize(serializationStream, val.Fire);
		_Serialize(serializationStream, val.Water);
		_Serialize(serializationStream, val.Wood);
		_Serialize(serializationStream, val.Light);
		_Serialize(serializationStream, val.Dark);
		_Serialize(serializationStream, val.Level);
		_Serialize(serializationStream, val.BodyType);
		_Serialize(serializationStream, val.Name);
		_Serialize(serializationStream, val.TemplateID);
		_Serialize(serializationStream, val.Ability);
		_Serialize(serializationStream, val.DfSkill);
		_Serialize(serializationStream, val.KnockDownDef);
		_Serialize(serializationStream, val.KnockFlyDef);
		_Serialize(serializationStream, val.KnockBackDef);
		_Serialize(serializationStream, val.EyeSize);
		_Serialize(serializationStream, val.ChaseSize);
		_Serialize(serializationStream, val.Skill1);
		_Serialize(serializationStream, val.Skill2);
		_Serialize(serializationStream, val.Skill3);
		_Serialize(serializationStream, val.Skill4);
		_Serialize(serializationStream, val.Skill5);
		_Serialize(serializationStream, val.Skill6);
		_Serialize(serializationStream, val.Skill7);
		_Serialize(serializationStream, val.Skill8);
		_Serialize(serializationStream, val.Skill9);
		_Serialize(serializationStream, val.Skill10);
		_Serialize(serializationStream, val.DropMoney);
		_Serialize(serializationStream, val.DropExp);
		_Serialize(serializationStream, val.AIID);
		_Serialize(serializationStream, val.BeatPriority);
		_Serialize(serializationStream, val.DisappearTime);
		_Serialize(serializationStream, val.HPBarNum);
		_Serialize(serializationStream, val.HPBarHeight);
		_Serialize(serializationStream, val.DropID);
		_Serialize(serializationStream, val.DeathEffect);
		_Serialize(serializationStream, val.DeathHitPoint);
		_Serialize(serializationStream, val.sSkillEffectHitPoint);
		_Serialize(serializationStream, val.Line);
	}
	
	/// <summary>
	/// Fills a new sdMonsterProperty in the writer's order.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref sdMonsterProperty val)
	{
		val = new sdMonsterProperty();
		_Deserialize(serializationStream, ref val.Str);
		_Deserialize(serializationStream, ref val.Int);
		_Deserialize(serializationStream, ref val.Dex);
		_Deserialize(serializationStream, ref val.Sta);
		_Deserialize(serializationStream, ref val.Fai);
		_Deserialize(serializationStream, ref val.MaxHP);
		_Deserialize(serializationStream, ref val.MaxSP);
		_Deserialize(serializationStream, ref val.HPTick);
		_Deserialize(serializationStream, ref val.SPTick);
		_Deserialize(serializationStream, ref val.AtkDmgMin);
		_Deserialize(serializationStream, ref val.AtkDmgMax);
		_Deserialize(serializationStream, ref val.Def);
		_Deserialize(serializationStream, ref val.IceAtt);
		_Deserialize(serializationStream, ref val.FireAtt);
		_Deserialize(serializationStream, ref val.PoisonAtt);
		_Deserialize(serializationStream, ref val.ThunderAtt);
		_Deserialize(serializationStream, ref val.IceDef);
		_Deserialize(serializationStream, ref val.FireDef);
		_Deserialize(serializationStream, ref val.PoisonDef);
		_Deserialize(serializationStream, ref val.ThunderDef);
		_Deserialize(serializationStream, ref val.Pierce);
		_Deserialize(serializationStream, ref val.Hit);
		_Deserialize(serializationStream, ref val.Dodge);
		_Deserialize(serializationStream, ref val.Cri);
		_Deserialize(serializationStream, ref val.Flex);
		_Deserialize(serializationStream, ref val.CriDmg);
		_Deserialize(serializationStream, ref val.CriDmgDef);
		_Deserialize(serializationStream, ref val.BodySize);
		_Deserialize(serializationStream, ref val.AttSize);
		_Deserialize(serializationStream, ref val.AttSpeedModPer);
		_Deserialize(serializationStream, ref val.MoveSpeedModPer);
		_Deserialize(serializationStream, ref val.PiercePer);
		_Deserialize(serializationStream, ref val.HitPer);
		_Deserialize(serializationStream, ref val.DodgePer);
		_Deserialize(serializationStream, ref val.CriPer);
		_Deserialize(serializationStream, ref val.FlexPer);
		_Deserialize(serializationStream, ref val.AttSpeed);
		_Deserialize(serializationStream, ref val.MoveSpeed);
		_Deserialize(serializationStream, ref val.HurtOtherModify);
		_Deserialize(serializationStream, ref val.PhysicsModify);
		_Deserialize(serializationStream, ref val.IceModify);
		_Deserialize(serializationStream, ref val.FireModify);
		_Deserialize(serializationStream, ref val.PoisonModify);
		_Deserialize(serializationStream, ref val.ThunderModify);
		_Deserialize(serializationStream, ref val.StayModify);
		_Deserialize(serializationStream, ref val.HoldModify);
		_Deserialize(serializationStream, ref val.StunModify);
		_Deserialize(serializationStream, ref val.BeHurtModify);
		_Deserialize(serializationStream, ref val.Element);
		_Deserialize(serializationStream, ref val.Fire);
		_Deserialize(serializationStream, ref val.Water);
		_Deserialize(serializationStream, ref val.Wood);
		_Deserialize(serializationStream, ref val.Light);
		_Deserialize(serializationStream, ref val.Dark);
		_Deserialize(serializationStream, ref val.Level);
		_Deserialize(serializationStream, ref val.BodyType);
		_Deserialize(serializationStream, ref val.Name);
		_Deserialize(serializationStream, ref val.TemplateID);
		_Deserialize(serializationStream, ref val.Ability);
		_Deserialize(serializationStream, ref val.DfSkill);
		_Deserialize(serializationStream, ref val.KnockDownDef);
		_Deserialize(serializationStream, ref val.KnockFlyDef);
		_Deserialize(serializationStream, ref val.KnockBackDef);
		_Deserialize(serializationStream, ref val.EyeSize);
		_Deserialize(serializationStream, ref val.ChaseSize);
		_Deserialize(serializationStream, ref val.Skill1);
		_Deserialize(serializationStream, ref val.Skill2);
		_Deserialize(serializationStream, ref val.Skill3);
		_Deserialize(serializationStream, ref val.Skill4);
		_Deserialize(serializationStream, ref val.Skill5);
		_Deserialize(serializationStream, ref val.Skill6);
		_Deserialize(serializationStream, ref val.Skill7);
		_Deserialize(serializationStream, ref val.Skill8);
		_Deserialize(serializationStream, ref val.Skill9);
		_Deserialize(serializationStream, ref val.Skill10);
		_Deserialize(serializationStream, ref val.DropMoney);
		_Deserialize(serializationStream, ref val.DropExp);
		_Deserialize(serializationStream, ref val.AIID);
		_Deserialize(serializationStream, ref val.BeatPriority);
		_Deserialize(serializationStream, ref val.DisappearTime);
		_Deserialize(serializationStream, ref val.HPBarNum);
		_Deserialize(serializationStream, ref val.HPBarHeight);
		_Deserialize(serializationStream, ref val.DropID);
		_Deserialize(serializationStream, ref val.DeathEffect);
		_Deserialize(serializationStream, ref val.DeathHitPoint);
		_Deserialize(serializationStream, ref val.sSkillEffectHitPoint);
		_Deserialize(serializationStream, ref val.Line);
	}

	/// <summary>
	/// Writes the fields common to the action records. sdBaseAction has no ObjectType tag of its
	/// own. The sdBaseSkillAction, sdBuffAction and sdSummonAction writers call this first, so
	/// these fields lead each of those payloads.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, sdBaseAction val)
	{
		_Serialize(serializationStream, val.dwTemplateID );
		_Serialize(serializationStream, val.strName );
		_Serialize(serializationStream, val.byShape );
		_Serialize(serializationStream, val.byDamegePro );
		_Serialize(serializationStream, val.byJob );
		_Serialize(serializationStream, val.dwCostSP );
		_Serialize(serializationStream, val.dwIgnoreAction );
		_Serialize(serializationStream, val.byTargetType );
		_Serialize(serializationStream, val.dwHitPer );
		_Serialize(serializationStream, val.dwCriticalPer );
		_Serialize(serializationStream, val.dwCriticalDmgPer );
		_Serialize(serializationStream, val.wAoeAimNum );
		_Serialize(serializationStream, val.nAoeArea );
		_Serialize(serializationStream, val.byAoeCenterType );
		_Serialize(serializationStream, val.nAoeCenterData );
		_Serialize(serializationStream, val.byAoeAreaType );
		_Serialize(serializationStream, val.nAoeAreaData );
		_Serialize(serializationStream, val.byIgnoreDef );
		_Serialize(serializationStream, val.dwIgnoreDefendAmount );
		_Serialize(serializationStream, val.dwDamagePer );
		_Serialize(serializationStream, val.naMoreDamagePer_MONSTER_BODY_TYPE_max_ );
		_Serialize(serializationStream, val.bySkillEffect );
		_Serialize(serializationStream, val.dwDirectDmgMin );
		_Serialize(serializationStream, val.dwDirectDmgMax );
		_Serialize(serializationStream, val.dwDmg_10_ );
		_Serialize(serializationStream, val.dwAtkPowerPer_10_ );
		_Serialize(serializationStream, val.sSkillEffect_8_ );
		_Serialize(serializationStream, val.sSkillEffectHitPoint_8_ );
		_Serialize(serializationStream, val.ParentID );
	}
	
	/// <summary>
	/// Unlike the record readers, this one does not allocate; it fills the fields of the object it
	/// is given, which its callers have already created. Given null, the first ref to a field
	/// throws NullReferenceException.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref sdBaseAction val)
	{
		_Deserialize(serializationStream, ref val.dwTemplateID );
		_Deserialize(serializationStream, ref val.strName );
		_Deserialize(serializationStream, ref val.byShape );
		_Deserialize(serializationStream, ref val.byDamegePro );
		_Deserialize(serializationStream, ref val.byJob );
		_Deserialize(serializationStream, ref val.dwCostSP );
		_Deserialize(serializationStream, ref val.dwIgnoreAction );
		_Deserialize(serializationStream, ref val.byTargetType );
		_Deserialize(serializationStream, ref val.dwHitPer );
		_Deserialize(serializationStream, ref val.dwCriticalPer );
		_Deserialize(serializationStream, ref val.dwCriticalDmgPer );
		_Deserialize(serializationStream, ref val.wAoeAimNum );
		_Deserialize(serializationStream, ref val.nAoeArea );
		_Deserialize(serializationStream, ref val.byAoeCenterType );
		_Deserialize(serializationStream, ref val.nAoeCenterData );
		_Deserialize(serializationStream, ref val.byAoeAreaType );
		_Deserialize(serializationStream, ref val.nAoeAreaData );
		_Deserialize(serializationStream, ref val.byIgnoreDef );
		_Deserialize(serializationStream, ref val.dwIgnoreDefendAmount );
		_Deserialize(serializationStream, ref val.dwDamagePer );
		_Deserialize(serializationStream, ref val.naMoreDamagePer_MONSTER_BODY_TYPE_max_ );
		_Deserialize(serializationStream, ref val.bySkillEffect );
		_Deserialize(serializationStream, ref val.dwDirectDmgMin );
		_Deserialize(serializationStream, ref val.dwDirectDmgMax );
		_Deserialize(serializationStream, ref val.dwDmg_10_ );
		_Deserialize(serializationStream, ref val.dwAtkPowerPer_10_ );
		_Deserialize(serializationStream, ref val.sSkillEffect_8_ );
		_Deserialize(serializationStream, ref val.sSkillEffectHitPoint_8_ );
		_Deserialize(serializationStream, ref val.ParentID );
	}

	/// <summary>
	/// Writes the sdBaseAction fields first, then the skill fields from HealRatio to ZoomInLevel.
	/// Its reader counterpart also fills an existing object rather than creating one.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, sdBaseSkillAction val)
	{
		// Assigning val to an sdBaseAction local makes overload resolution pick the sdBaseAction
		// writer. Passing val directly would bind back to this method and recurse without end.
		sdBaseAction BaseObj = val;
		_Serialize(serializationStream, BaseObj);
		_Serialize(serializationStream, val.HealRatio );
		_Serialize(serializationStream, val.Description );
		_Serialize(serializationStream, val.hitPoint );
		_Serialize(serializationStream, val.EffectAnchor );
		_Serialize(serializationStream, val.EffectStartTime );
		_Serialize(serializationStream, val.EffectFile );
		_Serialize(serializationStream, val.EffectLifeTime );
		_Serialize(serializationStream, val.SkillTimerTrigger );
		_Serialize(serializationStream, val.SkillTimerInterval );
		_Serialize(serializationStream, val.MoveSpeed );
		_Serialize(serializationStream, val.MoveBeginTime );
		_Serialize(serializationStream, val.MoveEndTime );
		_Serialize(serializationStream, val.shakeCamera );
		_Serialize(serializationStream, val.ShakeLevel );
		_Serialize(serializationStream, val.AudioConf );
		_Serialize(serializationStream, val.AudioStartTime );
		_Serialize(serializationStream, val.CastDistance );
		_Serialize(serializationStream, val.SelfEffect );
		_Serialize(serializationStream, val.SelfEffectLife );
		_Serialize(serializationStream, val.ExplosionEffect );
		_Serialize(serializationStream, val.ExplosionEffectLife );
		_Serialize(serializationStream, val.HitEffect );
		_Serialize(serializationStream, val.HitEffectRotate );
		_Serialize(serializationStream, val.HitEffectLife );
		_Serialize(serializationStream, val.HitDummy );
		_Serialize(serializationStream, val.animation );
		_Serialize(serializationStream, val.Enable );
		_Serialize(serializationStream, val.CalcDamage );
		_Serialize(serializationStream, val.ZoomInStartTime );
		_Serialize(serializationStream, val.ZoomInEndTime );
		_Serialize(serializationStream, val.ZoomInLevel );
	}

	/// <summary>
	/// Fills the sdBaseAction part, then the sdBaseSkillAction fields, into the object passed in.
	/// It creates nothing and is reached from the sdSkillAction reader.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref sdBaseSkillAction val)
	{
		// ref needs a variable of exactly the parameter type, so val goes through an sdBaseAction
		// local. The base reader never reassigns it, so the fields land on the same object val
		// refers to.
		sdBaseAction BaseObj = val;
		_Deserialize(serializationStream, ref BaseObj);
		_Deserialize(serializationStream, ref val.HealRatio );
		_Deserialize(serializationStream, ref val.Description );
		_Deserialize(serializationStream, ref val.hitPoint );
		_Deserialize(serializationStream, ref val.EffectAnchor );
		_Deserialize(serializationStream, ref val.EffectStartTime );
		_Deserialize(serializationStream, ref val.EffectFile );
		_Deserialize(serializationStream, ref val.EffectLifeTime );
		_Deserialize(serializationStream, ref val.SkillTimerTrigger );
		_Deserialize(serializationStream, ref val.SkillTimerInterval );
		_Deserialize(serializationStream, ref val.MoveSpeed );
		_Deserialize(serializationStream, ref val.MoveBeginTime );
		_Deserialize(serializationStream, ref val.MoveEndTime );
		_Deserialize(serializationStream, ref val.shakeCamera );
		_Deserialize(serializationStream, ref val.ShakeLevel );
		_Deserialize(serializationStream, ref val.AudioConf );
		_Deserialize(serializationStream, ref val.AudioStartTime );
		_Deserialize(serializationStream, ref val.CastDistance );
		_Deserialize(serializationStream, ref val.SelfEffect );
		_Deserialize(serializationStream, ref val.SelfEffectLife );
		_Deserialize(serializationStream, ref val.ExplosionEffect );
		_Deserialize(serializationStream, ref val.ExplosionEffectLife );
		_Deserialize(serializationStream, ref val.HitEffect );
		_Deserialize(serializationStream, ref val.HitEffectRotate );
		_Deserialize(serializationStream, ref val.HitEffectLife );
		_Deserialize(serializationStream, ref val.HitDummy );
		_Deserialize(serializationStream, ref val.animation );
		_Deserialize(serializationStream, ref val.Enable );
		_Deserialize(serializationStream, ref val.CalcDamage );
		_Deserialize(serializationStream, ref val.ZoomInStartTime );
		_Deserialize(serializationStream, ref val.ZoomInEndTime );
		_Deserialize(serializationStream, ref val.ZoomInLevel );
	}

	/// <summary>
	/// The sdBaseSkillAction local hands off to that writer, which itself writes the sdBaseAction
	/// fields first. sdSkillAction's own fields, from WeaponHitType to AlertSound, follow.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, sdSkillAction val)
	{
		sdBaseSkillAction BaseObj = val;
		_Serialize(serializationStream, BaseObj);
		_Serialize(serializationStream, val.WeaponHitType );
		_Serialize(serializationStream, val.BreakState );
		_Serialize(serializationStream, val.EndTime );
		_Serialize(serializationStream, val.ShowAlarm );
		_Serialize(serializationStream, val.AlertMsg );
		_Serialize(serializationStream, val.AlertTime );
		_Serialize(serializationStream, val.MsgBox );
		_Serialize(serializationStream, val.AlertSound );
	}

	/// <summary>
	/// The only allocation in the skill-action chain happens here. The base readers then fill that
	/// object before its own fields are read.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref sdSkillAction val)
	{
		val = new sdSkillAction();
		sdBaseSkillAction BaseObj = val;
		_Deserialize(serializationStream, ref BaseObj);
		_Deserialize(serializationStream, ref val.WeaponHitType );
		_Deserialize(serializationStream, ref val.BreakState );
		_Deserialize(serializationStream, ref val.EndTime );
		_Deserialize(serializationStream, ref val.ShowAlarm );
		_Deserialize(serializationStream, ref val.AlertMsg );
		_Deserialize(serializationStream, ref val.AlertTime );
		_Deserialize(serializationStream, ref val.MsgBox );
		_Deserialize(serializationStream, ref val.AlertSound );
	}

	/// <summary>
	/// Writes the base action fields, followed by a single BreakState field.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, sdBuffAction val)
	{
		sdBaseAction BaseObj = val;
		_Serialize(serializationStream, BaseObj);
		_Serialize(serializationStream, val.BreakState );
	}

	/// <summary>
	/// Creates the sdBuffAction, fills its base part through the sdBaseAction local, then reads
	/// BreakState.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref sdBuffAction val)
	{
		val = new sdBuffAction();
		sdBaseAction BaseObj = val;
		_Deserialize(serializationStream, ref BaseObj);
		_Deserialize(serializationStream, ref val.BreakState );
	}

	/// <summary>
	/// Writes the base action fields, then the summon fields from Mode to MaxCount. The
	/// sdBaseSkillAction layer is not part of this payload.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, sdSummonAction val)
	{
		sdBaseAction BaseObj = val;
		_Serialize(serializationStream, BaseObj);
		_Serialize(serializationStream, val.Mode );
		_Serialize(serializationStream, val.PeriodTime );
		_Serialize(serializationStream, val.Count );
		_Serialize(serializationStream, val.Description );
		_Serialize(serializationStream, val.MoveSpeed );
		_Serialize(serializationStream, val.LifeTime );
		_Serialize(serializationStream, val.shakeCamera );
		_Serialize(serializationStream, val.ShakeLevel );
		_Serialize(serializationStream, val.AudioConf );
		_Serialize(serializationStream, val.SummonEffect );
		_Serialize(serializationStream, val.ExplosionEffect );
		_Serialize(serializationStream, val.ExplosionEffectLife );
		_Serialize(serializationStream, val.ExplosionAudioConf );
		_Serialize(serializationStream, val.ExplosionAudioStartTime );
		_Serialize(serializationStream, val.HitEffect );
		_Serialize(serializationStream, val.HitEffectLife );
		_Serialize(serializationStream, val.HitDummy );
		_Serialize(serializationStream, val.WeaponHitType );
		_Serialize(serializationStream, val.DelayDamage );
		_Serialize(serializationStream, val.CalcDamage );
		_Serialize(serializationStream, val.BindNode );
		_Serialize(serializationStream, val.High );
		_Serialize(serializationStream, val.MaxCount );
	}

	/// <summary>
	/// Creates the sdSummonAction, fills the base part, then reads the summon fields in writer
	/// order.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref sdSummonAction val)
	{
		val = new sdSummonAction();
		sdBaseAction BaseObj = val;
		_Deserialize(serializationStream, ref BaseObj);
		_Deserialize(serializationStream, ref val.Mode );
		_Deserialize(serializationStream, ref val.PeriodTime );
		_Deserialize(serializationStream, ref val.Count );
		_Deserialize(serializationStream, ref val.Description );
		_Deserialize(serializationStream, ref val.MoveSpeed );
		_Deserialize(serializationStream, ref val.LifeTime );
		_Deserialize(serializationStream, ref val.shakeCamera );
		_Deserialize(serializationStream, ref val.ShakeLevel );
		_Deserialize(serializationStream, ref val.AudioConf );
		_Deserialize(serializationStream, ref val.SummonEffect );
		_Deserialize(serializationStream, ref val.ExplosionEffect );
		_Deserialize(serializationStream, ref val.ExplosionEffectLife );
		_Deserialize(serializationStream, ref val.ExplosionAudioConf );
		_Deserialize(serializationStream, ref val.ExplosionAudioStartTime );
		_Deserialize(serializationStream, ref val.HitEffect );
		_Deserialize(serializationStream, ref val.HitEffectLife );
		_Deserialize(serializationStream, ref val.HitDummy );
		_Deserialize(serializationStream, ref val.WeaponHitType );
		_Deserialize(serializationStream, ref val.DelayDamage );
		_Deserialize(serializationStream, ref val.CalcDamage );
		_Deserialize(serializationStream, ref val.BindNode );
		_Deserialize(serializationStream, ref val.High );
		_Deserialize(serializationStream, ref val.MaxCount );
	}
	
	/// <summary>
	/// Writes the level fields from ID to Elementalview, with ResetCost1 to ResetCost5 as five
	/// consecutive fields.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, sdLevelProperty val)
	{
		_Serialize(serializationStream, val.ID );
		_Serialize(serializationStream, val.ShowName );
		_Serialize(serializationStream, val.Name );
		_Serialize(serializationStream, val.BattleID );
		_Serialize(serializationStream, val.PrecedentID );
		_Serialize(serializationStream, val.Energy );
		_Serialize(serializationStream, val.DailyTimes );
		_Serialize(serializationStream, val.Level );
		_Serialize(serializationStream, val.Drop );
		_Serialize(serializationStream, val.Experience );
		_Serialize(serializationStream, val.LoadingTex );
		_Serialize(serializationStream, val.Scene );
		_Serialize(serializationStream, val.Kill );
		_Serialize(serializationStream, val.MaxResetTime );
		_Serialize(serializationStream, val.ResetCost1 );
		_Serialize(serializationStream, val.ResetCost2 );
		_Serialize(serializationStream, val.ResetCost3 );
		_Serialize(serializationStream, val.ResetCost4 );
		_Serialize(serializationStream, val.ResetCost5 );
		_Serialize(serializationStream, val.PowerNeed );
		_Serialize(serializationStream, val.MaxSummonCount );
		_Serialize(serializationStream, val.SID );
		_Serialize(serializationStream, val.Elementalview );
	}

	/// <summary>
	/// Matches the sdLevelProperty writer, filling a new object.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref sdLevelProperty val)
	{
		val = new sdLevelProperty();
		_Deserialize(serializationStream, ref val.ID );
		_Deserialize(serializationStream, ref val.ShowName );
		_Deserialize(serializationStream, ref val.Name );
		_Deserialize(serializationStream, ref val.BattleID );
		_Deserialize(serializationStream, ref val.PrecedentID );
		_Deserialize(serializationStream, ref val.Energy );
		_Deserialize(serializationStream, ref val.DailyTimes );
		_Deserialize(serializationStream, ref val.Level );
		_Deserialize(serializationStream, ref val.Drop );
		_Deserialize(serializationStream, ref val.Experience );
		_Deserialize(serializationStream, ref val.LoadingTex );
		_Deserialize(serializationStream, ref val.Scene );
		_Deserialize(serializationStream, ref val.Kill );
		_Deserialize(serializationStream, ref val.MaxResetTime );
		_Deserialize(serializationStream, ref val.ResetCost1 );
		_Deserialize(serializationStream, ref val.ResetCost2 );
		_Deserialize(serializationStream, ref val.ResetCost3 );
		_Deserialize(serializationStream, ref val.ResetCost4 );
		_Deserialize(serializationStream, ref val.ResetCost5 );
		_Deserialize(serializationStream, ref val.PowerNeed );
		_Deserialize(serializationStream, ref val.MaxSummonCount );
		_Deserialize(serializationStream, ref val.SID );
		_Deserialize(serializationStream, ref val.Elementalview );
	}

	/// <summary>
	/// Writes the effect id, type and explain fields, the operation id and two data fields, the
	/// periodic and extra data, then two description fields.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, SBuffEffect val)
	{
		_Serialize(serializationStream, val.effectID );
		_Serialize(serializationStream, val.byEffectType );
		_Serialize(serializationStream, val.byEffectExplain );
		_Serialize(serializationStream, val.dwOperationID );
		_Serialize(serializationStream, val.dwOperationData );
		_Serialize(serializationStream, val.dwOperationData1 );
		_Serialize(serializationStream, val.dwPeriodicData );
		_Serialize(serializationStream, val.dwEXData );
		_Serialize(serializationStream, val.szDescFirst );
		_Serialize(serializationStream, val.szDescSecond );
	}

	/// <summary>
	/// Fills a new SBuffEffect in writer order.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref SBuffEffect val)
	{
		val = new SBuffEffect();
		_Deserialize(serializationStream, ref val.effectID );
		_Deserialize(serializationStream, ref val.byEffectType );
		_Deserialize(serializationStream, ref val.byEffectExplain );
		_Deserialize(serializationStream, ref val.dwOperationID );
		_Deserialize(serializationStream, ref val.dwOperationData );
		_Deserialize(serializationStream, ref val.dwOperationData1 );
		_Deserialize(serializationStream, ref val.dwPeriodicData );
		_Deserialize(serializationStream, ref val.dwEXData );
		_Deserialize(serializationStream, ref val.szDescFirst );
		_Deserialize(serializationStream, ref val.szDescSecond );
	}

	/// <summary>
	/// Writes SBuffProperty's fields from dwTemplateId to EffectRotate in one run with no per-field
	/// tags; the Is* flags sit together between nPeriodicTime and byDisperseWay.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, SBuffProperty val)
	{
		_Serialize(serializationStream, val.dwTemplateId );
		_Serialize(serializationStream, val.szName_ROLE_NAME_LEN_ );
		_Serialize(serializationStream, val.szDescription_DESCRIPTION_LEN_ );
		_Serialize(serializationStream, val.dwClassID );
		_Serialize(serializationStream, val.byLevel );
		_Serialize(serializationStream, val.byClass );
		_Serialize(serializationStream, val.bySubClass );
		_Serialize(serializationStream, val.byProperty );
		_Serialize(serializationStream, val.nTotalTime );
		_Serialize(serializationStream, val.nPeriodicTime );
		_Serialize(serializationStream, val.IsHide );
		_Serialize(serializationStream, val.IsSave );
		_Serialize(serializationStream, val.IsTiming );
		_Serialize(serializationStream, val.IsShare );
		_Serialize(serializationStream, val.IsSwap );
		_Serialize(serializationStream, val.IsDeadHold );
		_Serialize(serializationStream, val.IsRefresh );
		_Serialize(serializationStream, val.IsAuraExclude );
		_Serialize(serializationStream, val.IsSceneSave );
		_Serialize(serializationStream, val.IsDebuff );
		_Serialize(serializationStream, val.byDisperseWay );
		_Serialize(serializationStream, val.dwSwapFlag );
		_Serialize(serializationStream, val.byEffectLevel );
		_Serialize(serializationStream, val.byAugment );
		_Serialize(serializationStream, val.dwUseUpValue );
		_Serialize(serializationStream, val.byAuraAimType );
		_Serialize(serializationStream, val.nArea );
		_Serialize(serializationStream, val.byAuraCenterType );
		_Serialize(serializationStream, val.nAuraCenterData );
		_Serialize(serializationStream, val.byAuraAreaType );
		_Serialize(serializationStream, val.nAuraAreaData );
		_Serialize(serializationStream, val.byBuffEffect );
		_Serialize(serializationStream, val.dwCritical );
		_Serialize(serializationStream, val.byIgnoreDefend );
		_Serialize(serializationStream, val.dwIgnoreDefendAmount );
		_Serialize(serializationStream, val.dwPhyDmg );
		_Serialize(serializationStream, val.dwAtkPowerPer );
		_Serialize(serializationStream, val.dwDamagePer );
		_Serialize(serializationStream, val.qwSpringFlag );
		_Serialize(serializationStream, val.bySpringCondition_4_ );
		_Serialize(serializationStream, val.dwSrpingConditionParam_4_ );
		_Serialize(serializationStream, val.adwBuffEffect_8_ );
		_Serialize(serializationStream, val.icon );
		_Serialize(serializationStream, val.Effect );
		_Serialize(serializationStream, val.Dummy );
		_Serialize(serializationStream, val.EffectRotate );
	}

	/// <summary>
	/// Fills a new SBuffProperty in writer order.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref SBuffProperty val)
	{
		val = new SBuffProperty();
		_Deserialize(serializationStream, ref val.dwTemplateId );
		_Deserialize(serializationStream, ref val.szName_ROLE_NAME_LEN_ );
		_Deserialize(serializationStream, ref val.szDescription_DESCRIPTION_LEN_ );
		_Deserialize(serializationStream, ref val.dwClassID );
		_Deserialize(serializationStream, ref val.byLevel );
		_Deserialize(serializationStream, ref val.byClass );
		_Deserialize(serializationStream, ref val.bySubClass );
		_Deserialize(serializationStream, ref val.byProperty );
		_Deserialize(serializationStream, ref val.nTotalTime );
		_Deserialize(serializationStream, ref val.nPeriodicTime );
		_Deserialize(serializationStream, ref val.IsHide );
		_Deserialize(serializationStream, ref val.IsSave );
		_Deserialize(serializationStream, ref val.IsTiming );
		_Deserialize(serializationStream, ref val.IsShare );
		_Deserialize(serializationStream, ref val.IsSwap );
		_Deserialize(serializationStream, ref val.IsDeadHold );
		_Deserialize(serializationStream, ref val.IsRefresh );
		_Deserialize(serializationStream, ref val.IsAuraExclude );
		_Deserialize(serializationStream, ref val.IsSceneSave );
		_Deserialize(serializationStream, ref val.IsDebuff );
		_Deserialize(serializationStream, ref val.byDisperseWay );
		_Deserialize(serializationStream, ref val.dwSwapFlag );
		_Deserialize(serializationStream, ref val.byEffectLevel );
		_Deserialize(serializationStream, ref val.byAugment );
		_Deserialize(serializationStream, ref val.dwUseUpValue );
		_Deserialize(serializationStream, ref val.byAuraAimType );
		_Deserialize(serializationStream, ref val.nArea );
		_Deserialize(serializationStream, ref val.byAuraCenterType );
		_Deserialize(serializationStream, ref val.nAuraCenterData );
		_Deserialize(serializationStream, ref val.byAuraAreaType );
		_Deserialize(serializationStream, ref val.nAuraAreaData );
		_Deserialize(serializationStream, ref val.byBuffEffect );
		_Deserialize(serializationStream, ref val.dwCritical );
		_Deserialize(serializationStream, ref val.byIgnoreDefend );
		_Deserialize(serializationStream, ref val.dwIgnoreDefendAmount );
		_Deserialize(serializationStream, ref val.dwPhyDmg );
		_Deserialize(serializationStream, ref val.dwAtkPowerPer );
		_Deserialize(serializationStream, ref val.dwDamagePer );
		_Deserialize(serializationStream, ref val.qwSpringFlag );
		_Deserialize(serializationStream, ref val.bySpringCondition_4_ );
		_Deserialize(serializationStream, ref val.dwSrpingConditionParam_4_ );
		_Deserialize(serializationStream, ref val.adwBuffEffect_8_ );
		_Deserialize(serializationStream, ref val.icon );
		_Deserialize(serializationStream, ref val.Effect );
		_Deserialize(serializationStream, ref val.Dummy );
		_Deserialize(serializationStream, ref val.EffectRotate );
	}
	
	/// <summary>
	/// Writes sdItemProperty's fields from ID to Element in one run with no per-field tags. The
	/// tmpShowName, tmpIconPath and tmpIconID fields are not part of it.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, sdItemProperty val)
	{
		_Serialize(serializationStream, val.ID );
		_Serialize(serializationStream, val.ShowName );
		_Serialize(serializationStream, val.ItemObjType );
		_Serialize(serializationStream, val.Class );
		_Serialize(serializationStream, val.SubClass );
		_Serialize(serializationStream, val.Character );
		_Serialize(serializationStream, val.Expend );
		_Serialize(serializationStream, val.Quility );
		_Serialize(serializationStream, val.Level );
		_Serialize(serializationStream, val.Value );
		_Serialize(serializationStream, val.BindType );
		_Serialize(serializationStream, val.Count );
		_Serialize(serializationStream, val.MaxNum );
		_Serialize(serializationStream, val.ExistTime );
		_Serialize(serializationStream, val.NeedJob );
		_Serialize(serializationStream, val.NeedLevel );
		_Serialize(serializationStream, val.MaxUp );
		_Serialize(serializationStream, val.NeedSex );
		_Serialize(serializationStream, val.SetID );
		_Serialize(serializationStream, val.MainType );
		_Serialize(serializationStream, val.Str );
		_Serialize(serializationStream, val.Int );
		_Serialize(serializationStream, val.Dex );
		_Serialize(serializationStream, val.Sta );
		_Serialize(serializationStream, val.Fai );
		_Serialize(serializationStream, val.MaxHP );
		_Serialize(serializationStream, val.MaxSP );
		_Serialize(serializationStream, val.HPTick );
		_Serialize(serializationStream, val.SPTick );
		_Serialize(serializationStream, val.AtkDmgMin );
		_Serialize(serializationStream, val.AtkDmgMax );
		_Serialize(serializationStream, val.Def );
		_Serialize(serializationStream, val.IceAtt );
		_Serialize(serializationStream, val.FireAtt );
		_Serialize(serializationStream, val.PoisonAtt );
		_Serialize(serializationStream, val.ThunderAtt );
		_Serialize(serializationStream, val.IceDef );
		_Serialize(serializationStream, val.FireDef );
		_Serialize(serializationStream, val.PoisonDef );
		_Serialize(serializationStream, val.ThunderDef );
		_Serialize(serializationStream, val.Pierce );
		_Serialize(serializationStream, val.Hit );
		_Serialize(serializationStream, val.Dodge );
		_Serialize(serializationStream, val.Cri );
		_Serialize(serializationStream, val.Flex );
		_Serialize(serializationStream, val.CriDmg );
		_Serialize(serializationStream, val.CriDmgDef );
		_Serialize(serializationStream, val.BodySize );
		_Serialize(serializationStream, val.AttSize );
		_Serialize(serializationStream, val.AttSpeedModPer );
		_Serialize(serializationStream, val.MoveSpeedModPer );
		_Serialize(serializationStream, val.PiercePer );
		_Serialize(serializationStream, val.HitPer );
		_Serialize(serializationStream, val.DodgePer );
		_Serialize(serializationStream, val.CriPer );
		_Serialize(serializationStream, val.FlexPer );
		_Serialize(serializationStream, val.AttSpeed );
		_Serialize(serializationStream, val.MoveSpeed );
		_Serialize(serializationStream, val.MaxEP );
		_Serialize(serializationStream, val.MaxAP );
		_Serialize(serializationStream, val.ExpPer );
		_Serialize(serializationStream, val.MoneyPer );
		_Serialize(serializationStream, val.Up1 );
		_Serialize(serializationStream, val.Up2 );
		_Serialize(serializationStream, val.Up3 );
		_Serialize(serializationStream, val.EffectID1 );
		_Serialize(serializationStream, val.EffectID2 );
		_Serialize(serializationStream, val.EffectID3 );
		_Serialize(serializationStream, val.RandomMin );
		_Serialize(serializationStream, val.RandomMax );
		_Serialize(serializationStream, val.HoleMin );
		_Serialize(serializationStream, val.HoleMax );
		_Serialize(serializationStream, val.HolePos );
		_Serialize(serializationStream, val.UpMin );
		_Serialize(serializationStream, val.UpMax );
		_Serialize(serializationStream, val.CanUse );
		_Serialize(serializationStream, val.UseNum );
		_Serialize(serializationStream, val.CoolDownTime );
		_Serialize(serializationStream, val.SetTime );
		_Serialize(serializationStream, val.UseCondition );
		_Serialize(serializationStream, val.Effect );
		_Serialize(serializationStream, val.IntExtra1 );
		_Serialize(serializationStream, val.IntExtra2 );
		_Serialize(serializationStream, val.IntExtra3 );
		_Serialize(serializationStream, val.IntExtra4 );
		_Serialize(serializationStream, val.StringExtra1 );
		_Serialize(serializationStream, val.StringExtra2 );
		_Serialize(serializationStream, val.StringExtra3 );
		_Serialize(serializationStream, val.StringExtra4 );
		_Serialize(serializationStream, val.IconPath );
		_Serialize(serializationStream, val.Filename );
		_Serialize(serializationStream, val.FilenameW );
		_Serialize(serializationStream, val.FilePart );
		_Serialize(serializationStream, val.Description );
		_Serialize(serializationStream, val.SoundMat );
		_Serialize(serializationStream, val.IconID );
		_Serialize(serializationStream, val.EventUse );
		_Serialize(serializationStream, val.EventAddBag );
		_Serialize(serializationStream, val.UpBaseExp );
		_Serialize(serializationStream, val.UpBaseMoney );
		_Serialize(serializationStream, val.SuitID );
		_Serialize(serializationStream, val.DropID );
		_Serialize(serializationStream, val.GatherCostCount );
		_Serialize(serializationStream, val.GatherItemID );
		_Serialize(serializationStream, val.GatherCount );
		_Serialize(serializationStream, val.GenItemID );
		_Serialize(serializationStream, val.GenItemCount );
		_Serialize(serializationStream, val.GetID );
		_Serialize(serializationStream, val.ItemExp );
		_Serialize(serializationStream, val.ItemMoney );
		_Serialize(serializationStream, val.UpGroup );
		_Serialize(serializationStream, val.PetExp );
		_Serialize(serializationStream, val.UseCostItemID );
		_Serialize(serializationStream, val.UseCostItemNum );
		_Serialize(serializationStream, val.SapFront_Up );
		_Serialize(serializationStream, val.SapFront_SapID );
		_Serialize(serializationStream, val.SapFront_RDDrop );
		_Serialize(serializationStream, val.SapFront_RDDropPer );
		_Serialize(serializationStream, val.SapFront_RDDrop2 );
		_Serialize(serializationStream, val.SapFront_RDDrop2Per );
		_Serialize(serializationStream, val.EquipFront_EquipMoney );
		_Serialize(serializationStream, val.EquipFront_UnEquipMoney );
		_Serialize(serializationStream, val.EventUp );
		_Serialize(serializationStream, val.MainBase );
		_Serialize(serializationStream, val.Element );
	}
	
	/// <summary>
	/// Fills a new sdItemProperty in writer order, then sets the tmp fields from their stored
	/// counterparts.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref sdItemProperty val)
	{
		val = new sdItemProperty();
		_Deserialize(serializationStream, ref val.ID );
		_Deserialize(serializationStream, ref val.ShowName );
		_Deserialize(serializationStream, ref val.ItemObjType );
		_Deserialize(serializationStream, ref val.Class );
		_Deserialize(serializationStream, ref val.SubClass );
		_Deserialize(serializationStream, ref val.Character );
		_Deserialize(serializationStream, ref val.Expend );
		_Deserialize(serializationStream, ref val.Quility );
		_Deserialize(serializationStream, ref val.Level );
		_Deserialize(serializationStream, ref val.Value );
		_Deserialize(serializationStream, ref val.BindType );
		_Deserialize(serializationStream, ref val.Count );
		_Deserialize(serializationStream, ref val.MaxNum );
		_Deserialize(serializationStream, ref val.ExistTime );
		_Deserialize(serializationStream, ref val.NeedJob );
		_Deserialize(serializationStream, ref val.NeedLevel );
		_Deserialize(serializationStream, ref val.MaxUp );
		_Deserialize(serializationStream, ref val.NeedSex );
		_Deserialize(serializationStream, ref val.SetID );
		_Deserialize(serializationStream, ref val.MainType );
		_Deserialize(serializationStream, ref val.Str );
		_Deserialize(serializationStream, ref val.Int );
		_Deserialize(serializationStream, ref val.Dex );
		_Deserialize(serializationStream, ref val.Sta );
		_Deserialize(serializationStream, ref val.Fai );
		_Deserialize(serializationStream, ref val.MaxHP );
		_Deserialize(serializationStream, ref val.MaxSP );
		_Deserialize(serializationStream, ref val.HPTick );
		_Deserialize(serializationStream, ref val.SPTick );
		_Deserialize(serializationStream, ref val.AtkDmgMin );
		_Deserialize(serializationStream, ref val.AtkDmgMax );
		_Deserialize(serializationStream, ref val.Def );
		_Deserialize(serializationStream, ref val.IceAtt );
		_Deserialize(serializationStream, ref val.FireAtt );
		_Deserialize(serializationStream, ref val.PoisonAtt );
		_Deserialize(serializationStream, ref val.ThunderAtt );
		_Deserialize(serializationStream, ref val.IceDef );
		_Deserialize(serializationStream, ref val.FireDef );
		_Deserialize(serializationStream, ref val.PoisonDef );
		_Deserialize(serializationStream, ref val.ThunderDef );
		_Deserialize(serializationStream, ref val.Pierce );
		_Deserialize(serializationStream, ref val.Hit );
		_Deserialize(serializationStream, ref val.Dodge );
		_Deserialize(serializationStream, ref val.Cri );
		_Deserialize(serializationStream, ref val.Flex );
		_Deserialize(serializationStream, ref val.CriDmg );
		_Deserialize(serializationStream, ref val.CriDmgDef );
		_Deserialize(serializationStream, ref val.BodySize );
		_Deserialize(serializationStream, ref val.AttSize );
		_Deserialize(serializationStream, ref val.AttSpeedModPer );
		_Deserialize(serializationStream, ref val.MoveSpeedModPer );
		_Deserialize(serializationStream, ref val.PiercePer );
		_Deserialize(serializationStream, ref val.HitPer );
		_Deserialize(serializationStream, ref val.DodgePer );
		_Deserialize(serializationStream, ref val.CriPer );
		_Deserialize(serializationStream, ref val.FlexPer );
		_Deserialize(serializationStream, ref val.AttSpeed );
		_Deserialize(serializationStream, ref val.MoveSpeed );
		_Deserialize(serializationStream, ref val.MaxEP );
		_Deserialize(serializationStream, ref val.MaxAP );
		_Deserialize(serializationStream, ref val.ExpPer );
		_Deserialize(serializationStream, ref val.MoneyPer );
		_Deserialize(serializationStream, ref val.Up1 );
		_Deserialize(serializationStream, ref val.Up2 );
		_Deserialize(serializationStream, ref val.Up3 );
		_Deserialize(serializationStream, ref val.EffectID1 );
		_Deserialize(serializationStream, ref val.EffectID2 );
		_Deserialize(serializationStream, ref val.EffectID3 );
		_Deserialize(serializationStream, ref val.RandomMin );
		_Deserialize(serializationStream, ref val.RandomMax );
		_Deserialize(serializationStream, ref val.HoleMin );
		_Deserialize(serializationStream, ref val.HoleMax );
		_Deserialize(serializationStream, ref val.HolePos );
		_Deserialize(serializationStream, ref val.UpMin );
		_Deserialize(serializationStream, ref val.UpMax );
		_Deserialize(serializationStream, ref val.CanUse );
		_Deserialize(serializationStream, ref val.UseNum );
		_Deserialize(serializationStream, ref val.CoolDownTime );
		_Deserialize(serializationStream, ref val.SetTime );
		_Deserialize(serializationStream, ref val.UseCondition );
		_Deserialize(serializationStream, ref val.Effect );
		_Deserialize(serializationStream, ref val.IntExtra1 );
		_Deserialize(serializationStream, ref val.IntExtra2 );
		_Deserialize(serializationStream, ref val.IntExtra3 );
		_Deserialize(serializationStream, ref val.IntExtra4 );
		_Deserialize(serializationStream, ref val.StringExtra1 );
		_Deserialize(serializationStream, ref val.StringExtra2 );
		_Deserialize(serializationStream, ref val.StringExtra3 );
		_Deserialize(serializationStream, ref val.StringExtra4 );
		_Deserialize(serializationStream, ref val.IconPath );
		_Deserialize(serializationStream, ref val.Filename );
		_Deserialize(serializationStream, ref val.FilenameW );
		_Deserialize(serializationStream, ref val.FilePart );
		_Deserialize(serializationStream, ref val.Description );
		_Deserialize(serializationStream, ref val.SoundMat );
		_Deserialize(serializationStream, ref val.IconID );
		_Deserialize(serializationStream, ref val.EventUse );
		_Deserialize(serializationStream, ref val.EventAddBag );
		_Deserialize(serializationStream, ref val.UpBaseExp );
		_Deserialize(serializationStream, ref val.UpBaseMoney );
		_Deserialize(serializationStream, ref val.SuitID );
		_Deserialize(serializationStream, ref val.DropID );
		_Deserialize(serializationStream, ref val.GatherCostCount );
		_Deserialize(serializationStream, ref val.GatherItemID );
		_Deserialize(serializationStream, ref val.GatherCount );
		_Deserialize(serializationStream, ref val.GenItemID );
		_Deserialize(serializationStream, ref val.GenItemCount );
		_Deserialize(serializationStream, ref val.GetID );
		_Deserialize(serializationStream, ref val.ItemExp );
		_Deserialize(serializationStream, ref val.ItemMoney );
		_Deserialize(serializationStream, ref val.UpGroup );
		_Deserialize(serializationStream, ref val.PetExp );
		_Deserialize(serializationStream, ref val.UseCostItemID );
		_Deserialize(serializationStream, ref val.UseCostItemNum );
		_Deserialize(serializationStream, ref val.SapFront_Up );
		_Deserialize(serializationStream, ref val.SapFront_SapID );
		_Deserialize(serializationStream, ref val.SapFront_RDDrop );
		_Deserialize(serializationStream, ref val.SapFront_RDDropPer );
		_Deserialize(serializationStream, ref val.SapFront_RDDrop2 );
		_Deserialize(serializationStream, ref val.SapFront_RDDrop2Per );
		_Deserialize(serializationStream, ref val.EquipFront_EquipMoney );
		_Deserialize(serializationStream, ref val.EquipFront_UnEquipMoney );
		_Deserialize(serializationStream, ref val.EventUp );
		_Deserialize(serializationStream, ref val.MainBase );
		_Deserialize(serializationStream, ref val.Element );
		// These three values are not in the data; they are derived here from ShowName, IconPath
		// and IconID after all reads. Right after reading, they always equal the stored values.
		val.tmpShowName = val.ShowName;
		val.tmpIconPath = val.IconPath;
		val.tmpIconID = val.IconID;
	}
	
	/// <summary>
	/// Writes sdSkillProperty's fields from uid to FeverPoint; uid comes before dwTemplateID here,
	/// while the action records begin at dwTemplateID.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, sdSkillProperty val)
	{
		_Serialize(serializationStream, val.uid );
		_Serialize(serializationStream, val.dwTemplateID );
		_Serialize(serializationStream, val.strName );
		_Serialize(serializationStream, val.dwClassID );
		_Serialize(serializationStream, val.byLevel );
		_Serialize(serializationStream, val.byIsPassive );
		_Serialize(serializationStream, val.byShape );
		_Serialize(serializationStream, val.byDamegePro );
		_Serialize(serializationStream, val.byJob );
		_Serialize(serializationStream, val.nLearnLevel );
		_Serialize(serializationStream, val.nNeedMoney );
		_Serialize(serializationStream, val.nNeedCash );
		_Serialize(serializationStream, val.dwTotalSkillTreePoint );
		_Serialize(serializationStream, val.dwCostSkillPoint );
		_Serialize(serializationStream, val.byWeaponFlag );
		_Serialize(serializationStream, val.dwCostSP );
		_Serialize(serializationStream, val.byIsLead );
		_Serialize(serializationStream, val.bypreparetimes );
		_Serialize(serializationStream, val.byPeriodicDamage );
		_Serialize(serializationStream, val.dwPeriodicTraumaHP );
		_Serialize(serializationStream, val.byDamageFrequency );
		_Serialize(serializationStream, val.dwCooldown );
		_Serialize(serializationStream, val.Buffid );
		_Serialize(serializationStream, val.Score );
		_Serialize(serializationStream, val.Description );
		_Serialize(serializationStream, val.icon );
		_Serialize(serializationStream, val.Index );
		_Serialize(serializationStream, val.parentid );
		_Serialize(serializationStream, val.NextLevel );
		_Serialize(serializationStream, val.NeedSkill );
		_Serialize(serializationStream, val.UnLimited );
		_Serialize(serializationStream, val.MaxLevel );
		_Serialize(serializationStream, val.FeverPoint );
	}
	
	/// <summary>
	/// Fills a new sdSkillProperty in writer order.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref sdSkillProperty val)
	{
		val = new sdSkillProperty();
		_Deserialize(serializationStream, ref val.uid );
		_Deserialize(serializationStream, ref val.dwTemplateID );
		_Deserialize(serializationStream, ref val.strName );
		_Deserialize(serializationStream, ref val.dwClassID );
		_Deserialize(serializationStream, ref val.byLevel );
		_Deserialize(serializationStream, ref val.byIsPassive );
		_Deserialize(serializationStream, ref val.byShape );
		_Deserialize(serializationStream, ref val.byDamegePro );
		_Deserialize(serializationStream, ref val.byJob );
		_Deserialize(serializationStream, ref val.nLearnLevel );
		_Deserialize(serializationStream, ref val.nNeedMoney );
		_Deserialize(serializationStream, ref val.nNeedCash );
		_Deserialize(serializationStream, ref val.dwTotalSkillTreePoint );
		_Deserialize(serializationStream, ref val.dwCostSkillPoint );
		_Deserialize(serializationStream, ref val.byWeaponFlag );
		_Deserialize(serializationStream, ref val.dwCostSP );
		_Deserialize(serializationStream, ref val.byIsLead );
		_Deserialize(serializationStream, ref val.bypreparetimes );
		_Deserialize(serializationStream, ref val.byPeriodicDamage );
		_Deserialize(serializationStream, ref val.dwPeriodicTraumaHP );
		_Deserialize(serializationStream, ref val.byDamageFrequency );
		_Deserialize(serializationStream, ref val.dwCooldown );
		_Deserialize(serializationStream, ref val.Buffid );
		_Deserialize(serializationStream, ref val.Score );
		_Deserialize(serializationStream, ref val.Description );
		_Deserialize(serializationStream, ref val.icon );
		_Deserialize(serializationStream, ref val.Index );
		_Deserialize(serializationStream, ref val.parentid );
		_Deserialize(serializationStream, ref val.NextLevel );
		_Deserialize(serializationStream, ref val.NeedSkill );
		_Deserialize(serializationStream, ref val.UnLimited );
		_Deserialize(serializationStream, ref val.MaxLevel );
		_Deserialize(serializationStream, ref val.FeverPoint );
	}
	
	/// <summary>
	/// Writes the VIP table fields from Level to sweepplus in one run with no per-field tags.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, VipConfigTable val)
	{
		_Serialize(serializationStream, val.Level);
		_Serialize(serializationStream, val.PVPFreeCountEx);
		_Serialize(serializationStream, val.PVPBuyCountEx);
		_Serialize(serializationStream, val.ChaosBuyCountEx);
		_Serialize(serializationStream, val.AddRoleBag);
		_Serialize(serializationStream, val.AddSkyCountBuyCount);
		_Serialize(serializationStream, val.AddDianjingCount);
		_Serialize(serializationStream, val.DianjingCriValue);
		_Serialize(serializationStream, val.AutoAttack);
		_Serialize(serializationStream, val.SaoDang);
		_Serialize(serializationStream, val.ShenMi);
		_Serialize(serializationStream, val.addcard);
		_Serialize(serializationStream, val.Secretreflash);
		_Serialize(serializationStream, val.cooltime);
		_Serialize(serializationStream, val.weaponall);
		_Serialize(serializationStream, val.dailyBox);
		_Serialize(serializationStream, val.freerelive);
		_Serialize(serializationStream, val.Goldrise);
		_Serialize(serializationStream, val.EXPrise);
		_Serialize(serializationStream, val.runeall);
		_Serialize(serializationStream, val.Stonplus);
		_Serialize(serializationStream, val.sweepplus);
	}
	
	/// <summary>
	/// Fills a new VipConfigTable in writer order.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref VipConfigTable val)
	{
		val = new VipConfigTable();
		_Deserialize(serializationStream, ref val.Level);
		_Deserialize(serializationStream, ref val.PVPFreeCountEx);
		_Deserialize(serializationStream, ref val.PVPBuyCountEx);
		_Deserialize(serializationStream, ref val.ChaosBuyCountEx);
		_Deserialize(serializationStream, ref val.AddRoleBag);
		_Deserialize(serializationStream, ref val.AddSkyCountBuyCount);
		_Deserialize(serializationStream, ref val.AddDianjingCount);
		_Deserialize(serializationStream, ref val.DianjingCriValue);
		_Deserialize(serializationStream, ref val.AutoAttack);
		_Deserialize(serializationStream, ref val.SaoDang);
		_Deserialize(serializationStream, ref val.ShenMi);
		_Deserialize(serializationStream, ref val.addcard);
		_Deserialize(serializationStream, ref val.Secretreflash);
		_Deserialize(serializationStream, ref val.cooltime);
		_Deserialize(serializationStream, ref val.weaponall);
		_Deserialize(serializationStream, ref val.dailyBox);
		_Deserialize(serializationStream, ref val.freerelive);
		_Deserialize(serializationStream, ref val.Goldrise);
		_Deserialize(serializationStream, ref val.EXPrise);
		_Deserialize(serializationStream, ref val.runeall);
		_Deserialize(serializationStream, ref val.Stonplus);
		_Deserialize(serializationStream, ref val.sweepplus);
	}

	/// <summary>
	/// Writes ID, Type and Height, then three Script/Rate pairs.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, eyePetScriptData val)
	{
		_Serialize(serializationStream, val.ID);
		_Serialize(serializationStream, val.Type);
		_Serialize(serializationStream, val.Height);
		_Serialize(serializationStream, val.Script1);
		_Serialize(serializationStream, val.Rate1);
		_Serialize(serializationStream, val.Script2);
		_Serialize(serializationStream, val.Rate2);
		_Serialize(serializationStream, val.Script3);
		_Serialize(serializationStream, val.Rate3);
	}

	/// <summary>
	/// Fills a new eyePetScriptData in writer order.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref eyePetScriptData val)
	{
		val = new eyePetScriptData();
		_Deserialize(serializationStream, ref val.ID);
		_Deserialize(serializationStream, ref val.Type);
		_Deserialize(serializationStream, ref val.Height);
		_Deserialize(serializationStream, ref val.Script1);
		_Deserialize(serializationStream, ref val.Rate1);
		_Deserialize(serializationStream, ref val.Script2);
		_Deserialize(serializationStream, ref val.Rate2);
		_Deserialize(serializationStream, ref val.Script3);
		_Deserialize(serializationStream, ref val.Rate3);
	}

	/// <summary>
	/// Writes Id and ClassID, then Condition, Operation and Event, each followed by its parameter,
	/// then Save, Skip, Mask and Control.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, eyeGuideData val)
	{
		_Serialize(serializationStream, val.Id);
		_Serialize(serializationStream, val.ClassID);
		_Serialize(serializationStream, val.Condition);
		_Serialize(serializationStream, val.ConditionParam);
		_Serialize(serializationStream, val.Operation);
		_Serialize(serializationStream, val.OperationParam);
		_Serialize(serializationStream, val.Event);
		_Serialize(serializationStream, val.EventParam);
		_Serialize(serializationStream, val.Save);
		_Serialize(serializationStream, val.Skip);
		_Serialize(serializationStream, val.Mask);
		_Serialize(serializationStream, val.Control);
	}

	/// <summary>
	/// Fills a new eyeGuideData in writer order.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref eyeGuideData val)
	{
		val = new eyeGuideData();
		_Deserialize(serializationStream, ref val.Id);
		_Deserialize(serializationStream, ref val.ClassID);
		_Deserialize(serializationStream, ref val.Condition);
		_Deserialize(serializationStream, ref val.ConditionParam);
		_Deserialize(serializationStream, ref val.Operation);
		_Deserialize(serializationStream, ref val.OperationParam);
		_Deserialize(serializationStream, ref val.Event);
		_Deserialize(serializationStream, ref val.EventParam);
		_Deserialize(serializationStream, ref val.Save);
		_Deserialize(serializationStream, ref val.Skip);
		_Deserialize(serializationStream, ref val.Mask);
		_Deserialize(serializationStream, ref val.Control);
	}
    
    
	/// <summary>
	/// Writes the building fields from bid to categoryid; categoryid is the last field on both
	/// sides.
	/// </summary>
	private void _Serialize(System.IO.Stream serializationStream, HousingBuildingData val)
	{
        _Serialize(serializationStream, val.bid );
        _Serialize(serializationStream, val.type );
        _Serialize(serializationStream, val.maxbuild );
        _Serialize(serializationStream, val.storage );
        _Serialize(serializationStream, val.moveable );
        _Serialize(serializationStream, val.name );
        _Serialize(serializationStream, val.description );
        _Serialize(serializationStream, val.height );
        _Serialize(serializationStream, val.width );
        _Serialize(serializationStream, val.iconPath );
        _Serialize(serializationStream, val.min_image );
        _Serialize(serializationStream, val.max_image );
	    _Serialize(serializationStream, val.categoryid );
    }
    
	/// <summary>
	/// Fills a new HousingBuildingData in writer order.
	/// </summary>
	private void _Deserialize(System.IO.Stream serializationStream, ref HousingBuildingData val)
	{
		val = new HousingBuildingData();
        _Deserialize(serializationStream, ref val.bid );
        _Deserialize(serializationStream, ref val.type );
        _Deserialize(serializationStream, ref val.maxbuild );
        _Deserialize(serializationStream, ref val.storage );
        _Deserialize(serializationStream, ref val.moveable );
        _Deserialize(serializationStream, ref val.name );
        _Deserialize(serializationStream, ref val.description );
        _Deserialize(serializationStream, ref val.height );
        _Deserialize(serializationStream, ref val.width );
        _Deserialize(serializationStream, ref val.iconPath );
        _Deserialize(serializationStream, ref val.min_image );
        _Deserialize(serializationStream, ref val.max_image );
        _Deserialize(serializationStream, ref val.categoryid );
    }


    /// <summary>
    /// Writes index and count, then one cost id and cost count pair.
    /// </summary>
    private void _Serialize(System.IO.Stream serializationStream, HousingActionPoints val)
    {
        _Serialize(serializationStream, val.index);
        _Serialize(serializationStream, val.count);
        _Serialize(serializationStream, val.cost1id);
        _Serialize(serializationStream, val.cost1count);
    }

    /// <summary>
    /// Fills a new HousingActionPoints in writer order.
    /// </summary>
    private void _Deserialize(System.IO.Stream serializationStream, ref HousingActionPoints val)
    {
        val = new HousingActionPoints();
        _Deserialize(serializationStream, ref val.index);
        _Deserialize(serializationStream, ref val.count);
        _Deserialize(serializationStream, ref val.cost1id);
        _Deserialize(serializationStream, ref val.cost1count);
    }

    /// <summary>
    /// Writes bid and level, six buffid/buff pairs, then model. The tag used for this type is
    /// OT_HousingBuildingBuffs, and both the writer and the reader branches pair it with
    /// HousingBUildingBuffs.
    /// </summary>
    private void _Serialize(System.IO.Stream serializationStream, HousingBUildingBuffs val)
    {
        _Serialize(serializationStream, val.bid);
        _Serialize(serializationStream, val.level);
        _Serialize(serializationStream, val.buffid1);
        _Serialize(serializationStream, val.buff01);
        _Serialize(serializationStream, val.buffid2);
        _Serialize(serializationStream, val.buff02);
        _Serialize(serializationStream, val.buffid3);
        _Serialize(serializationStream, val.buff03);
        _Serialize(serializationStream, val.buffid4);
        _Serialize(serializationStream, val.buff04);
        _Serialize(serializationStream, val.buffid5);
        _Serialize(serializationStream, val.buff05);
        _Serialize(serializationStream, val.buffid6);
        _Serialize(serializationStream, val.buff06);
        _Serialize(serializationStream, val.model);
    }

    /// <summary>
    /// Fills a new HousingBUildingBuffs in writer order.
    /// </summary>
    private void _Deserialize(System.IO.Stream serializationStream, ref HousingBUildingBuffs val)
    {
        val = new HousingBUildingBuffs();
        _Deserialize(serializationStream, ref val.bid);
        _Deserialize(serializationStream, ref val.level);
        _Deserialize(serializationStream, ref val.buffid1);
        _Deserialize(serializationStream, ref val.buff01);
        _Deserialize(serializationStream, ref val.buffid2);
        _Deserialize(serializationStream, ref val.buff02);
        _Deserialize(serializationStream, ref val.buffid3);
        _Deserialize(serializationStream, ref val.buff03);
        _Deserialize(serializationStream, ref val.buffid4);
        _Deserialize(serializationStream, ref val.buff04);
        _Deserialize(serializationStream, ref val.buffid5);
        _Deserialize(serializationStream, ref val.buff05);
        _Deserialize(serializationStream, ref val.buffid6);
        _Deserialize(serializationStream, ref val.buff06);
        _Deserialize(serializationStream, ref val.model);
    }

    /// <summary>
    /// Writes only the flat fields, including five material id/count pairs and three
    /// needed-building bid/level pairs. The material and needBuilding arrays are not written; the
    /// reader rebuilds them from the flat fields. A change made only to those arrays therefore does
    /// not survive a round trip.
    /// </summary>
    private void _Serialize(System.IO.Stream serializationStream, HousingBuildingLevel val)
    {
        _Serialize(serializationStream, val.index);
        _Serialize(serializationStream, val.bid);
        _Serialize(serializationStream, val.level);
        _Serialize(serializationStream, val.active);

        _Serialize(serializationStream, val.model_filename);

        _Serialize(serializationStream, val.material_1id);
        _Serialize(serializationStream, val.material_1count);
        _Serialize(serializationStream, val.material_2id);
        _Serialize(serializationStream, val.material_2count);
        _Serialize(serializationStream, val.material_3id);
        _Serialize(serializationStream, val.material_3count);
        _Serialize(serializationStream, val.material_4id);
        _Serialize(serializationStream, val.material_4count);
        _Serialize(serializationStream, val.material_5id);
        _Serialize(serializationStream, val.material_5count);
        _Serialize(serializationStream, val.cost_count);
        _Serialize(serializationStream, val.actionpoint);
        _Serialize(serializationStream, val.need_building_1bid);
        _Serialize(serializationStream, val.need_building_1level);
        _Serialize(serializationStream, val.need_building_2bid);
        _Serialize(serializationStream, val.need_building_2level);
        _Serialize(serializationStream, val.need_building_3bid);
        _Serialize(serializationStream, val.need_building_3level);
        _Serialize(serializationStream, val.build_time);
        _Serialize(serializationStream, val.complete_id);
        _Serialize(serializationStream, val.complete_count);
    }

    /// <summary>
    /// Reads the flat fields in writer order, then copies them into the material and needBuilding
    /// entries.
    /// </summary>
    private void _Deserialize(System.IO.Stream serializationStream, ref HousingBuildingLevel val)
    {
        val = new HousingBuildingLevel();
        _Deserialize(serializationStream, ref val.index);
        _Deserialize(serializationStream, ref val.bid);
        _Deserialize(serializationStream, ref val.level);
        _Deserialize(serializationStream, ref val.active);

        _Deserialize(serializationStream, ref val.model_filename);

        _Deserialize(serializationStream, ref val.material_1id);
        _Deserialize(serializationStream, ref val.material_1count);
        _Deserialize(serializationStream, ref val.material_2id);
        _Deserialize(serializationStream, ref val.material_2count);
        _Deserialize(serializationStream, ref val.material_3id);
        _Deserialize(serializationStream, ref val.material_3count);
        _Deserialize(serializationStream, ref val.material_4id);
        _Deserialize(serializationStream, ref val.material_4count);
        _Deserialize(serializationStream, ref val.material_5id);
        _Deserialize(serializationStream, ref val.material_5count);
        _Deserialize(serializationStream, ref val.cost_count);
        _Deserialize(serializationStream, ref val.actionpoint);
        _Deserialize(serializationStream, ref val.need_building_1bid);
        _Deserialize(serializationStream, ref val.need_building_1level);
        _Deserialize(serializationStream, ref val.need_building_2bid);
        _Deserialize(serializationStream, ref val.need_building_2level);
        _Deserialize(serializationStream, ref val.need_building_3bid);
        _Deserialize(serializationStream, ref val.need_building_3level);
        _Deserialize(serializationStream, ref val.build_time);
        _Deserialize(serializationStream, ref val.complete_id);
        _Deserialize(serializationStream, ref val.complete_count);

        // This reader never creates the material array. It must already hold at least five entries
        // when new HousingBuildingLevel() returns, and entry N takes the material_(N+1) id and
        // count.
        val.material[0].materialID = val.material_1id;
        val.material[0].materialCount = val.material_1count;
        val.material[1].materialID = val.material_2id;
        val.material[1].materialCount = val.material_2count;
        val.material[2].materialID = val.material_3id;
        val.material[2].materialCount = val.material_3count;
        val.material[3].materialID = val.material_4id;
        val.material[3].materialCount = val.material_4count;
        val.material[4].materialID = val.material_5id;
        val.material[4].materialCount = val.material_5count;

        // needBuilding must likewise already hold at least three entries. Entry 0 takes the
        // need_building_1 pair, and so on through entry 2, which takes need_building_3.
        val.needBuilding[0].bid = val.need_building_1bid;
        val.needBuilding[0].level = val.need_building_1level;
        val.needBuilding[1].bid = val.need_building_2bid;
        val.needBuilding[1].level = val.need_building_2level;
        val.needBuilding[2].bid = val.need_building_3bid;
        val.needBuilding[2].level = val.need_building_3level;
    }

    /// <summary>
    /// Writes categoryid, then categoryname.
    /// </summary>
    private void _Serialize(System.IO.Stream serializationStream, HousingBuildingCategory val)
    {
        _Serialize(serializationStream, val.categoryid);
        _Serialize(serializationStream, val.categoryname);
    }

    /// <summary>
    /// Fills a new HousingBuildingCategory in writer order.
    /// </summary>
    private void _Deserialize(System.IO.Stream serializationStream, ref HousingBuildingCategory val)
    {
        val = new HousingBuildingCategory();
        _Deserialize(serializationStream, ref val.categoryid);
        _Deserialize(serializationStream, ref val.categoryname);
    }

}
