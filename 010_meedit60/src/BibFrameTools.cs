using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using melinked_data.resolve_element;

namespace meedit60
{
  /// <summary>
  /// The linked-data tools. A rules file (linked_data_rules.xml ships beside the assembly) names the
  /// vocabulary services (collections) and, per tag, the subfields that form a heading, the
  /// vocabulary it is looked up in and the subfield that takes the URI; BuildLinks adds the URIs.
  /// </summary>
  internal class BibFrameTools
  {
    internal meedit60 parent_Object;
    internal string MARCEDIT_VERSION;

    /// <summary>
    /// The path of the rules file that ships with the assembly.
    /// </summary>
    internal string ReturnInternalRulesFile()
    {
      return Path.Combine(Path.GetDirectoryName(typeof(BibFrameTools).Assembly.Location), "linked_data_rules.xml");
    }

    /// <summary>
    /// Fills rules_table by tag, each with a Hashtable of the rule's attributes (tag, subfields,
    /// vocab, uri, ind2). rules_xml is the rules file; when it is empty, sdefault, and when that is
    /// empty too, the internal rules file.
    /// </summary>
    internal void LoadRules(string rules_xml, ref Hashtable rules_table, string sdefault)
    {
      if (rules_table == null)
      {
        rules_table = new Hashtable();
      }
      try
      {
        ReadRules(OpenRules(rules_xml, sdefault), rules_table);
      }
      catch (Exception ex)
      {
        if (parent_Object != null)
        {
          parent_Object.LastError = ex.Message;
        }
      }
    }

    /// <summary>
    /// Fills collections_table by vocabulary name: fast gives only each service's address, otherwise
    /// each is a LinkResolverService. The rules file is chosen as in LoadRules.
    /// </summary>
    internal void LoadCollections(string rules_xml, ref Hashtable collections_table, string sdefault, bool fast)
    {
      if (collections_table == null)
      {
        collections_table = new Hashtable();
      }
      try
      {
        ReadCollections(OpenRules(rules_xml, sdefault), collections_table, fast);
      }
      catch (Exception ex)
      {
        if (parent_Object != null)
        {
          parent_Object.LastError = ex.Message;
        }
      }
    }

    /// <summary>
    /// The service of the internal rules file named p; null when there is none.
    /// </summary>
    internal LinkResolverService GetVocabService(string p)
    {
      try
      {
        Hashtable collections = new Hashtable();
        ReadCollections(OpenRules("", ""), collections, false);
        if (collections[p] == null)
        {
          throw new ArgumentException("No vocabulary service named " + p);
        }
        return (LinkResolverService)collections[p];
      }
      catch (Exception ex)
      {
        if (parent_Object != null)
        {
          parent_Object.LastError = ex.Message;
        }
        return null;
      }
    }

    /// <summary>
    /// Adds to each heading that a rule covers the URI that its vocabulary gives for it, unless the
    /// field already holds a URI in that subfield. hOptions["rules"] is the rules file (empty: the
    /// internal one). With isFile, sSource is a file and the result goes to sDest (a temp file when
    /// sDest is empty), whose path is returned; otherwise sSource is the text and the text is
    /// returned. A heading that is not found, or whose service fails, stays as it is; a failure is
    /// kept in LastError and the run goes on.
    /// </summary>
    internal string BuildLinks(string sSource, string sDest, Hashtable hOptions, bool isFile)
    {
      TextReader tr = null;
      TextWriter tw = null;
      StringBuilder fullsFile = new StringBuilder();
      long record_number = 0;
      int lCount = 0;
      // One request per vocabulary and heading in a run; null is kept for a heading not found.
      Dictionary<string, string> uris = new Dictionary<string, string>();
      try
      {
        XmlDocument rules_doc = OpenRules(hOptions == null ? "" : (string)hOptions["rules"], "");
        Hashtable rules = new Hashtable();
        Hashtable collections = new Hashtable();
        ReadRules(rules_doc, rules);
        ReadCollections(rules_doc, collections, false);
        if (isFile)
        {
          if (string.IsNullOrEmpty(sDest))
          {
            sDest = helpers.GenerateTempFile();
            helpers.PreserveTempFile(sDest);
          }
          tr = new StreamReader(sSource, parent_Object.FileEncoding, false);
          tw = new StreamWriter(sDest, false, parent_Object.FileEncoding);
        }
        else
        {
          record_number = parent_Object.by_record_task_index;
          tr = new StringReader(sSource);
          tw = new StringWriter(fullsFile);
        }

        while (tr.Peek() > -1)
        {
          string sLine = tr.ReadLine();
          if (sLine.ToLower().StartsWith("=ldr"))
          {
            record_number++;
          }
          Hashtable rule = sLine.Length > 8 ? (Hashtable)rules[sLine.Substring(1, 3)] : null;
          if (rule != null && (rule["ind2"] == null || ((string)rule["ind2"]).IndexOf(sLine[7]) > -1))
          {
            string heading = Heading(sLine, rule);
            string key = rule["vocab"] + "\t" + heading;
            if (heading.Length > 0 && !uris.ContainsKey(key))
            {
              uris[key] = Lookup((LinkResolverService)collections[rule["vocab"]], heading);
            }
            if (heading.Length > 0 && uris[key] != null)
            {
              string sNew = sLine + "$" + rule["uri"] + uris[key];
              helpers.LogString(record_number.ToString(), sLine, sNew, "Build Links");
              sLine = sNew;
              lCount++;
            }
          }
          tw.WriteLine(sLine);
        }
        tr.Close();
        tw.Close();
        parent_Object.EventPump("Links added: " + lCount);
        return isFile ? sDest : fullsFile.ToString();
      }
      catch (Exception ex)
      {
        if (tr != null)
        {
          tr.Close();
        }
        if (tw != null)
        {
          tw.Close();
        }
        if (parent_Object != null)
        {
          parent_Object.LastError = ex.Message;
        }
        return "";
      }
    }

