using UnityEngine;
using System;
using System.Text.RegularExpressions;

public class sdMaskWordMgr 
{
    // Unicode 16 bit 문자(U+0xxxx) 허용 정규식
    // https://msdn.microsoft.com/en-us/library/20bw873z(v=vs.110).aspx
    // http://rubular.com/r/xbGX0cuajL
    private static string[] sPattern = new string[] {
                                                    @"[ᄀ-ᇿ]", // 한글 자모(가-하, ㄱ-ㅎ/ㅏ-ㅣ, 기타) (Hangul Jamo)
                                                    @"[ꥠ-꥿]", // 한글 자모 확장 A (Hangul Jamo Extended-A)
                                                    @"[ힰ-퟿]", // 한글 자모 확장 B (Hangul Jamo Extended-B)
                                                    "[\u3130-\u318F]", // 한글 호환 자모 (Hangul Compatibility Jamo - 初聲:ㄱ-ㄿ, 中聲:ㅏ-ㅣ, 終聲:ㄲ-ㅎ)
                                                    @"[가-힣]", // 한글 완성형 (가-힣) (Hangul Syllables)
                                                    @"[ -/]", // ! " # $ % & ' ( ) * + , - . /
                                                    @"[:-@]", // : ; < = > ? @
                                                    @"[\[-`]", // [ \ ] ^ _ `
                                                    @"[{-~]", // { | } ~
                                                    @"[0-9]", // 숫자 0-9
                                                    @"[A-Z]", // 영문 대문자 A-Z
                                                    @"[a-z]", // 영문 소문자 a-z
                                                    "[\u3040-ゟ]", // 히라가나 / 일본어 (Hiragana)
                                                    @"[゠-ヿ]", // 가타카나 / 일본어 (Katakana)
                                                    @"[ㇰ-ㇿ]", // 가타카나 음성 확장 / 일본어 (Katakana Phonetic Extensions)
                                                    "[一-\u9FFF]" // 한화 / 일본어 (Utf-16 = 4E00-9FFF, U+0xxxx = U+4E00-U+9FFF)
                                                    };
    /// <summary>
    /// Replaces every banned word found in str with one '*' per character, so the length stays the
    /// same. For example, banned "abc" turns "xabcx" into "x***x". Words are applied in list order,
    /// so an earlier replacement can break a later word's match. Matching is case-sensitive.
    /// Returns true only when str changed; a null or empty list leaves str untouched and returns
    /// false.
    /// </summary>
    public static bool Mask(ref string str)
    {
        if (sdConfDataMgr.Instance().m_bannedWordList == null)
        {
            return false;
        }
        // Strings are immutable, so check keeps the original for the final comparison.
        String check = str;

        if (sdConfDataMgr.Instance().m_bannedWordList.Count == 0)
        {
            return false;
        }
        else
        {   
            for (int i = 0; i < sdConfDataMgr.Instance().m_bannedWordList.Count; ++i)
            {   
                if(str.Contains(sdConfDataMgr.Instance().m_bannedWordList[i]))
                {   
                    char[] bannedchar =  sdConfDataMgr.Instance().m_bannedWordList[i].ToCharArray();

                    String strReplace = string.Empty;
                    for (int j = 0; j < bannedchar.Length; ++j)
                    {
                        strReplace += "*";
                    }
                    str = str.Replace(sdConfDataMgr.Instance().m_bannedWordList[i], strReplace);
                }
            }
        }

        return !check.Equals(str);
    }

    /// <summary>
    /// Same masking as Mask, but against the chat word list.
    /// </summary>
    public static bool is_BannedWord_Chat(ref string str)
    {
        if (sdConfDataMgr.Instance().m_bannedChatList == null)
        {
            return false;
        }
        String check = str;

        if (sdConfDataMgr.Instance().m_bannedChatList.Count == 0)
        {
            return false;
        }
        else
        {
            for (int i = 0; i < sdConfDataMgr.Instance().m_bannedChatList.Count; ++i)
            {
                if (str.Contains(sdConfDataMgr.Instance().m_bannedChatList[i]))
                {
                    char[] bannedchar = sdConfDataMgr.Instance().m_bannedChatList[i].ToCharArray();

                    String strReplace = string.Empty;
                    for (int j = 0; j < bannedchar.Length; ++j)
                    {
                        strReplace += "*";
                    }
                    str = str.Replace(sdConfDataMgr.Instance().m_bannedChatList[i], strReplace);
                }
            }
        }

        return !check.Equals(str);
    }

    /***********************************************************************
    *                               <summary>
    *                                  입력한 문자가 특수어가 포함되어 있는지 체크한다. 
    *                               </summary>
    *                               -----------------------------------------------------
    *                               <param name="_ch">
    *                                                    대상 문자
    *                               </param>
    *                               <param name="bSpecialChar">
    *                                                           특수어 여부 ( true == 특수어 )
    *                               </param>
    *                               <returns>
    *                                                          정상 문자 여부 (true == 정상 문자 )
    *                               </returns>
    ***********************************************************************/
    private static bool IsAllowedWord(char _ch, bool bSpecialChar, bool bIsJapanCheck = false)
    {
        bool Ret = false;
        // The start index selects which tail of sPattern is allowed, so reordering or inserting
        // patterns changes what each flag means. Index 5 allows ASCII space and punctuation,
        // digits, Latin letters, kana and CJK ideographs. Index 9 drops space and punctuation, and
        // index 10 also drops digits. bIsJapanCheck only matters when bSpecialChar is false.
        int nIdx = bSpecialChar ? 5 : 9;

        if (bIsJapanCheck && !bSpecialChar)
        {
            nIdx = 10;
        }

        for (; nIdx < sPattern.Length; nIdx++)
        {
            // Each char is tested on its own, so a surrogate half from a character outside the
            // 16-bit range matches no pattern and is rejected.
            if (Regex.IsMatch(_ch.ToString(), sPattern[nIdx]))
            {
                Ret = true;
                break;
            }
        }

        return Ret;
    }

    /***********************************************************************
    *                               <summary>
    *                                  입력한 문자열이 특수어가 포함되어 있는지 체크한다. 
    *                               </summary>
    *                               -----------------------------------------------------
    *                               <param name="_str">
    *                                                    검색 대상 문자열
    *                               </param>
    *                               <param name="bSpecialChar">
    *                                                    특수어 여부   
    *                               </param>
    *                               <returns>정상 문자열 여부 (true == 정상 문자)</returns>
    ***********************************************************************/

    public static bool IsAllowedWordString(string _str, bool bSpecialChar = false, bool bIsJapanCheck = false)
    {
        // An empty string has nothing to reject and returns true. Checking stops at the first
        // disallowed character.
        bool bRet = true;

        for (int i = 0; i < _str.Length; i++)
        {
            if (!IsAllowedWord(_str[i], bSpecialChar, bIsJapanCheck))
            {
                bRet = false;
                break;
            }
        }

        return bRet;
    }
}
