/*
 * Gives a single object access to record editing, sorting, reporting, conversion, merging and
 * linking routines. Most public methods build a new worker object, give it this object's
 * FileEncoding and often a reference back to this object, and return the worker's result
 * unchanged: usually an output path, or the edited text when isFile is false. Find, replace and
 * field text usually goes through ExtensionsClass.WrapNormalization first, driven by
 * EnforceNormalization and UseNormalization, and ref arguments come back to the caller in that
 * rewritten form. Several settings are mirrored into helpers, which the constructor points at the
 * newest instance, so flags, the log handle and temporary-file tracking are shared across calls.
 * Two methods hold real logic here. Replace_Special_Batch expands list files through
 * BuildReplaceList and chains one Replace_Special pass per term. AACR2TwoRDA splits its input into
 * blank-line-separated records, passes each one to an rda converter and raises UpdateStatus.
 */
using System;
using System.Text;
using System.IO;
using System.Management.Automation;
using System.Collections;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;

namespace meedit60
{
  /// <summary>
  /// Options set on an instance, such as encoding, normalization and merge options, are read again
  /// at every later call, so set them before calling the operation methods rather than between a
  /// pair of related calls.
  /// </summary>
  public class meedit60 : IDisposable
  {
    /// <summary>
    /// Numeric option codes that are distinct from one another and from DEFAULT. Nothing in this
    /// class reads them; they only matter to whatever receives the integer option arguments, such
    /// as AddField's lOptions.
    /// </summary>
    public const int INSERT_BEFORE = 100;
    public const int INSERT_LAST = 105;
    public const int ADD_IF_NOT_PRESENT = 101;
    public const int NEW_SUBFIELD_ONLY = 102;
    public const int MOVE_SUBFIELD = 103;
    public const int DEDUP_FIELD = 104;
    public const int ADD_IF_PRESENT = 106;
    public const int DELETE_SUBFIELD_DATA = 107;
    public const int ADD_IF_NOT_DUPLICATE = 108;
    /// <summary>
    /// Set once by Dispose(bool); no resources are released on that path, so the flag is the only
    /// state it changes.
    /// </summary>
    private bool disposed = false;
    
    public const int DEFAULT = 0;

    
    /// <summary>
    /// Handed straight to Reporting.Field_Count by GenerateFieldCountReport to pick the output
    /// layout.
    /// </summary>
    public enum ReportType
    {
      tab=0,
      xml=1,
      html=2
    };

    /// <summary>
    /// Passed unchanged to DedupMerge.DeDupRecords through DedupRecords.
    /// </summary>
    public enum DedupOptions
    {
      removedups = 0,
      printunique = 1
    };

    /// <summary>
    /// GenerateCutter defaults to lc when the caller gives no cutter type.
    /// </summary>
    public enum CutterTypes
    {
      lc=0,
      sanborn3=1
    };

    /// <summary>
    /// BuildReplaceList compares int_case and int_case_2 against the integer value of regex. When
    /// they match, the replacement and constraint text are run through fixRegEx, so the integer
    /// values here must stay in step with what callers pass.
    /// </summary>
    public enum TextCompare
    {
      binary = 0,
      text = 1,
      regex = 2,
      exactword = 3,
      ordinal = 4
    };

    public struct ISBD_Options
    {
      public bool IsRegEx;
      public string spattern;
      public string sreplacement;
    }

    /// <summary>
    /// Raised once per converted record by AACR2TwoRDA with this object as sender, and by SendEvent
    /// with a new message-carrying instance as sender; handlers must not assume the sender is the
    /// object doing the work.
    /// </summary>
    public event ProcessedRecord UpdateStatus;

    /// <summary>
    /// Regex error text gathered across AACR2TwoRDA calls; it is only ever appended to, so it keeps
    /// growing for the life of the instance.
    /// </summary>
    private string RDAFillProcessMessage="";
    /// <summary>
    /// Becomes true when an rda converter reports a regex error and is never reset here, so one
    /// failing call marks every later read of RDAFillProcessErr.
    /// </summary>
    private bool RDAFillProcessError = false;

    /// <summary>
    /// Copied into BibFrameTools by BuildLinks.
    /// </summary>
    private string pMARCEDIT_VERSION = "7.0";
    private string pIgnore_4_Insert = "";
    /// <summary>
    /// Stays null only if a caller assigns null, because the constructor sets UTF-8; the
    /// FileEncoding getter then falls back to code page 1252.
    /// </summary>
    private System.Text.Encoding pEncoding;
    internal const string SWAP_FIELD = "{meswapfields}";
    private System.Net.IWebProxy pProxy;

    /// <summary>
    /// Status text for event handlers: EventPump overwrites it, and SendEvent hands it to the new
    /// sender object through its constructor.
    /// </summary>
    public string internal_update_message = "";

    /// <summary>
    /// Passed as the target form to every WrapNormalization call; it has effect only through that
    /// routine.
    /// </summary>
    private System.Text.NormalizationForm pNormalization = NormalizationForm.FormD;

    private string pLastError="";

    /// <summary>
    /// A struct, so MergeOptions gets and sets copies of it, and Merge_MARC21_Records copies it
    /// again into the DedupMerge worker.
    /// </summary>
    private Merge_Options pprivate_merge_options;
    private long pby_record_task_index  = 0;
    
    /// <summary>
    /// UTF8Encoding(false) writes no byte-order mark. Assigning helpers._parent_object means
    /// helpers always refers to the most recently built instance; this includes the throwaway
    /// senders made in SendEvent.
    /// </summary>
    public meedit60(string cmessage="") {
      internal_update_message = cmessage;
      System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding(false);
      FileEncoding = encoding;
      helpers._parent_object = this;
    }
    
    public string Ignore_4_Insert {
      get { return pIgnore_4_Insert; }
      set { pIgnore_4_Insert = value; }
    }
    
    public string LastError {
      get { return pLastError; }
      set { pLastError = value; }
    }

    /// <summary>
    /// Reports the size of the temporary-file collection kept in helpers, not anything held on this
    /// instance.
    /// </summary>
    public int TempCollectionSize {
      get { return helpers.TempSize(); }
    }

    private bool bEnforceNormalization = false;
    /// <summary>
    /// The setter writes the flag both here and into helpers; assigning the private field directly
    /// would leave helper code using the old value.
    /// </summary>
    public bool EnforceNormalization {
      get { return bEnforceNormalization; }
      set { 
        bEnforceNormalization = value;
        helpers.EnforceNormalizataion = value;
      }
    }

    private bool bMARC21Rules = false;
    /// <summary>
    /// Mirrored into helpers in the same way as EnforceNormalization, so set it through this
    /// property.
    /// </summary>
    public bool MARC21Rules {
      get { return bMARC21Rules; }
      set { bMARC21Rules = value;
        helpers.MARC21Rules = value;
      }
    }
    
    private bool b880SpecialRules = false;
    /// <summary>
    /// Mirrors into helpers.b880SpecialRules; only the property keeps both copies equal.
    /// </summary>
    public bool g880SpecialRules {
      get { return b880SpecialRules; }
      set { b880SpecialRules = value;
        helpers.b880SpecialRules = value;
      }
    }

    /// <summary>
    /// Used only as the form argument for WrapNormalization; changing it does not touch helpers.
    /// </summary>
    public NormalizationForm UseNormalization {
      get { return pNormalization; }
      set { pNormalization = value; }
    }

    public long by_record_task_index {
       get {  return pby_record_task_index; }
       set {  pby_record_task_index = value; }
    }
    
    /// <summary>
    /// Any exception from the dispose path is swallowed, so a caller never sees a failure here.
    /// </summary>
    public void Dispose()
    {
      try
      {
          Dispose(true);
          GC.SuppressFinalize(this);          
      } catch { }
    }

    /// <summary>
    /// Can be called more than once: later calls find disposed already true and do nothing. The
    /// disposing argument is not consulted.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {    
        if(!this.disposed)
        {        
            disposed = true;
        }
    }
    
    /// <summary>
    /// Runs Dispose(false), which only sets the flag, so finalization frees nothing else.
    /// </summary>
    ~meedit60()
    {
        Dispose(false);
    }
    
