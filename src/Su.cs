/*
 * Static string helpers: parsing string arrays into integers, and a literal text replace that
 * escapes regular-expression symbols in the target before running Regex.Replace.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;


/// <summary>
/// тут вспомогательные методы для String
/// </summary>
public class Su {

    static char[] _regSymb    = new[]{'\\','^','$','.','*','+','?','(',')','[',']','{','}','|'};
    static char[] _shareSymb  = new[]{'~','%','&',';',':',',','<','>','?','.','#'};

    private static Regex stringSplitExpr = null;
    public static Regex StringSplitRegex
    {
        get
        {
            if (stringSplitExpr == null)
            {
                // Built once on first read; matches a single . , _ | / or - character.
                stringSplitExpr = new Regex (@"[.,_|/-]");
            }
            return stringSplitExpr;
        }
    }

    static public int[] stringArrayToIntArray(string[] src)
    {
        int[] result = new int[src.Length];
        for (int i = 0; i < src.Length; i++)
        {
            // int.Parse throws on any entry that is not an integer.
            result[i] = int.Parse(src[i]);
        }
        return result;
    }

    static public List<int> stringArrayToIntList(string[] src)
    {
        var result = new List<int>(src.Length);
        for (int i = 0; i < src.Length; i++)
        {
            result.Add(int.Parse(src[i]));
        }
        return result;
    }

    static public string replace(string str, string trgt, string fnl) {
        return replace(str, trgt, fnl, true);
    }

    static public string replace(
            string str, string trgt, string fnl, bool global) {

        // If any argument is null, the input string is returned unchanged.
        if (str == null || trgt == null || fnl == null) {
            return str;
        }

        Regex regex;
        // Backslash comes first in _regSymb so backslashes added for later symbols are not escaped
        // again; a target of a.b becomes the pattern a\.b and matches only the literal text.
        foreach (char c in _regSymb) {
            if (trgt.IndexOf(c) != -1) {
                regex = new Regex ("\\" + c);
                trgt = regex.Replace (trgt, "\\" + c);                
            }
        }

        regex = new Regex (trgt);
        // A count of -1 replaces every match and 1 only the first; fnl is still read as a Regex
        // substitution, so $ sequences in it are not literal.
        return regex.Replace(str, fnl, global ? -1 : 1);
    }

}
