// Stands in for SimpleJSON: a JSON parser and writer (objects, arrays, strings, numbers, true/false/null).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			int pos = 0;
			JSONNode node = JSONNode.ParseValue(aJSON, ref pos);
			JSONNode.SkipWhite(aJSON, ref pos);
			if (pos != aJSON.Length)
			{
				throw new FormatException("JSON: unexpected '" + aJSON[pos] + "' at " + pos);
			}
			return node;
		}
	}

	public class JSONNode
	{
		public virtual JSONNode this[string aKey]
		{
			get { return new JSONNull(); }
			set { }
		}

		public virtual JSONNode this[int aIndex]
		{
			get { return new JSONNull(); }
		}

		public virtual int Count
		{
			get { return 0; }
		}

		public virtual string Value
		{
			get { return string.Empty; }
		}

		public int AsInt
		{
			get
			{
				double v;
				return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? (int)v : 0;
			}
		}

		public static implicit operator string(JSONNode d)
		{
			return ((object)d == null || d is JSONNull) ? null : d.Value;
		}

		public static implicit operator JSONNode(string s)
		{
			return s == null ? (JSONNode)new JSONNull() : new JSONData(s, true);
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		internal virtual void Write(StringBuilder sb)
		{
			sb.Append("null");
		}

		internal static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
				case '"': sb.Append("\\\""); break;
				case '\\': sb.Append("\\\\"); break;
				case '\n': sb.Append("\\n"); break;
				case '\r': sb.Append("\\r"); break;
				case '\t': sb.Append("\\t"); break;
				case '\b': sb.Append("\\b"); break;
				case '\f': sb.Append("\\f"); break;
				default:
					if (c < ' ')
					{
						sb.Append("\\u").Append(((int)c).ToString("x4"));
					}
					else
					{
						sb.Append(c);
					}
					break;
				}
			}
			sb.Append('"');
		}

		internal static void SkipWhite(string s, ref int pos)
		{
			while (pos < s.Length && char.IsWhiteSpace(s[pos]))
			{
				pos++;
			}
		}

		internal static JSONNode ParseValue(string s, ref int pos)
		{
			SkipWhite(s, ref pos);
			if (pos >= s.Length)
			{
				throw new FormatException("JSON: unexpected end");
			}
			char c = s[pos];
			if (c == '{')
			{
				JSONObject obj = new JSONObject();
				pos++;
				SkipWhite(s, ref pos);
				if (pos < s.Length && s[pos] == '}')
				{
					pos++;
					return obj;
				}
				while (true)
				{
					SkipWhite(s, ref pos);
					Expect(s, pos, '"');
					string key = ParseString(s, ref pos);
					SkipWhite(s, ref pos);
					Expect(s, pos, ':');
					pos++;
					obj[key] = ParseValue(s, ref pos);
					if (!NextItem(s, ref pos, '}'))
					{
						return obj;
					}
				}
			}
			if (c == '[')
			{
				JSONArray arr = new JSONArray();
				pos++;
				SkipWhite(s, ref pos);
				if (pos < s.Length && s[pos] == ']')
				{
					pos++;
					return arr;
				}
				while (true)
				{
					arr.m_List.Add(ParseValue(s, ref pos));
					if (!NextItem(s, ref pos, ']'))
					{
						return arr;
					}
				}
			}
			if (c == '"')
			{
				return new JSONData(ParseString(s, ref pos), true);
			}
			int start = pos;
			while (pos < s.Length && (char.IsLetterOrDigit(s[pos]) || s[pos] == '-' || s[pos] == '+' || s[pos] == '.'))
			{
				pos++;
			}
			string word = s.Substring(start, pos - start);
			double number;
			if (word == "null")
			{
				return new JSONNull();
			}
			if (word == "true" || word == "false" || (word.Length > 0 && double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number)))
			{
				return new JSONData(word, false);
			}
			throw new FormatException("JSON: unexpected '" + (word.Length > 0 ? word : c.ToString()) + "' at " + start);
		}

		static bool NextItem(string s, ref int pos, char close)
		{
			SkipWhite(s, ref pos);
			if (pos < s.Length && s[pos] == ',')
			{
				pos++;
				return true;
			}
			Expect(s, pos, close);
			pos++;
			return false;
		}

		static void Expect(string s, int pos, char c)
		{
			if (pos >= s.Length || s[pos] != c)
			{
				throw new FormatException("JSON: expected '" + c + "' at " + pos);
			}
		}

		static string ParseString(string s, ref int pos)
		{
			StringBuilder sb = new StringBuilder();
			pos++;
			while (true)
			{
				if (pos >= s.Length)
				{
					throw new FormatException("JSON: unterminated string");
				}
				char c = s[pos++];
				if (c == '"')
				{
					return sb.ToString();
				}
				if (c != '\\')
				{
					sb.Append(c);
					continue;
				}
				if (pos >= s.Length)
				{
					throw new FormatException("JSON: unterminated string");
				}
				c = s[pos++];
				switch (c)
				{
				case 'n': sb.Append('\n'); break;
				case 'r': sb.Append('\r'); break;
				case 't': sb.Append('\t'); break;
				case 'b': sb.Append('\b'); break;
				case 'f': sb.Append('\f'); break;
				case 'u':
					if (pos + 4 > s.Length)
					{
						throw new FormatException("JSON: short \\u escape at " + pos);
					}
					sb.Append((char)int.Parse(s.Substring(pos, 4), NumberStyles.HexNumber));
					pos += 4;
					break;
				default: sb.Append(c); break;
				}
			}
		}
	}

	public class JSONObject : JSONNode
	{
		Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

		public override JSONNode this[string aKey]
		{
			get
			{
				JSONNode node;
				// A missing key gives a new JSONNull that belongs to nothing, so assigning into it
				// (node["a"]["b"] = x with "a" absent) stores nothing; SimpleJSON returns a lazy
				// creator here, which adds the key on assignment.
				return m_Dict.TryGetValue(aKey, out node) ? node : new JSONNull();
			}
			set { m_Dict[aKey] = value; }
		}

		public override int Count
		{
			get { return m_Dict.Count; }
		}

		internal override void Write(StringBuilder sb)
		{
			sb.Append('{');
			bool first = true;
			foreach (KeyValuePair<string, JSONNode> pair in m_Dict)
			{
				if (!first)
				{
					sb.Append(',');
				}
				first = false;
				WriteString(sb, pair.Key);
				sb.Append(':');
				pair.Value.Write(sb);
			}
			sb.Append('}');
		}
	}

	public class JSONArray : JSONNode
	{
		internal List<JSONNode> m_List = new List<JSONNode>();

		public override JSONNode this[int aIndex]
		{
			// An index outside the list gives a detached JSONNull, where SimpleJSON hands back a
			// lazy creator.
			get { return (aIndex >= 0 && aIndex < m_List.Count) ? m_List[aIndex] : new JSONNull(); }
		}

		public override int Count
		{
			get { return m_List.Count; }
		}

		internal override void Write(StringBuilder sb)
		{
			sb.Append('[');
			for (int i = 0; i < m_List.Count; i++)
			{
				if (i > 0)
				{
					sb.Append(',');
				}
				m_List[i].Write(sb);
			}
			sb.Append(']');
		}
	}

	public class JSONData : JSONNode
	{
		string m_Data;
		bool m_Quoted;

		public JSONData(string aData, bool aQuoted)
		{
			m_Data = aData;
			m_Quoted = aQuoted;
		}

		public override string Value
		{
			get { return m_Data; }
		}

		internal override void Write(StringBuilder sb)
		{
			if (m_Quoted)
			{
				WriteString(sb, m_Data);
			}
			else
			{
				sb.Append(m_Data);
			}
		}
	}

	public class JSONNull : JSONNode
	{
	}
}