    #region "MarcEditVersion"    
    /// <summary>
    /// Success is the bool return value. On an exception sResult holds the exception text instead
    /// of script output, so callers must check the return value before treating sResult as output.
    /// </summary>
    public bool RunPowerShellScript(string sSource, string sDest, string sScript, out string sResult)
    {
      clsAutomation ass = new clsAutomation();
      ass.parent_object = this;
      ass.FileEncoding = this.FileEncoding;

      try
      {
        ass.RunPowerShellScript(sSource, sDest, sScript, out sResult);
        return true;
      } catch (Exception e) { 
        sResult = e.ToString();
        return false;
      }
      
    }

    /// <summary>
    /// The writer is stored in helpers rather than on this instance, so every instance and worker
    /// that logs through helpers shares one handle.
    /// </summary>
    public StreamWriter LogFileHandle {
       get { return helpers.private_LogFileHandle; }
       set { helpers.private_LogFileHandle = value; }
    }

    public string MARCEDIT_VERSION {
      get { return pMARCEDIT_VERSION; }
      set { pMARCEDIT_VERSION = value; }
    }

    /// <summary>
    /// The getter never returns null: when nothing is stored it returns the code page 1252
    /// encoding. Every worker built by this class receives whatever this getter returns.
    /// </summary>
    public System.Text.Encoding FileEncoding {
      get {
        if (pEncoding == null) {
          return Encoding.GetEncoding(1252);
        } else {
          return pEncoding;
        }
      }
      set { pEncoding = value; }
    }

    public System.Net.IWebProxy PublicProxy {
      get { return pProxy; }
      set { pProxy = value; }
    }

    #endregion

    #region "Reports_And_Status Codes"
    /// <summary>
    /// The out values are zeroed first and then overwritten by the NormalizeData call; when isFile
    /// is false, sfile is treated as text rather than as a path.
    /// </summary>
    public string ReplaceNRCNotations (string sfile, out bool bChange, out int iChanges, bool isFile=true) {
      NormalizeData nd = new NormalizeData();
      nd.FileEncoding = this.FileEncoding;
      iChanges = 0;bChange=false;
      return nd.ReplaceNRCNotations(sfile, out bChange, out iChanges, isFile);
    }

    /// <summary>
    /// lCount is zeroed, then set by ClusterEdit.ClusterReplace; the returned string comes straight
    /// from that call.
    /// </summary>
    public string  ClusterReplace(string  sfile, string[] taglist, Dictionary<int, Dictionary<string, string>>  field_data, bool bReplaceAll, out int lCount) {
      ClusterEdit ce = new ClusterEdit();
      ce.FileEncoding = this.FileEncoding;
      lCount = 0;
      return ce.ClusterReplace(sfile, taglist, field_data, out lCount);
    }

    /// <summary>
    /// Works like ClusterReplace, but writes the entries named in extract_list to s_dest_file.
    /// </summary>
    public string ClusterExtract(string  sfile, string s_dest_file, List<string>  extract_list, out int lCount) {
      ClusterEdit ce = new ClusterEdit();
      ce.FileEncoding = this.FileEncoding;
      lCount = 0;
      return ce.ClusterExtract(sfile, s_dest_file, extract_list, out lCount);
    }

    /// <summary>
    /// Builds a HarvestMARC worker that carries this object's proxy, so set PublicProxy before
    /// calling when a proxy is needed.
    /// </summary>
    public string HarvestfURL(string sURL) {
      return (new HarvestMARC() { PublicProxy = this.PublicProxy }).HarvestURL(sURL);
    }

    /// <summary>
    /// Turns escape text typed by a user into real characters. A backslash-r that does not follow
    /// another backslash becomes Environment.NewLine, and a backslash-t becomes a tab. Doubled
    /// escapes are collapsed afterwards: for example, "a\rb" yields "a", a newline and "b", while
    /// "a\\rb" keeps the lookbehind from matching and ends as the literal text "a\rb". The order
    /// matters: collapsing first would turn the doubled form into a newline.
    /// </summary>
    public string fixRegEx(string s) {
      Regex mre = new Regex(@"(?<!\\)\\r");
         
      if (mre.Matches(s, 0).Count > 0) { 
        s = mre.Replace(s, Environment.NewLine); 
      }
         
      mre = new Regex(@"(?<!\\)\\t");
      if (mre.Matches(s, 0).Count > 0) { 
        s = mre.Replace(s, "\t"); 
      }
      // Entity handling runs between the two stages, after real newlines and tabs exist but before
      // the doubled escapes are collapsed.
      s = helpers.CatchEntities(s);
      s = s.Replace(@"\\r", @"\r");
      s = s.Replace(@"\\t", @"\t");
      // Only the doubled form of backslash-x is collapsed; a single one is left for the regex
      // engine to read as a hex escape.
      s = s.Replace(@"\\x", @"\x");
      return s;
    }

    /// <summary>
    /// Each report call builds a new Reporting worker whose pParent is this object, so report code
    /// can reach this instance's settings.
    /// </summary>
    public void GenerateCustomUserReport(string sSource, string sDest, string sformat, string[] sargs)
    {
      Reporting Reporting_ = new Reporting();
      Reporting_.pParent = this;
      Reporting_.GenerateCustomUserReport(sSource, sDest, sformat, sargs);
    }

    /// <summary>
    /// The defaults mean no threshold, option -1 and a number string of "0", all passed through
    /// unchanged.
    /// </summary>
    public void GenerateCustomRecordReport(string sSource, string sDest, 
      string sControl, bool bUseThreshold=false, int iOption=-1, string sNum="0")
    {
      Reporting Reporting_ = new Reporting();
      Reporting_.pParent = this;
      Reporting_.GenerateCustomRecordReport(sSource, sDest, sControl, bUseThreshold, iOption, sNum);
    }

    /// <summary>
    /// The flags are forwarded in the same order to Reporting.GenerateCustomReport.
    /// </summary>
    public void GenerateCustomReport(string sSource, string sDest, string sSearch, string sGroupBy,
      bool bRegEx = false, bool bGroup = true, bool bTotalCount = true, bool bTotalInRecords = true)
    {
      Reporting Reporting_ = new Reporting();
      Reporting_.pParent = this;
      Reporting_.GenerateCustomReport(sSource, sDest, sSearch, sGroupBy, bRegEx, bGroup, bTotalCount, bTotalInRecords);
    }

    /// <summary>
    /// Uses Reporting.Field_Count, with rtype choosing tab, xml or html output.
    /// </summary>
    public void GenerateFieldCountReport(string sSource, string sDest, ReportType rtype)
    {
      Reporting Reporting_ = new Reporting();
      Reporting_.pParent = this;
      Reporting_.Field_Count(sSource, sDest, rtype);
    }
    #endregion

    #region "File Operations"
    /// <summary>
    /// fpreserve is passed to helpers.DeleteTempFiles, which decides what is kept.
    /// </summary>
    public void ClearTempFiles(string fpreserve) {
      helpers.DeleteTempFiles(fpreserve);
    }

    /// <summary>
    /// Lists only the paths in helpers.tmpColl that still exist on disk, so files that were already
    /// deleted drop out; it returns an empty array when none remain.
    /// </summary>
    public string[] Retrieve_TempFiles() {
       ArrayList oList = new ArrayList();
       foreach (string sfile in helpers.tmpColl) {
          if (File.Exists(sfile)) {
            oList.Add(sfile);
          }
       }

       return (string[])oList.ToArray(typeof(string));
    }
    
    #endregion 

    #region "Cataloging"
    
    public struct Find_Enum {
      public string found_line;
      public long record_number;
    }
    
    /// <summary>
    /// sFind is passed by ref and is overwritten with its WrapNormalization result before the
    /// search, so the caller's variable holds the rewritten text afterwards.
    /// </summary>
    public ArrayList Find_Special(ref string sSource, ref string sFind, 
    int int_case, out int lCount)
    {
      FindReplace fr = new FindReplace();
      fr.parent_Object = this;
      fr.FileEncoding = this.FileEncoding;
      sFind = ExtensionsClass.WrapNormalization(sFind, bEnforceNormalization, FileEncoding, UseNormalization);
      lCount = 0;
      return fr.Find_Special(ref sSource, ref sFind, int_case, out lCount);
    }

