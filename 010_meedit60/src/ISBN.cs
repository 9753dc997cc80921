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
      int sum = 0;
      if (s.Length == 10)
      {
        for (int i = 0; i < 10; i++)
        {
          if (i == 9 && s[i] == 'X')
          {
            sum += 10;
          }
          else if (s[i] >= '0' && s[i] <= '9')
          {
            sum += (10 - i) * (s[i] - '0');
          }
          else
          {
            return false;
          }
        }
        return sum % 11 == 0;
      }
      if (s.Length == 13 && (s.StartsWith("978") || s.StartsWith("979")))
      {
        for (int i = 0; i < 13; i++)
        {
          if (s[i] < '0' || s[i] > '9')
          {
            return false;
          }
          if (i % 2 == 0)
          {
            sum += s[i] - '0';
          }
          else
          {
            sum += 3 * (s[i] - '0');
          }
        }
        return sum % 10 == 0;
      }
      return false;
    }
  }
}
