// Placeholder until its own issue writes the real worker: only the members the façade uses.
using System;
using System.Collections;
using System.Text;

namespace meedit60
{
  internal class DedupMerge
  {
    internal meedit60 parent_Object;
    internal double merge_confidence_value;
    internal meedit60.Merge_Options private_merge_options;
    internal string DeDupRecords(string sSource, string sDedupFile, string sControlField, string sDedupField, meedit60.DedupOptions opts, out int count, bool fuzzymatch, int iConfidence)
    {
      throw new NotImplementedException();
    }
    internal int Merge_MARC21_Records(string sSource, string sSave, string sDest, string identifier, int position, string stype, bool boverlay, string User_Defined_Field, bool boverlayexisting)
    {
      throw new NotImplementedException();
    }
  }
}