    /// <summary>
    /// Both sFind and sReplace are rewritten in place before EditField runs; sField is passed on as
    /// given.
    /// </summary>
    public string Edit_Field(ref string sSource, ref string sField, ref string sFind, 
      ref string sReplace, int int_case, out int lCount, bool isFile=true)
    {
      EditField update = new EditField();
      update.parent_Object = this;
      update.FileEncoding = this.FileEncoding;
      lCount = 0;
      sFind = ExtensionsClass.WrapNormalization(sFind, bEnforceNormalization, FileEncoding, UseNormalization);
      sReplace = ExtensionsClass.WrapNormalization(sReplace, bEnforceNormalization, FileEncoding, UseNormalization);
      return update.Edit_Field(ref sSource, ref sField, ref sFind, ref sReplace, int_case, out lCount, isFile);
    }

    /// <summary>
    /// The four ref strings are passed unchanged to a new Logger whose parent is this object.
    /// </summary>
    public void ProcessLog(ref string logfile, ref string recordfile, ref string changed_records, ref string field_options)
    {
      Logger ll = new Logger();
      ll.parent = this;
      ll.ProcessLog(ref logfile, ref recordfile, ref changed_records, ref field_options);
    }

    
    /// <summary>
    /// Convenience form with no constraint: it passes an empty constraint string, a constraint
    /// compare mode of -1 and file mode.
    /// </summary>
    public string Replace_Special(ref string sSource, ref string sFind, 
    ref string sReplace, int int_case, out int lCount)
    {
      string sblank = string.Empty;
      return Replace_Special(ref sSource, ref sFind, ref sReplace, 
        int_case, ref sblank, -1, out lCount, true);
    }

    /// <summary>
    /// sSource is handed on by value even though it is a ref parameter, so this method never
    /// changes the caller's source variable; the result path or text is the return value.
    /// </summary>
    public string Replace_Special(ref string sSource, ref string sFind, ref string sReplace, 
    int int_case, ref string sCon, int int_case_2, out int lCount, bool isFile=true)
    {
      lCount = 0;
      FindReplace fr = new FindReplace();
      fr.parent_Object = this;
      fr.FileEncoding = this.FileEncoding;
      // ok - test to see if we are a UTF8 file and run the normalization on data
      sFind = ExtensionsClass.WrapNormalization(sFind, bEnforceNormalization, FileEncoding, UseNormalization);
      sReplace = ExtensionsClass.WrapNormalization(sReplace, bEnforceNormalization, FileEncoding, UseNormalization);
      // The constraint string is normalized along with the find and replace text, so all three
      // compare in the same form.
      sCon = ExtensionsClass.WrapNormalization(sCon, bEnforceNormalization, FileEncoding, UseNormalization);
      return fr.Replace_Special(sSource, sFind, sReplace, int_case, out lCount, sCon, int_case_2, isFile);
    }
    
    /// <summary>
    /// sFind, sReplace and sCon name list files, not single terms; BuildReplaceList turns them into
    /// one (find, replace, constraint) entry per line. Each Replace_Special call always runs in
    /// file mode on the output of the one before, and lCount is the sum of the per-term counts.
    /// </summary>
    public string Replace_Special_Batch(ref string sSource, ref string sFind, ref string sReplace, int int_case, ref string sCon, int int_case_2, out int lCount, bool isFile = true)
    {
      string sreturn = sSource;
      var sreplace_list = BuildReplaceList(sFind, sReplace, sCon, int_case, int_case_2);
      int icount = 0;
      string sold_return = "";
      // Trace with terms A, B and C on source S: A returns T1, which is kept. B reads T1 and
      // returns T2, so T1 is deleted. If C then matches nothing it returns T2, and T2 is kept and
      // returned.
      for (int i = 0; i < sreplace_list.Length; i++)
      {
        // Raises UpdateStatus once per term, carrying the find text as the status message.
        EventPump($"Processing term: {sreplace_list[i].Item1}");
        int icount_2 = 0;
        string sFind_ = sreplace_list[i].Item1;
        string sReplace_  = sreplace_list[i].Item2;
        string sCon_ = sreplace_list[i].Item3;
        // The third list item is the term's constraint; an empty string means none.
        var tr = Replace_Special(ref sreturn, ref sFind_, ref sReplace_, int_case, ref sCon_, int_case_2, out icount_2, true);
        icount += icount_2;
        // An intermediate file from an earlier term is deleted once a later term has replaced it.
        // When a term changes nothing, the replace call returns the same path it was given, the
        // current result, which is kept. The original source file is never deleted.
        if (sold_return == sreturn && tr != sreturn && sold_return != sSource && File.Exists(sold_return) == true)
        {
          // a later term replaced it - delete it
          try
          {
            // When the delete fails, the exception is swallowed and sold_return keeps the old
            // path. On the next pass it no longer equals sreturn, so that earlier file stays on
            // disk.
            File.Delete(sold_return);
            sold_return = tr;
          }
          catch { }
          ;
        }
        else
        {
          // Remembers this term's output so the next term can tell whether it produced a new file.
          sold_return = tr;
        } 
        // The next term reads this term's output, which is how the replacements build on each
        // other.
        sreturn = tr;
      }
      // The count covers every term together; there is no count for each term.
      lCount = icount;
      return sreturn;
    }
    
    /// <summary>
    /// Has two input modes. When both sFind and sReplace are given, they are parallel line files:
    /// line i of one pairs with line i of the other, and sCon, if given, is a third line file.
    /// Otherwise sFind alone is a tab-delimited file with find, replace and an optional constraint
    /// on each row. Byte-order marks and zero-width spaces are trimmed from the ends of each term.
    /// </summary>
    internal Tuple<string, string, string>[] BuildReplaceList(string sFind, string sReplace, string sCon, int int_case, int int_case_2)
    {
      var oreturn = new List<Tuple<string, string, string>>();
      if (string.IsNullOrEmpty(sFind) == false && string.IsNullOrEmpty(sReplace) == false)
      {
        StreamReader sFind_stream = new StreamReader(sFind, this.FileEncoding, false);
        StreamReader sReplace_stream = new StreamReader(sReplace, this.FileEncoding, false);
        StreamReader sCon_reader = null;
        if (string.IsNullOrEmpty(sCon) == false)
        {
          sCon_reader = new StreamReader(sCon, this.FileEncoding, false);
        }
        
        // The find file drives the loop, so extra lines in the replace file are ignored, and a
        // replace file that ends early yields null and drops the remaining pairs.
        while (sFind_stream.Peek() > -1)
        {
          var fterm = sFind_stream.ReadLine();
          var rterm = sReplace_stream.ReadLine();
          // A blank find line is skipped but still uses up a replace line. An empty replace line
          // is kept as an empty replacement, since only null is rejected.
          if (string.IsNullOrEmpty(fterm) == false && rterm != null)
          {
            fterm = fterm.Trim('\ufeff', '\u200B');
            rterm = rterm.Trim('\ufeff', '\u200B');
            
            // Only the replacement text goes through fixRegEx in regex mode; the find term is kept
            // as read.
            if (int_case == (int)TextCompare.regex) { rterm = fixRegEx(rterm); }
            string scon_term = "";
            if (sCon_reader != null)
            {
              // The constraint reader advances only when a pair is accepted, so a skipped blank
              // find line does not use up a constraint line.
              scon_term = sCon_reader.ReadLine();
              if (string.IsNullOrEmpty(scon_term) == false)
              {
                scon_term = scon_term.Trim('\ufeff', '\u200B');
                if (int_case_2 == (int)TextCompare.regex) { scon_term = fixRegEx(scon_term); }
              }
              else
              {
                // A blank or missing constraint line, including the end of the constraint file,
                // becomes an empty constraint.
                scon_term = "";
              }
            }
            else
            {
              scon_term = "";
            }
            
            oreturn.Add(new Tuple<string, string, string>(fterm, rterm, scon_term));
          }
        }

        sFind_stream.Close();
        sReplace_stream.Close();
        if (sCon_reader != null)
        {
          sCon_reader.Close();
        }
      }
      else
      {
        // Tab mode. For example, the row "colour\tcolor" yields ("colour", "color", "") and
        // "a\tb\tc" yields ("a", "b", "c"). Columns after the third are ignored.
        StreamReader instream = new StreamReader(sFind, this.FileEncoding, false);
        while (instream.Peek() > -1)
        {
          // this will only work on tab files
          // should be Find{Tab}Replace{Tab}constraint

          var a = instream.ReadLine().Split("\t".ToCharArray());
          // Rows without a tab are skipped. An empty first column is not checked here, so such a
          // row is still added.
          if (a.Length >= 2)
          {
            a[0] = a[0].Trim('\ufeff', '\u200B');
            a[1] = a[1].Trim('\ufeff', '\u200B');

            if (int_case == (int)TextCompare.regex) { a[1] = fixRegEx(a[1]); }
            string scon = "";
            if (a.Length >= 3)
            {
              scon = a[2];
              if (string.IsNullOrEmpty(scon) == false)
              {
                scon = scon.Trim('\ufeff', '\u200B');
                if (int_case_2 == (int)TextCompare.regex) { scon = fixRegEx(scon); }
              }
              else
              {
                scon = "";
              }
              a[2] = scon;
            }
            else
            {
              // Pads the row to three columns so a[2] can be read below for every accepted row.
              a = a.Concat(new string[] { scon }).ToArray();
            }
            
            oreturn.Add(new Tuple<string, string, string>(a[0], a[1], a[2]));
          }
        }
        instream.Close();
      }
      return oreturn.ToArray();
    }
    #endregion

