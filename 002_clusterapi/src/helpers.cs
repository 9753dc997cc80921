using System;

namespace cluster_api {

internal static class helpers {

    /// <summary>
    /// allowed lists extra characters accepted beside digits; an empty or blank allowed means
    /// digits only.
    /// </summary>
    internal static bool IsNumeric(string s, string allowed="")
    {

        if (string.IsNullOrEmpty(s))
        {
            return false;
        }

        // look through the string and return false if an invalid char is found
        // otherwise after testing every char in the string, return true
        for (int i = 0; i < s.Length; i++)
        {
            // char.IsNumber accepts any Unicode numeric character, not only 0 to 9.
            if (!char.IsNumber(s[i]))
            {
                if (allowed.Trim().Length > 0)
                {
                    if (allowed.IndexOf(s[i]) == -1)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        return true;
    }
    }
}
