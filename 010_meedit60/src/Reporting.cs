// Placeholder until its own issue writes the real worker: only the members the façade uses.
using System;
using System.Collections;
using System.Text;

namespace meedit60
{
  internal class Reporting
  {
    internal meedit60 pParent;
    internal void GenerateCustomUserReport(string sSource, string sDest, string sformat, string[] sargs)
    {
      throw new NotImplementedException();
    }
    internal void GenerateCustomRecordReport(string sSource, string sDest, string sControl, bool bUseThreshold, int iOption, string sNum)
    {
      throw new NotImplementedException();
    }
    internal void GenerateCustomReport(string sSource, string sDest, string sSearch, string sGroupBy, bool bRegEx, bool bGroup, bool bTotalCount, bool bTotalInRecords)
    {
      throw new NotImplementedException();
    }
    internal void Field_Count(string sSource, string sDest, meedit60.ReportType rtype)
    {
      throw new NotImplementedException();
    }
  }
}