    #region "AddDelete"
    /// <summary>
    /// Both sField and sAdd are rewritten in place with their WrapNormalization result before the
    /// worker runs in file mode.
    /// </summary>
    public string Add_If_Present(ref string sSource, ref string sField, 
      ref string sAdd, bool RegEx, out int lCount)
    {
      lCount = 0;
      AddDeleteField add = new AddDeleteField();
      add.parent_object = this;
      add.FileEncoding = this.FileEncoding;
      sField = ExtensionsClass.WrapNormalization(sField, bEnforceNormalization, FileEncoding, UseNormalization);
      sAdd = ExtensionsClass.WrapNormalization(sAdd, bEnforceNormalization, FileEncoding, UseNormalization);
      return add.Add_If_Present(ref sSource, ref sField, ref sAdd, 
        RegEx, out lCount, true);
    }

    /// <summary>
    /// Only sField is normalized; the trailing false and true go straight to
    /// AddDeleteField.Add_Fields_If_Not_Present.
    /// </summary>
    public string Add_Fields_If_Not_Present(ref string sSource, ref string sField, 
      out int lCount)
    {
      lCount = 0;
      AddDeleteField add = new AddDeleteField();
      add.parent_object = this;
      add.FileEncoding = this.FileEncoding;
      sField = ExtensionsClass.WrapNormalization(sField, bEnforceNormalization, FileEncoding, UseNormalization);
      return add.Add_Fields_If_Not_Present(ref sSource, ref sField, out lCount, false, true);
    }

    #endregion

    #region "Editing & Cleanup classes"
    /// <summary>
    /// values is passed through untouched; lCount comes from NormalizeData.
    /// </summary>
    public string ConvertToDecimalDegrees(string input, string values, out int lCount, bool isFile = true)
    {
      lCount = 0;
      NormalizeData nd = new NormalizeData();
      nd.FileEncoding = this.FileEncoding;
      return nd.ConvertToDecimalDegrees(input, values, out lCount, isFile);
    }
    
    /// <summary>
    /// Compares the two strings with FuzzyEquals at a threshold of 0.75. Any exception from that
    /// call is reported as false, the same as a non-match.
    /// </summary>
    public bool FuzzyMatch(string input, string test_string)
    {
      try
      {
        return input.FuzzyEquals(test_string, 0.75);
        
      }
      catch
      {
        return false;
      }

    }
    
    /// <summary>
    /// Uses a new EditSubfield worker, which also handles the empty field and subfield cleanup
    /// below.
    /// </summary>
    public string RemoveBlankLines(ref string sSource, out int lCount, bool isFile=true)
    {
      lCount = 0;
      EditSubfield EditSubfield = new EditSubfield();
      EditSubfield.parent_Object = this;
      EditSubfield.FileEncoding = this.FileEncoding;
      return EditSubfield.RemoveBlankLines(ref sSource, out lCount, isFile);
    }


    /// <summary>
    /// Always runs in file mode, since there is no isFile parameter on this wrapper.
    /// </summary>
    public string RemoveEmptyField_Subfield(ref string sSource, out int lCount)
    {
      lCount = 0;
      EditSubfield EditSubfield = new EditSubfield();
      EditSubfield.parent_Object = this;
      EditSubfield.FileEncoding = this.FileEncoding;
      return EditSubfield.RemoveEmptyField_Subfield(ref sSource, out lCount);
    }

    /// <summary>
    /// Unlike AddField, this does not pass sField through WrapNormalization before the worker sees
    /// it.
    /// </summary>
    public string LDR_AddField(ref string sSource, ref string sField, 
      out int lCount)
    {
      lCount = 0;
      AddDeleteField add = new AddDeleteField();
      add.parent_object = this;
      add.FileEncoding = this.FileEncoding;
      return add.LDR_AddField(ref sSource, ref sField, 
        out lCount, true);
    }
    
    /// <summary>
    /// The trailing false is passed to SortClass.SortCustomFields unchanged; fields is a ref array,
    /// so the worker may change the caller's array.
    /// </summary>
    public string SortCustomFields(ref string sSource, ref string[] fields)
    {
      SortClass sc = new SortClass();
      sc.FileEncoding = this.FileEncoding;
      return sc.SortCustomFields(ref sSource, ref fields, false);
    }
    

    /// <summary>
    /// The 880 flags and the file-mode flag are passed straight to SortClass.SortFields.
    /// </summary>
    public string SortFields(ref string sSource, bool b880 = false, 
      bool b880interfile = false, bool bfile = true) 
    {
      SortClass sc = new SortClass();
      sc.FileEncoding = this.FileEncoding;
      return sc.SortFields(ref sSource, b880, b880interfile, bfile);
    }
    
    public string NormalizeLC(ref string sSource) {
      NormalizeData nd = new NormalizeData();
      nd.FileEncoding = this.FileEncoding;
      return nd.NormalizeLC(ref sSource);
    }

    public string NormalizeMicrolif(ref string sSource) {
      NormalizeData nd = new NormalizeData();
      nd.FileEncoding = this.FileEncoding;
      return nd.NormalizeMicrolif(ref sSource);
    }
    /// <summary>
    /// hOptions may be null, and isFile chooses between a path and raw text as with the other
    /// workers.
    /// </summary>
    public string GenerateCutter(ref string sSource, string call_field, bool bTitleOverride, 
      CutterTypes ctype = CutterTypes.lc, Hashtable hOptions = null, bool isFile = true) {
      NormalizeData nd = new NormalizeData();
      nd.FileEncoding = this.FileEncoding;
      return nd.GenerateCutter(ref sSource, call_field, bTitleOverride, ctype, hOptions, isFile);
    }

    /// <summary>
    /// Same as calling the full overload with no title override, lc cutters, no options and file
    /// mode.
    /// </summary>
    public string GenerateCutter(ref string sSource, string call_field)
    {
      return GenerateCutter(ref sSource, call_field, false);
    }

    /// <summary>
    /// Works on a single input string, so no encoding is given to the NormalizeData worker.
    /// </summary>
    public string cutter(string userinput)
    {
      NormalizeData nd = new NormalizeData();
      return nd.cutter(userinput);
    }
    
    /// <summary>
    /// Same as the one-argument form, with max passed on to NormalizeData.cutter.
    /// </summary>
    public string cutter(string userinput, int max)
    {
      NormalizeData nd = new NormalizeData();
      return nd.cutter(userinput, max);
    }
    /// <summary>
    /// Sorting by call number reuses the title sort on call_tag, without non-filing handling and in
    /// forward order.
    /// </summary>
    public string SortByCall(ref string sSource, string call_tag) {
      return SortByTitle(ref sSource, call_tag);
    }
    
    public string SortByTitle(ref string sSource, string title_tag) {
      return SortByTitle(ref sSource, title_tag, false);
    }
    
