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
      if (s.Length != 8)
      {
        return false;
      }
      int sum = 0;
      for (int i = 0; i < 8; i++)
      {
        if (i == 7 && s[i] == 'X')
        {
          sum += 10;
        }
        else if (s[i] >= '0' && s[i] <= '9')
        {
          sum += (8 - i) * (s[i] - '0');
        }
        else
        {
          return false;
        }
      }
      return sum % 11 == 0;
    }
  }
}
