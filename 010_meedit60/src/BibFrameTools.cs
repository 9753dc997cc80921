// Placeholder until its own issue writes the real worker: only the members the façade uses.
using System;
using System.Collections;
using System.Text;

namespace meedit60
{
  internal class BibFrameTools
  {
    internal meedit60 parent_Object;
    internal string MARCEDIT_VERSION;
    internal string ReturnInternalRulesFile()
    {
      throw new NotImplementedException();
    }
    internal void LoadRules(string rules_xml, ref Hashtable rules_table, string sdefault)
    {
      throw new NotImplementedException();
    }
    internal void LoadCollections(string rules_xml, ref Hashtable collections_table, string sdefault, bool fast)
    {
      throw new NotImplementedException();
    }
    internal melinked_data.resolve_element.LinkResolverService GetVocabService(string p)
    {
      throw new NotImplementedException();
    }
    internal string BuildLinks(string sSource, string sDest, Hashtable hOptions, bool isFile)
    {
      throw new NotImplementedException();
    }
  }
}