    /// <summary>
    /// Every tag-based sort ends here in SortClass.SortByTag; reversesort defaults to forward
    /// order.
    /// </summary>
    public string SortByTitle(ref string sSource, string title_tag, 
      bool bool_nonfiling, bool reversesort = false) {
      SortClass sc = new SortClass();
      sc.FileEncoding = this.FileEncoding;
      return sc.SortByTag(ref sSource, title_tag, bool_nonfiling, reversesort);
    }
    
    /// <summary>
    /// reversesort is forwarded as given; this wrapper adds no logic of its own.
    /// </summary>
    public string ReverseOrder(ref string sSource, bool reversesort) {
      SortClass sc = new SortClass();
      sc.FileEncoding = this.FileEncoding;
      return sc.ReverseOrder(ref sSource, reversesort);
    }
    
    public string SortByControlNumber(ref string sSource, string title_tag) 
    {
      SortClass sc = new SortClass();
      sc.FileEncoding = this.FileEncoding;
      return sc.SortByControlNumber(ref sSource, title_tag);
    }
    
    /// <summary>
    /// This sort and Sort0xxFields also give the worker a reference to this object, which the other
    /// sort wrappers do not.
    /// </summary>
    public string SortByAuthor(ref string sSource, string author_tag, string title_tag) 
    {
      SortClass sc = new SortClass();
      sc.parent_Object = this;
      sc.FileEncoding = this.FileEncoding;
      return sc.SortByAuthor(ref sSource, author_tag, title_tag);
    }

    public string Sort0xxFields(ref string sSource, bool bfile = true)
    {
      SortClass sc = new SortClass();
      sc.parent_Object = this;
      sc.FileEncoding = this.FileEncoding;
      return sc.Sort0xxFields(ref sSource, bfile);
    }

    /// <summary>
    /// The batch add and batch delete wrappers pass their strings on without normalization.
    /// </summary>
    public string AddFieldBatch(ref string sSource, ref string sField, 
      ref string sBatchField, int lCompare, out int lCount)
    {
      lCount = 0;
      AddDeleteField add = new AddDeleteField();
      add.parent_object = this;
      add.FileEncoding = this.FileEncoding;
      return add.AddFieldBatch(ref sSource, ref sField, 
        ref sBatchField, lCompare, out lCount);
    }
    
    public string DeleteFieldBatch(ref string sSource, ref string sField, 
        ref string sBatchField, int lCompare, out int lCount)
    {
      lCount = 0;
      AddDeleteField ac = new AddDeleteField();
      ac.parent_object = this;
      ac.FileEncoding = this.FileEncoding;
        return ac.DeleteFieldBatch(ref sSource, ref sField, 
          ref sBatchField, lCompare, out lCount);
    }
    
    /// <summary>
    /// Normalizes sField and sFind and then calls down through the overloads to the last one, which
    /// normalizes them again. On this path both values go through WrapNormalization twice.
    /// </summary>
    public string DeleteField(ref string sSource, ref string sField, 
      ref string sFind, int lCompare, out int lCount)
    {

      // ok, test to see if source is utf-8
      sField = ExtensionsClass.WrapNormalization(sField, bEnforceNormalization, FileEncoding, UseNormalization);
      sFind = ExtensionsClass.WrapNormalization(sFind, bEnforceNormalization, FileEncoding, UseNormalization);
      return DeleteField(ref sSource, ref sField, ref sFind, lCompare, false, out lCount);
    }

    /// <summary>
    /// Adds bRemove false and file mode, then calls the next overload.
    /// </summary>
    public string DeleteField(ref string sSource, ref string sField,
    ref string sFind, int lCompare, bool bDeDup, out int lCount)
    {
      return DeleteField(ref sSource, ref sField, ref sFind, lCompare, bDeDup, false, out lCount, true);
    }

    /// <summary>
    /// Adds byPosition false; every DeleteField overload ends in the full overload below.
    /// </summary>
    public string DeleteField(ref string sSource, ref string sField, 
      ref string sFind, int lCompare, bool bDeDup, bool bRemove, out int lCount, bool isFile=true)
    {
      return DeleteField(ref sSource, ref sField,
                          ref sFind, lCompare, bDeDup, bRemove, false, out lCount, isFile);
    }
    
    public string DeleteField(ref string sSource, ref string sField, 
      ref string sFind, int lCompare, bool bDeDup, bool bRemove, bool byPosition,
      out int lCount, bool isFile=true)
    {
      AddDeleteField ac = new AddDeleteField();
      ac.parent_object = this;
      ac.FileEncoding = this.FileEncoding;
      lCount = 0;
      sField = ExtensionsClass.WrapNormalization(sField, bEnforceNormalization, FileEncoding, UseNormalization);
      sFind = ExtensionsClass.WrapNormalization(sFind, bEnforceNormalization, FileEncoding, UseNormalization);
      return ac.DeleteField(ref sSource, ref sField,
        ref sFind, lCompare, bDeDup, bRemove, byPosition, out lCount, isFile);
    }

    /// <summary>
    /// Uses an empty add-options string and file mode.
    /// </summary>
    public string AddField(ref string sSource, ref string sField, 
      int lOptions, out int lCount)
    {
      lCount = 0;
      return AddField(ref sSource, ref sField, lOptions, "", out lCount, true);
    }

    /// <summary>
    /// lOptions carries codes such as the INSERT and ADD constants declared above; it is passed on
    /// unchanged.
    /// </summary>
    public string AddField(ref string sSource, ref string sField, 
      int lOptions, string sAddOptions, out int lCount, bool isFile=true)
    {
      lCount = 0;
      AddDeleteField ac = new AddDeleteField();
      ac.parent_object = this;
      ac.FileEncoding = this.FileEncoding;
      sField = ExtensionsClass.WrapNormalization(sField, bEnforceNormalization, FileEncoding, UseNormalization);
      return ac.AddField(ref sSource, ref sField, lOptions,
          sAddOptions, out lCount, isFile);
    }

    /// <summary>
    /// Unlike the single-string wrappers, the array wrappers normalize only when FileEncoding is
    /// the UTF-8 code page. Elements are rewritten in place, so the caller's array holds normalized
    /// text afterwards.
    /// </summary>
    public string Change_Indicators(ref string sSource, ref string[] sargs, out int lCount, bool isFile=true)
    {
      lCount = 0;
      EditField update = new EditField();
      update.parent_Object = this;
      update.FileEncoding = this.FileEncoding;
      
      // need to check each entry - test to see if arg is utf-8
      if (this.FileEncoding != null && this.FileEncoding.CodePage == System.Text.Encoding.UTF8.CodePage)
      {
        for (int i = 0; i < sargs.Length; i++)
        {
          sargs[i] = ExtensionsClass.WrapNormalization(sargs[i], bEnforceNormalization, this.FileEncoding, this.UseNormalization);
        }
      }
      return update.Change_Indicators(ref sSource, ref sargs, out lCount, isFile);
    }
    
    /// <summary>
    /// Copies with an empty find string in file mode.
    /// </summary>
    public string Copy_Fields(ref string sSource, ref string[] sargs, out int lCount)
    {
      lCount = 0;
      string sFind = "";
      return Copy_Fields(ref sSource, ref sargs, ref sFind, out lCount, true);
    }

    /// <summary>
    /// When the encoding is UTF-8, the find string and every argument element are normalized before
    /// EditField.Copy_Fields runs.
    /// </summary>
    public string Copy_Fields(ref string sSource, ref string[] sargs, 
      ref string sFind, out int lCount, bool isFile=true)
    {
      lCount = 0;
      EditField update = new EditField();
      update.parent_Object = this;
      update.FileEncoding = this.FileEncoding;
      //multiple entries
      if (this.FileEncoding != null && this.FileEncoding.CodePage == System.Text.Encoding.UTF8.CodePage)
      {
        sFind = ExtensionsClass.WrapNormalization(sFind, bEnforceNormalization, this.FileEncoding, this.UseNormalization);
        for (int i = 0; i < sargs.Length; i++)
        {
          sargs[i] = ExtensionsClass.WrapNormalization(sargs[i], bEnforceNormalization, this.FileEncoding, this.UseNormalization);
        }
      }
      return update.Copy_Fields(ref sSource, ref sargs, ref sFind, 
        out lCount, isFile);
    }
    
