// Placeholder until its own issue writes the real worker: only the members the façade uses.
using System;
using System.Collections;
using System.Text;

namespace meedit60
{
  internal class rda
  {
    internal meedit60 parent_Object;
    internal bool IsRegExError;
    internal string RegExError;
    internal rda(string sRDA_Abbrev, string sRDA_Fields)
    {
      throw new NotImplementedException();
    }
    internal string AACR2TwoRDA(string srecord, meedit60.RDAFields Options, long record_number)
    {
      throw new NotImplementedException();
    }
  }
}
