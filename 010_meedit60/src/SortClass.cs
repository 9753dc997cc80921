// Placeholder until its own issue writes the real worker: only the members the façade uses.
using System;
using System.Collections;
using System.Text;

namespace meedit60
{
  internal class SortClass
  {
    internal Encoding FileEncoding;
    internal meedit60 parent_Object;
    internal string SortFields(ref string sSource, bool b880, bool b880interfile, bool bfile)
    {
      throw new NotImplementedException();
    }
    internal string SortCustomFields(ref string sSource, ref string[] fields, bool bfile)
    {
      throw new NotImplementedException();
    }
    internal string SortByTag(ref string sSource, string tag, bool bool_nonfiling, bool reversesort)
    {
      throw new NotImplementedException();
    }
    internal string ReverseOrder(ref string sSource, bool reversesort)
    {
      throw new NotImplementedException();
    }
    internal string SortByControlNumber(ref string sSource, string tag)
    {
      throw new NotImplementedException();
    }
    internal string SortByAuthor(ref string sSource, string author_tag, string title_tag)
    {
      throw new NotImplementedException();
    }
    internal string Sort0xxFields(ref string sSource, bool bfile)
    {
      throw new NotImplementedException();
    }
  }
}