    /// <summary>
    /// recordNumbers is passed unchanged to clsRecordActions.DeleteRecord, which parses it.
    /// </summary>
    public string DeleteRecords(ref string sSource, 
      ref string recordNumbers, out int lCount, bool isFile=true)
    {
      lCount = 0;
      clsRecordActions act = new clsRecordActions();
      act.parent_Object = this;
      act.FileEncoding = this.FileEncoding;
      return act.DeleteRecord(ref sSource, ref recordNumbers, out lCount, isFile);
    }
      
    /// <summary>
    /// Normalizes the arguments as Change_Indicators does; lOptions stays parallel to sargs and is
    /// not touched here.
    /// </summary>
    public string Advanced_Edit(ref string sSource, ref string[] sargs, 
      ref int[] lOptions, out int lCount, bool isFile=true)
    {
      lCount = 0;
      EditSubfield update = new EditSubfield();
      update.parent_Object = this;
      update.FileEncoding = this.FileEncoding;
      // multiple fields...test for UTF8 source!
      if (this.FileEncoding != null && this.FileEncoding.CodePage == System.Text.Encoding.UTF8.CodePage)
      {
        for (int i = 0; i < sargs.Length; i++)
        {
          sargs[i] = ExtensionsClass.WrapNormalization(sargs[i], bEnforceNormalization, this.FileEncoding, this.UseNormalization);
        }
      }
      return update.Advanced_Edit(ref sSource, ref sargs, ref lOptions, 
        out lCount, isFile);
    }
    
    /// <summary>
    /// Same preparation as Advanced_Edit, but it calls EditSubfield.Edit_Subfield.
    /// </summary>
    public string Edit_Subfield(ref string sSource, ref string[] sargs, 
      ref int[] lOptions, out int lCount, bool isFile=true)
    {
      // normalize keying
      lCount = 0;
      EditSubfield update = new EditSubfield();
      update.parent_Object = this;
      update.FileEncoding = this.FileEncoding;
      if (this.FileEncoding != null && this.FileEncoding.CodePage == System.Text.Encoding.UTF8.CodePage)
      {
        for (int i = 0; i < sargs.Length; i++)
        {
          sargs[i] = ExtensionsClass.WrapNormalization(sargs[i], bEnforceNormalization, this.FileEncoding, this.UseNormalization);
        }
      }
      return update.Edit_Subfield(ref sSource, ref sargs, ref lOptions, 
        out lCount, isFile);
    }

    /// <summary>
    /// Always runs in file mode; the worker receives true for isFile.
    /// </summary>
    public string Edit_Subfield_Ex(ref string sSource, ref string[] sargs,
      ref int[] lOptions, out int lCount) {
      lCount = 0;
      EditSubfield update = new EditSubfield();
      update.parent_Object = this;
      update.FileEncoding = this.FileEncoding;

      // normalize keying
      if (this.FileEncoding != null && this.FileEncoding.CodePage == System.Text.Encoding.UTF8.CodePage)
      {
        for (int i = 0; i < sargs.Length; i++)
        {
          sargs[i] = ExtensionsClass.WrapNormalization(sargs[i], bEnforceNormalization, this.FileEncoding, this.UseNormalization);
        }
      }
      return update.Edit_Subfield_Ex(ref sSource, ref sargs, ref lOptions, out lCount, true);
    }

    /// <summary>
    /// Control-field edits normalize the arguments the same way before EditSubfield runs.
    /// </summary>
    public string Edit_ControlField(ref string sSource, ref string[] sargs, out int lCount, bool isFile=true) {
      lCount = 0;
      EditSubfield update = new EditSubfield();
      update.parent_Object = this;
      update.FileEncoding = this.FileEncoding;
      
      if (this.FileEncoding != null && this.FileEncoding.CodePage == System.Text.Encoding.UTF8.CodePage)
      {
        for (int i = 0; i < sargs.Length; i++)
        {
          sargs[i] = ExtensionsClass.WrapNormalization(sargs[i], bEnforceNormalization, this.FileEncoding, this.UseNormalization);
        }
      }
      return update.Edit_ControlField(ref sSource, ref sargs, out lCount, isFile);
    }
    
    /// <summary>
    /// sargs and lOptions are both passed by ref, so any change the worker makes reaches the
    /// caller.
    /// </summary>
    public string Remove_Subfield_Text(ref string sSource, ref string[] sargs, 
      ref int[] lOptions, out int lCount, bool isFile=true)
    {
      lCount = 0;
      EditSubfield update = new EditSubfield();
      update.parent_Object = this;
      update.FileEncoding = this.FileEncoding;
      
      if (this.FileEncoding != null && this.FileEncoding.CodePage == System.Text.Encoding.UTF8.CodePage)
      {
        for (int i = 0; i < sargs.Length; i++)
        {
          sargs[i] = ExtensionsClass.WrapNormalization(sargs[i], bEnforceNormalization, this.FileEncoding, this.UseNormalization);
        }
      }
      return update.Remove_Subfield_Text(ref sSource, ref sargs, ref lOptions,
        out lCount, isFile);
    }
    
    /// <summary>
    /// Follows the same sequence as Remove_Subfield_Text: zero the count, normalize on UTF-8, then
    /// delegate.
    /// </summary>
    public string Remove_Subfield(ref string sSource, ref string[] sargs, 
      ref int[] lOptions, out int lCount, bool isFile=true)
    {
      lCount = 0;

      EditSubfield update = new EditSubfield();
      update.parent_Object = this;
      update.FileEncoding = this.FileEncoding;
      
      if (this.FileEncoding != null && this.FileEncoding.CodePage == System.Text.Encoding.UTF8.CodePage)
      {
        for (int i = 0; i < sargs.Length; i++)
        {
          sargs[i] = ExtensionsClass.WrapNormalization(sargs[i], bEnforceNormalization, this.FileEncoding, this.UseNormalization);
        }
      }
      return update.Remove_Subfield(ref sSource, ref sargs, ref lOptions, 
        out lCount, isFile);
    }

    /// <summary>
    /// The source and destination argument arrays are passed on without normalization.
    /// </summary>
    public string Swap_Fields(ref string sSource, ref string[] SourceArgs, ref string[] DestArgs,
      ref int[] lOptions, out int lCount, bool isFile=true)
    {
      lCount = 0;
      SwapField update = new SwapField();
      update.parent_Object = this;
      update.FileEncoding = this.FileEncoding;
      return update.Swap_Fields(ref sSource, ref SourceArgs, ref DestArgs,
                                ref lOptions, out lCount, isFile);
    }
    #endregion
    
    #region "RDA"
    /// <summary>
    /// Works on strings only: original, pattern and replacement go to FindReplace.ReplaceEx, and
    /// this wrapper does no file I/O.
    /// </summary>
    public string ReplaceEx(string original, string pattern, string replacement) {
      FindReplace fr = new FindReplace();
      fr.parent_Object = this;
      fr.FileEncoding = this.FileEncoding;
      return fr.ReplaceEx(original, pattern, replacement);
    }

    /// <summary>
    /// One flag per conversion step that the rda converter reads from Options. The m_337 flag
    /// covers both 337 and 338, and a default-constructed value has every flag false.
    /// </summary>
    public struct RDAFields
    {
      private bool m_336;    //336
      private bool m_337;    //337 and 338
      private bool m_344;    // 344
      private bool m_345;    // 345
      private bool m_346;    // 346
      private bool m_347;    // 347
      private bool m_380;    // 380
      private bool m_381;    // 381
      private bool m_502;    // 502
      private bool m_260;    // 260
      private bool m_gmd;
      private bool m_abbrev;
      private bool m_dgmd;
      private bool m_qualified_info;
      private bool m_040;
      private string m_040b;
      private bool m_100_e;
      private bool m_264_signs;

      public bool fQualified_Info { 
        get { return m_qualified_info; }
        set { m_qualified_info = value; }
              
      }

