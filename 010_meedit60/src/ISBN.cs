using System.Linq;

namespace meedit60
{
  /// <summary>
  /// Checks an ISBN's check digit.
  /// </summary>
  internal class ISBN
  {
    /// <summary>
    /// True for an ISBN-10 (its check digit may be X) or an ISBN-13 (978 or 979) whose check digit
    /// is right; the hyphens and spaces that people type are passed over.
    /// </summary>
    internal bool TryValidate(string isbn)
    {
      string s = (isbn ?? "").Replace("-", "").Replace(" ", "").ToUpper();
      if (s.Length == 10 && s.Take(9).All(c => c >= '0' && c <= '9') && (s[9] >= '0' && s[9] <= '9' || s[9] == 'X'))
      {
        int sum = 0;
        for (int i = 0; i < 10; i++) { sum += (10 - i) * (s[i] == 'X' ? 10 : s[i] - '0'); }
        return sum % 11 == 0;
      }
      if (s.Length == 13 && s.All(c => c >= '0' && c <= '9') && (s.StartsWith("978") || s.StartsWith("979")))
      {
        int sum = 0;
        for (int i = 0; i < 13; i++) { sum += (i % 2 == 0 ? 1 : 3) * (s[i] - '0'); }
        return sum % 10 == 0;
      }
      return false;
    }
  }
}
