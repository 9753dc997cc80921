using System.Linq;

namespace meedit60
{
  /// <summary>
  /// Checks an ISSN's check digit.
  /// </summary>
  internal class ISSN
  {
    /// <summary>
    /// True for an ISSN (seven digits and a check digit, which may be X) whose check digit is
    /// right; the hyphens and spaces that people type are passed over.
    /// </summary>
    internal bool ValidateISSN(string issn)
    {
      string s = (issn ?? "").Replace("-", "").Replace(" ", "").ToUpper();
      if (s.Length != 8 || !s.Take(7).All(c => c >= '0' && c <= '9') || !(s[7] >= '0' && s[7] <= '9' || s[7] == 'X')) { return false; }
      int sum = 0;
      for (int i = 0; i < 8; i++) { sum += (8 - i) * (s[i] == 'X' ? 10 : s[i] - '0'); }
      return sum % 11 == 0;
    }
  }
}
