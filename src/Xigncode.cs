/*
 * Builds an outgoing cookie seed from the current Unix seconds and checks incoming cookies.
 * ProcessMozzie runs a small command language over a string. Validation runs it with
 * DEC_COOKIE_SEED and splits the result on underscores. It rejects the cookie if the hex timestamp
 * is older than the cutoff. It then compares the third section with the MD5 hex of the timestamp
 * joined to SERVER_COOKIE_SEED.
 */
using System;
using System.Security.Cryptography;
using System.Text;

internal class Xigncode
{
    private const string SERVER_COOKIE_SEED = "{9B5CFB86-F40A-4ca8-93A6-C7DC66656BC2}";
    private const string ENC_COOKIE_SEED = "mz100rnnw+rpw+rnw+rppw+rnpw+rnnnw+rpppw+rnnnnnw+rnwf?i+?i+?i+?i+?i+?i+?i+?i+";
    private const string DEC_COOKIE_SEED = "d+d+d+d+d+d+d+d+frppw+rnw+rpw+rnnw+rpnw+rpppw+rnnnw+rpppppw+rpw";
    private const string MOZZIE_CHAR_MAP = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789_";

    /// <summary>
    /// NextChar and PrevChar rotate a character within MOZZIE_CHAR_MAP, wrapping at both ends.
    /// Characters not in the map come back unchanged.
    /// </summary>
    static private char NextChar(char ch)
    {
        string charmap = MOZZIE_CHAR_MAP;

        for (int i = 0; i < charmap.Length; ++i)
        {
            if (charmap[i].Equals(ch))
            {
                i = (i + 1) % charmap.Length;
                return charmap[i];
            }
        }

        return ch;
    }

    static private char PrevChar(char ch)
    {
        string charmap = MOZZIE_CHAR_MAP;

        for (int i = 0; i < charmap.Length; ++i)
        {
            if (charmap[i].Equals(ch))
            {
                if (i == 0)
                    return charmap[charmap.Length - 1];
                else
                    return charmap[i - 1];
            }
        }

        return ch;
    }

    /// <summary>
    /// Commands act on a cursor i and a held character temp. r reads and w writes at the cursor, i
    /// inserts temp and advances, and d deletes. n and p rotate temp, + and - move the cursor, and
    /// f and l jump to the start and end. ? picks a random map character, and other characters are
    /// ignored. Example: buffer "ab" with "rnw" reads a, turns it into b and writes it, giving
    /// "bb".
    /// </summary>
    static private string ProcessMozzie(string abuffer, string cmd)
    {
        StringBuilder buffer = new StringBuilder(abuffer);

        char temp = '\0';
        int i = 0;
        for (int c = 0; c < cmd.Length; ++c)
        {
            switch (cmd[c])
            {
                case 'i': buffer.Insert(i, temp.ToString()); ++i; break;
                case 'd': buffer.Remove(i, 1); break;
                case 'r': temp = buffer[i]; break;
                case 'w': buffer[i] = temp; break;
                case 'n': temp = NextChar(temp); break;
                case 'p': temp = PrevChar(temp); break;
                case '+': ++i; break;
                case '-': --i; break;
                case 'f': i = 0; break;
                case 'l': i = buffer.Length; break;
                case '?':
                    {
                        string charmap = MOZZIE_CHAR_MAP;
                        temp = charmap[new System.Random().Next() % charmap.Length];
                    } break;
                case 's': temp = cmd[c]; ++c; break;
                default: break;
            }
        }
        return buffer.ToString();
    }

    public static bool IsValidXigncodeCookieFastWithDecSeed(string acookie)
    {
        string cookieTemp = ProcessMozzie(acookie, DEC_COOKIE_SEED);
        // Section 0 holds hex seconds and section 2 the MD5 hex. Section 1 is never read.
        string[] sections = cookieTemp.Split('_');

        if (long.Parse(sections[0], System.Globalization.NumberStyles.HexNumber) < GetIndexTimeStampAuto())
            return false;

        string cookieData = sections[0] + SERVER_COOKIE_SEED;
        String Data;
        Data = getMd5Hash(cookieData);

        if (!String.Equals(sections[2], Data))
            return false;

        return true;
    }

    public static string GetXigncodeCookieEncSeed()
    {
        return string.Format("{0:X8}{1}", GetMyTickCount(), ENC_COOKIE_SEED);
    }

    static string getMd5Hash(string input)
    {
        MD5 md5Hash = MD5.Create();

        byte[] hash = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));

        StringBuilder sBuilder = new StringBuilder();

        for (int i = 0; i < hash.Length; i++)
        {
            sBuilder.Append(hash[i].ToString("x2"));
        }

        return sBuilder.ToString();
    }

    static private long GetMyTickCount()
    {
        TimeSpan t = DateTime.Now.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        return (long)t.TotalSeconds;
    }

    static private long GetIndexTimeStampAuto()
    {
        long now = GetMyTickCount();
        // In the first hour after the epoch, the cutoff is moved near the top of the 32-bit range.
        // Otherwise it is one hour ago, so cookies up to an hour old pass.
        if (now < 60 * 60)
            return 0xffffffff - (long)(60 * 60) + now;
        else
            return now - (long)(60 * 60);
    }

    static private long GetIndexTimeStamp()
    {
        return 1419397207;
    }

    static private bool IsValidXigncodeCookieFast(string cookie)
    {
        string[] sections = cookie.Split('_');

        if (long.Parse(sections[0], System.Globalization.NumberStyles.HexNumber) < GetIndexTimeStamp())
            return false;

        string cookieData = sections[0] + SERVER_COOKIE_SEED;
        String Data;
        Data = getMd5Hash(cookieData);

        if (!String.Equals(sections[2], Data))
            return false;

        return true;
    }
}