      public bool f040 { 
        get { return m_040; }
        set { m_040 = value; }
      }
      /// <summary>
      /// The getter returns "eng" whenever the stored value is null or empty. The setter stores an
      /// empty string for the exact text "language of cataloging", which therefore reads back as
      /// "eng".
      /// </summary>
      public string f040b { 
        get { if (!string.IsNullOrEmpty(m_040b)) { return m_040b; } else { return "eng"; } } 
        set { 
                if (value == "language of cataloging") {
              m_040b = "";
            } else { 
              m_040b = value; 
            } 
            }
      
      }
      public bool f100_e { 
        get { return m_100_e; }
        set { m_100_e = value; }
      }

      public bool f264_sign {
        get { return m_264_signs; }
        set { m_264_signs = value; }
      }
      
      public bool f336 {
        get { return m_336; }
        set { m_336 = value; }
      }
      public bool f337_338 {
        get { return m_337; }
        set { m_337 = value; }
      }
      
      public bool f344 {
        get { return m_344; }
        set { m_344 = value; }
      }
      
      public bool f345 {
        get { return m_345; }
        set { m_345 = value; }
      }
      
      public bool f346 {
        get { return m_346; }
        set { m_346 = value; }
      }
      
      public bool f347 {
        get { return m_347; }
        set { m_347 = value; }
      }
      
      public bool f380 {
        get { return m_380; }
        set { m_380 = value; }
      }
      public bool f260 {
        get { return m_260; }
        set { m_260 = value; }
      } 
      
      public bool f381{
        get { return m_381; }
        set { m_381 = value; }
      }
      
      public bool f502{
        get { return m_502; }
        set { m_502 = value; }     
      }
      
      public bool fAbbrev {
        get { return m_abbrev; }
        set { m_abbrev = value; }
      }
      
      public bool fGMD {
        get { return m_gmd; }
        set { m_gmd = value; }
      }

      public bool dGMD {
        get { return m_dgmd; }
        set {    m_dgmd = value; }
      }

      
      /// <summary>
      /// The parameter order differs from the field order: p260 comes between p380 and p381,
      /// pabbrev comes before pgmd, and p264_sign comes before p040b, so callers must match the
      /// parameter list and not the field list.
      /// </summary>
      public RDAFields(
        bool p336,
        bool p337, 
        bool p344, 
        bool p345, 
        bool p346,
        bool p347, 
        bool p380, 
        bool p260,
        bool p381, 
        bool p502, 
        bool pabbrev, 
        bool pgmd, 
        bool pdgmd,
        bool pQualified_Info,
        bool p040,
        bool p264_sign,
        string p040b,
        bool p100_e
        ) {
        
        m_336 = p336; 
        m_337 = p337; 
        m_344 = p344; 
        m_345 = p345; 
        m_346 = p346;
        m_347 = p347;
        m_380 = p380; 
        m_381 = p381; 
        m_260 = p260;
        m_502 = p502; 
        m_gmd = pgmd;
        m_abbrev = pabbrev; 
        m_dgmd = pdgmd;
        m_qualified_info = pQualified_Info;
        m_040 = p040;
        m_264_signs = p264_sign;
        m_040b = p040b;
        m_100_e = p100_e;
      }
    }

    /// <summary>
    /// An empty destination makes the full overload write to a new temporary file.
    /// </summary>
    public string AACR2TwoRDA(string sSource, RDAFields Options, 
      string sRDA_Abbrev, out int lCount) 
    {
      return AACR2TwoRDA(sSource, "", Options, sRDA_Abbrev, out lCount);
    }
    
    /// <summary>
    /// Passes an empty field list and file mode.
    /// </summary>
    public string AACR2TwoRDA(string sSource, string sDest, RDAFields Options,
      string sRDA_Abbrev, out int lCount) {
      return AACR2TwoRDA(sSource, sDest,  Options,
      sRDA_Abbrev, "", out lCount, true);
    }
    
    /// <summary>
    /// In file mode the result is the output path: sDest, or a generated temporary file when sDest
    /// is empty. When isFile is false, sSource is the record text and the converted text is
    /// returned. lCount is the number of records processed.
    /// </summary>
    public string AACR2TwoRDA(string sSource, string sDest,  RDAFields Options,
      string sRDA_Abbrev, string sRDA_Fields, out int lCount, bool isFile=true) {

      System.Text.StringBuilder source = null;
      if (isFile == true) {
        //ok - set source
        if (sDest == "") {
          source = new System.Text.StringBuilder(helpers.GenerateTempFile());
        } else {
          source = new System.Text.StringBuilder(sDest);
        }
      } else {
        source = new System.Text.StringBuilder();      
      }
      
      string srecord = "";
      string tline = "";
      lCount = 0;
      
      TextReader tr = null;
      TextWriter tw = null;
      if (isFile == true) {
        tr = new StreamReader(sSource, FileEncoding, false);
        tw = new StreamWriter(source.ToString(), false, FileEncoding);
        // Registers the output path with helpers.PreserveTempFile, so the temporary-file cleanup
        // does not delete it.
        helpers.PreserveTempFile(source.ToString());
      } else {
        // Empties the builder, so that in text mode it collects only converted output.
        source.Clear();
        tr = new StringReader(sSource);
        tw = new StringWriter(source);
      }
      // One converter serves every record in the call, so its regex error state covers the whole
      // file and is checked once after the loop.
      rda rda_ = new rda(sRDA_Abbrev, sRDA_Fields);
      rda_.parent_Object = this;
      long lrecords = 0;

      // A record is the run of non-blank lines up to a blank line. For example, "A", "B", "", "C"
      // gives record 1 of "A" and "B", and record 2 of "C" is written after the loop.
      while (tr.Peek() > -1) {
        tline = tr.ReadLine();
        if (tline.Trim().Length != 0) {
          srecord += tline + Environment.NewLine;
        } else if (tline.Trim().Length == 0 || tr.Peek() == -1) {
          if (srecord.Trim().Length > 0) {
            //process!
            lrecords++;
            srecord = srecord + System.Environment.NewLine;
            // The running record number starts at 1 and is passed in so the converter can tell
            // which record it is working on.
            srecord = rda_.AACR2TwoRDA(srecord, Options, lrecords);
            
            tw.WriteLine(srecord);
            // Raised once per record with this object as sender.
            if (UpdateStatus != null) {
              UpdateStatus(this, new EventArgs());
            }
            srecord = "";
          }
        }
      }

      // Handles a last record that has no blank line after it; without this it would be dropped.
      if (srecord.Trim().Length > 0 && srecord.Trim().Length > 0) {
        lrecords++;
        srecord = srecord + System.Environment.NewLine;

        srecord = rda_.AACR2TwoRDA(srecord, Options, lrecords);
         
        tw.WriteLine(srecord);
        if (UpdateStatus != null) {
          UpdateStatus(this, new EventArgs());
        }
        srecord = "";
      }
        
      tr.Close();
      tw.Close();
      if (rda_.IsRegExError == true) {
        RDAFillProcessError = true;
        // Appends the error text only if it is not already there, so repeated calls with the same
        // failing pattern do not grow the message.
        if (RDAFillProcessMessage.IndexOf(rda_.RegExError) < 0) {
          RDAFillProcessMessage += rda_.RegExError;
        }
      }
      // Narrowed from long to int for the out count.
      lCount = (int)lrecords;
      return source.ToString();
    }

    public string RDAFillProcessErrorMessage => RDAFillProcessMessage;
    public bool RDAFillProcessErr => RDAFillProcessError;

    #endregion
    
    #region "Deduping"
    /// <summary>
    /// Only the parent reference is set on the worker. fuzzymatch and iConfidence are passed on
    /// unchanged, with 0 confidence as the default.
    /// </summary>
    public string DedupRecords(string sSource, string sDedupFile, string sControlField, string sDedupField, 
    DedupOptions opts, out int count, bool fuzzymatch = false, int iConfidence=0)
    {      
      DedupMerge dedup = new DedupMerge();
      dedup.parent_Object = this;
      return dedup.DeDupRecords(sSource, sDedupFile, sControlField, sDedupField, 
                      opts, out count, fuzzymatch, iConfidence);
    }