    private XmlDocument OpenRules(string rules_xml, string sdefault)
    {
      if (string.IsNullOrEmpty(rules_xml))
      {
        rules_xml = string.IsNullOrEmpty(sdefault) ? ReturnInternalRulesFile() : sdefault;
      }
      XmlDocument doc = new XmlDocument();
      doc.Load(rules_xml);
      return doc;
    }

    private static void ReadRules(XmlDocument doc, Hashtable rules_table)
    {
      foreach (XmlElement field in doc.SelectNodes("/linked_data/rules/field"))
      {
        Hashtable rule = new Hashtable();
        foreach (XmlAttribute a in field.Attributes)
        {
          rule[a.Name] = a.Value;
        }
        rules_table[field.GetAttribute("tag")] = rule;
      }
    }

    private static void ReadCollections(XmlDocument doc, Hashtable collections_table, bool fast)
    {
      foreach (XmlElement c in doc.SelectNodes("/linked_data/collections/collection"))
      {
        if (fast)
        {
          collections_table[c.GetAttribute("name")] = c.GetAttribute("url");
        }
        else
        {
          collections_table[c.GetAttribute("name")] = new LinkResolverService { Name = c.GetAttribute("name"), Url = c.GetAttribute("url"), Query = c.GetAttribute("query") };
        }
      }
    }

    /// <summary>
    /// The heading of a field: the data of the rule's subfields in field order, a subdivision (v, x,
    /// y, z) joined with "--", without closing punctuation. "" when the field already holds a URI
    /// in the rule's URI subfield.
    /// </summary>
    private static string Heading(string sLine, Hashtable rule)
    {
      string heading = "";
      string[] parts = sLine.Substring(8).Split('$');
      for (int i = 1; i < parts.Length; i++)
      {
        if (parts[i].Length < 2)
        {
          continue;
        }
        string code = parts[i].Substring(0, 1);
        string data = parts[i].Substring(1).Trim();
        if (code == (string)rule["uri"] && data.StartsWith("http"))
        {
          return "";
        }
        if (((string)rule["subfields"]).IndexOf(code) == -1)
        {
          continue;
        }
        if (heading.Length > 0 && "vxyz".IndexOf(code) > -1)
        {
          heading = heading.TrimEnd(" .,".ToCharArray()) + "--" + data;
        }
        else
        {
          heading = (heading + " " + data).Trim();
        }
      }
      return heading.TrimEnd(" .,:;/".ToCharArray());
    }

    /// <summary>
    /// Asks the service for the URI of a heading: an answer carries it in its X-Uri or Location
    /// header (the redirect is not followed); a 404 means not found. Other failures go to LastError.
    /// </summary>
    private string Lookup(LinkResolverService service, string heading)
    {
      try
      {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(service.Url + string.Format(service.Query, Uri.EscapeDataString(heading)));
        request.AllowAutoRedirect = false;
        request.UserAgent = "meedit60/" + MARCEDIT_VERSION;
        if (parent_Object.PublicProxy != null)
        {
          request.Proxy = parent_Object.PublicProxy;
        }
        using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
        {
          return response.Headers["X-Uri"] ?? response.Headers["Location"];
        }
      }
      catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
      {
        ex.Response.Close();
        return null;
      }
      catch (Exception ex)
      {
        parent_Object.LastError = "No link for " + heading + ": " + ex.Message;
        return null;
      }
    }
  }
}
