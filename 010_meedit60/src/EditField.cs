// Placeholder until its own issue writes the real worker: only the members the façade uses.
using System;
using System.Collections;
using System.Text;

namespace meedit60
{
  internal class EditField
  {
    internal Encoding FileEncoding;
    internal meedit60 parent_Object;
    internal string Edit_Field(ref string sSource, ref string sField, ref string sFind, ref string sReplace, int int_case, out int lCount, bool isFile)
    {
      throw new NotImplementedException();
    }
    internal string Change_Indicators(ref string sSource, ref string[] sargs, out int lCount, bool isFile)
    {
      throw new NotImplementedException();
    }
    internal string Copy_Fields(ref string sSource, ref string[] sargs, ref string sFind, out int lCount, bool isFile)
    {
      throw new NotImplementedException();
    }
  }
}
