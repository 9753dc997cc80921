// Placeholder until its own issue writes the real worker: only the members the façade uses.
using System;
using System.Collections;
using System.Text;

namespace meedit60
{
  internal class NormalizeData
  {
    internal Encoding FileEncoding;
    internal meedit60 parent_Object;
    internal string ReplaceNRCNotations(string sSource, out bool bChange, out int iChanges, bool isFile)
    {
      throw new NotImplementedException();
    }
    internal string FixLeftRightParen(string sSource, out bool bChanged, bool isFile)
    {
      throw new NotImplementedException();
    }
    internal string CleanISBDPunctuation(string sSource, Hashtable key_value, out bool bChanged, out int iChanges, bool isFile)
    {
      throw new NotImplementedException();
    }
    internal string CleanSmartCharaters(string sSource, Hashtable key_value, out bool bChanged, out int iChanges, bool isFile)
    {
      throw new NotImplementedException();
    }
    internal string ConvertToDecimalDegrees(string input, string values, out int lCount, bool isFile)
    {
      throw new NotImplementedException();
    }
    internal string NormalizeLC(ref string sSource)
    {
      throw new NotImplementedException();
    }
    internal string NormalizeMicrolif(ref string sSource)
    {
      throw new NotImplementedException();
    }
    internal string GenerateCutter(ref string sSource, string call_field, bool bTitleOverride, meedit60.CutterTypes ctype, Hashtable hOptions, bool isFile)
    {
      throw new NotImplementedException();
    }
    internal string cutter(string userinput)
    {
      throw new NotImplementedException();
    }
    internal string cutter(string userinput, int max)
    {
      throw new NotImplementedException();
    }
  }
}