    /// <summary>
    /// Flags for the merge comparison. Because MergeOptions returns a copy, change a flag by
    /// reading the struct into a local, setting the field and assigning it back.
    /// </summary>
    public struct Merge_Options
    {
      public bool b_ldr6;
      public bool b_ldr7;
      public bool f008_lang;
      public bool f008_form;
      public bool f008_dates;
      public bool f001;
      public bool f010_a;
      public bool f019_a;
      public bool f020_a;
      public bool f022_a;
      public bool f035_a;
      public bool f035_z;
      public bool f086_a;
      public bool f856_u;
      public bool f1xx;
      public bool f245_a;
      public bool f245_b;
      public bool f245_c;
      public bool f245_h;
      public bool f245_n;
      public bool f245_p;
      public bool f250_a;
      public bool f260_b;
      public bool f300_a;
      public bool f776_w;
    }

    public Merge_Options MergeOptions {
      get { return pprivate_merge_options; }
      set { pprivate_merge_options = value; }
    }


    public struct Merge_Status
    {
      public string source;
      public string mod;
      public bool status;
    }

    public struct Merge_Properties {
      public int pIndex;
      public string LDR_6;
      public string LDR_7;
      public string lang_008;
      public string form_008;
      public string dates_008;
      public string pub_008;
      public string field_001;
      public string field_010_a;
      public string field_019_a;
      public string field_020_a;
      public string field_022_a;
      public string field_035_a;
      public string field_086_a;
      public string field_856_u;
      public string field_author;
      public string field_245_a;
      public string field_245_b;
      public string field_245_c;
      public string field_245_h;
      public string field_245_n;
      public string field_245_p;
      public string field_250_a;
      public string field_260_b;
      public string field_300;
      public string field_776_w;
      public string merge_data;
    }


    /// <summary>
    /// Merge records together.
    /// </summary>
    /// <param name="sSource">Source File</param>
    /// <param name="sSave">Saved File for Master Records</param>
    /// <param name="sDest">Destination File</param>
    /// <param name="identifier">Tag to employ to identify children records</param>
    /// <param name="position">Position within the tag for that identifier, if needed.</param>
    public int Merge_MARC21_Records(string sSource, string sSave, string sDest, 
      string identifier, int position , string stype, bool boverlay, string User_Defined_Field=null, 
      double merge_confidence_score = 0.7d, bool boverlayexisting = false) {

      // merge_confidence_score defaults to 0.7 and is set on the worker before the merge runs.
      DedupMerge merge = new DedupMerge();
      merge.merge_confidence_value = merge_confidence_score; 
      merge.parent_Object = this;
      // The options struct is copied here, so changing MergeOptions later does not affect a merge
      // that is already running.
      merge.private_merge_options = MergeOptions;
      return merge.Merge_MARC21_Records(sSource, sSave, sDest, 
        identifier, position, stype, boverlay, User_Defined_Field, boverlayexisting);
    }
    #endregion
    #region "ISBN_ISSN_Tools"

/// <summary>
/// Builds a new ISBN validator on each call, so no state carries over between checks.
/// </summary>
public bool TryValidateISBN(string isbn)
    {
      return (new ISBN()).TryValidate(isbn);
    }

    /// <summary>
    /// The same per-call pattern, using ISSN.ValidateISSN.
    /// </summary>
    public bool TryValidateISSN(string issn)
    {
      ISSN tissn = new ISSN();
      return tissn.ValidateISSN(issn);
    }
  #endregion

  #region "BibFrame"

  /// <summary>
  /// Returns whatever BibFrameTools reports as its built-in rules file.
  /// </summary>
  public string ReturnInternalRulesFile()
  {
    return  (new BibFrameTools()).ReturnInternalRulesFile();
  }

    /// <summary>
    /// Fills the caller's table through the ref parameter, passing an empty string as the third
    /// argument.
    /// </summary>
    public void LoadRules(string rules_xml, ref Hashtable rules_table)
    {
      BibFrameTools bt = new BibFrameTools();
      bt.LoadRules(rules_xml, ref rules_table, "");
  }

  /// <summary>
  /// Passes false as the last argument; FastLoadCollectionsRules differs only by passing true.
  /// </summary>
  public void LoadCollectionsRules(string rules_xml, ref Hashtable collections_table)
  {
      BibFrameTools bt = new BibFrameTools();
      bt.LoadCollections(rules_xml, ref collections_table, "", false);
  }

    public void FastLoadCollectionsRules(string rules_xml, ref Hashtable collections_table)
    {
      BibFrameTools bt = new BibFrameTools();
      bt.LoadCollections(rules_xml, ref collections_table, "", true);
    }

    /// <summary>
    /// p is passed straight to BibFrameTools.GetVocabService, and the worker gets this object as
    /// its parent.
    /// </summary>
    public melinked_data.resolve_element.LinkResolverService GetVocabService (string p) {
      BibFrameTools bt = new BibFrameTools();
      bt.parent_Object = this;
      return bt.GetVocabService(p);
    }
    
  /// <summary>
  /// The worker is given this object's version string and a parent reference before building links.
  /// </summary>
  public string BuildLinks(string sSource, string sDest, Hashtable hOptions, bool isFile = true)
  {
    BibFrameTools bt = new BibFrameTools();
    bt.MARCEDIT_VERSION = this.MARCEDIT_VERSION;
    bt.parent_Object = this;
    return bt.BuildLinks(sSource, sDest, hOptions, isFile);
  }
  #endregion


  #region "Normalize Data"

  /// <summary>
  /// On any exception this returns an empty string with bChanged false, so an empty result means
  /// the call failed, not that nothing was found.
  /// </summary>
  public string FixLeftRightParen(string sSource, out bool bChanged, bool isFile = true) {
    bChanged = false;
    try { 
      NormalizeData nd = new NormalizeData();
      nd.FileEncoding = this.FileEncoding;
      nd.parent_Object = this;
    
      return nd.FixLeftRightParen(sSource, out bChanged, isFile);
    } catch { 
      bChanged = false;
      return ""; 
    }
  }

    /// <summary>
    /// Failures are swallowed and reported as an empty string with bChanged false.
    /// </summary>
    public string CleanISBDCharaters(string sSource, Hashtable key_value, out bool bChanged, out int iChanges, bool isFile = true)
    {
      bChanged = false;
      iChanges = 0;
      try {
        NormalizeData nd = new NormalizeData();
        nd.FileEncoding = this.FileEncoding;
        nd.parent_Object = this;

        return nd.CleanISBDPunctuation(sSource, key_value, out bChanged, out iChanges, isFile);
      }
      catch
      {
        bChanged = false;
        return "";
      }
    }

    /// <summary>
    /// Handles failures the same way as CleanISBDCharaters, but calls CleanSmartCharaters on the
    /// worker.
    /// </summary>
    public string CleanSmartCharaters(string sSource, Hashtable key_value, out bool bChanged, out int iChanges, bool isFile = true)
    {
      bChanged = false;
      iChanges = 0;
      try {
        NormalizeData nd = new NormalizeData();
        nd.FileEncoding = this.FileEncoding;
        nd.parent_Object = this;

        return nd.CleanSmartCharaters(sSource, key_value, out bChanged, out iChanges, isFile);
      }
      catch
      {
        bChanged = false;
        return "";
      }
    }

  #endregion

  #region "User"
  /// <summary>
  /// On any exception lCount is -1 and the result is an empty string, which tells callers a failure
  /// apart from a run that matched nothing.
  /// </summary>
  public string BuildNewField(string sSource, Hashtable hOptions, out int lCount, bool isFile=true) {
      try
      {
          BuildNewField blf = new BuildNewField();
          blf.parent_Object = this;
          blf.FileEncoding = this.FileEncoding;
          return blf.bNewField(sSource, hOptions, out lCount, isFile);
      } catch {
        lCount = -1;
        return "";
      }
  }
  #endregion 
  
  #region "Internal_Events"
  //for catching processing position..
  public void EventPump(string cmessage="") {
    EventArgs en = new EventArgs();
      internal_update_message = cmessage;
      SendEvent(new EventArgs());
    }
    /// <summary>
    /// Handlers receive the message through the sender's internal_update_message, not through the
    /// EventArgs, which is always an empty instance.
    /// </summary>
    protected virtual void SendEvent(EventArgs e)
    {
      // The sender is a new meedit60 carrying only the message. Its constructor repoints
      // helpers._parent_object at that new object.
      if (UpdateStatus != null) {
        UpdateStatus(new meedit60(internal_update_message), e);
      }
    }
    #endregion
  }
}
