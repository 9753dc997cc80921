using System;
using System.Text;

namespace meedit60
{
  internal static class ExtensionsClass
  {
    /// <summary>
    /// Normalizes text typed by the user to the form of the data when normalization is enforced
    /// and the data is UTF-8; otherwise the text is returned as it is.
    /// </summary>
    internal static string WrapNormalization(string s, bool enforce, Encoding encoding, NormalizationForm form)
    {
      if (!enforce || string.IsNullOrEmpty(s) || encoding == null || encoding.CodePage != Encoding.UTF8.CodePage)
      {
        return s;
      }
      return s.Normalize(form);
    }

    /// <summary>
    /// True when the two strings, compared without case, are at least confidence alike:
    /// 1 - (edit distance / length of the longer).
    /// </summary>
    internal static bool FuzzyEquals(this string s, string other, double confidence)
    {
      string a = s.ToLowerInvariant();
      string b = other.ToLowerInvariant();
      if (a.Length == 0 && b.Length == 0)
      {
        return true;
      }
      int[] row = new int[b.Length + 1];
      for (int j = 0; j <= b.Length; j++)
      {
        row[j] = j;
      }
      for (int i = 1; i <= a.Length; i++)
      {
        int diagonal = row[0];
        row[0] = i;
        for (int j = 1; j <= b.Length; j++)
        {
          int above = row[j];
          row[j] = Math.Min(Math.Min(row[j] + 1, row[j - 1] + 1), diagonal + (a[i - 1] == b[j - 1] ? 0 : 1));
          diagonal = above;
        }
      }
      return 1.0 - (double)row[b.Length] / Math.Max(a.Length, b.Length) >= confidence;
    }
  }
}
