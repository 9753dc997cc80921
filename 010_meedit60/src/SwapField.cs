// Placeholder until its own issue writes the real worker: only the members the façade uses.
using System;
using System.Collections;
using System.Text;

namespace meedit60
{
  internal class SwapField
  {
    internal Encoding FileEncoding;
    internal meedit60 parent_Object;
    internal string Swap_Fields(ref string sSource, ref string[] SourceArgs, ref string[] DestArgs, ref int[] lOptions, out int lCount, bool isFile)
    {
      throw new NotImplementedException();
    }
  }
}
