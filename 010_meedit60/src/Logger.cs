// Placeholder until its own issue writes the real worker: only the members the façade uses.
using System;
using System.Collections;
using System.Text;

namespace meedit60
{
  internal class Logger
  {
    internal meedit60 parent;
    internal void ProcessLog(ref string logfile, ref string recordfile, ref string changed_records, ref string field_options)
    {
      throw new NotImplementedException();
    }
  }
}
