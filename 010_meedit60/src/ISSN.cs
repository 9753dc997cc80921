// Placeholder until its own issue writes the real worker: only the members the façade uses.
using System;
using System.Collections;
using System.Text;

namespace meedit60
{
  internal class ISSN
  {
    internal bool ValidateISSN(string issn)
    {
      throw new NotImplementedException();
    }
  }
}
