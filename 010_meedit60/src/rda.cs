/*
 * Converts one record in mnemonic format from AACR2 to RDA practice. The constructor loads the
 * abbreviations file once into three parallel lists (pattern, expansion, tags) and records load
 * problems in IsRegExError and RegExError. AACR2TwoRDA splits a record into lines and reads LDR/06
 * and 007 once. It adds the 3xx fields the record lacks, rewrites each 260 into 264 fields, edits
 * existing fields in a single pass, updates 040 and LDR/18, and then rejoins the lines. Every
 * addition and change goes through Add or Set, so each is logged under the record number set at
 * the start of the call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace meedit60
{
  /// <summary>
  /// Turns one AACR2 record of a mnemonic file into RDA; each option of meedit60.RDAFields selects
  /// one change. The abbreviations file (sRDA_Abbrev) holds one abbreviation a line:
  /// find TAB expansion [TAB tags], where a find written /.../ is a regular expression whose groups
  /// the expansion may name ($1). sRDA_Fields lists the tags in which abbreviations are expanded.
  /// </summary>
  internal class rda
  {
    /// <summary>
    /// Set by the owner; when present, AACR2TwoRDA stores the text of any exception it catches in
    /// its LastError.
    /// </summary>
    internal meedit60 parent_Object;
    /// <summary>
    /// Error state for the caller to read: RegExError gathers one line per rejected pattern, and is
    /// replaced by missing_file when a call asks for abbreviations but the file was absent.
    /// </summary>
    internal bool IsRegExError = false;
    internal string RegExError = "";

    /// <summary>
    /// Tags searched for abbreviations when the constructor gets no list of its own.
    /// </summary>
    private const string DEFAULT_FIELDS = "245,250,260,264,300,490,500,504";
    /// <summary>
    /// Tags besides 245 whose bracketed GMD is removed when Options.dGMD is set.
    /// </summary>
    private static readonly string[] OTHER_GMD_FIELDS = { "130", "240", "246", "247", "730", "740", "830" };
    /// <summary>
    /// Parallel lists: entry n of each belongs to the same file line, so they are added to together
    /// and must stay the same length.
    /// </summary>
    private List<Regex> abbreviations = new List<Regex>();
    private List<string> expansions = new List<string>();
    private List<string[]> abbreviation_fields = new List<string[]>();
    /// <summary>
    /// Set at the start of each AACR2TwoRDA call and passed to every log entry.
    /// </summary>
    private string record_number = "";
    /// <summary>
    /// Kept from construction and reported only by a call that asks for abbreviation expansion.
    /// </summary>
    private string missing_file = "";

    // LDR/06 -> 336 content type term and code; g with a 007 of a slide, filmstrip or transparency is k's.
    private static readonly Dictionary<char, string[]> content = new Dictionary<char, string[]> {
      { 'a', new[] { "text", "txt" } }, { 't', new[] { "text", "txt" } },
      { 'c', new[] { "notated music", "ntm" } }, { 'd', new[] { "notated music", "ntm" } },
      { 'e', new[] { "cartographic image", "cri" } }, { 'f', new[] { "cartographic image", "cri" } },
      { 'g', new[] { "two-dimensional moving image", "tdi" } }, { 'i', new[] { "spoken word", "spw" } },
      { 'j', new[] { "performed music", "prm" } }, { 'k', new[] { "still image", "sti" } },
      { 'm', new[] { "computer program", "cop" } }, { 'r', new[] { "three-dimensional form", "tdf" } } };

    internal rda(string sRDA_Abbrev, string sRDA_Fields)
    {
      // Null, empty or whitespace-only input all fall back to the default list.
      if (string.IsNullOrWhiteSpace(sRDA_Fields))
      {
        sRDA_Fields = DEFAULT_FIELDS;
      }
      // Commas, semicolons and spaces all separate tags and empty pieces are dropped, so "245,
      // 250" gives two tags.
      string[] fields = sRDA_Fields.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
      // Without a file name the lists stay empty, so abbreviation expansion changes nothing and
      // reports no error.
      if (string.IsNullOrEmpty(sRDA_Abbrev))
      {
        return;
      }
      if (!File.Exists(sRDA_Abbrev))
      {
        missing_file = "Abbreviations file not found: " + sRDA_Abbrev + Environment.NewLine;
        return;
      }

      int line_number = 0;
      foreach (string sLine in File.ReadAllLines(sRDA_Abbrev))
      {
        // Counted for every line, skipped ones too, so the line numbers in error messages match
        // the file.
        line_number++;
        string[] parts = sLine.Split('\t');
        // A line with no tab or an empty find is ignored.
        if (parts.Length < 2 || parts[0].Length == 0)
        {
          continue;
        }
        string find = parts[0];
        // Only a find longer than two characters that starts and ends with a slash is a pattern;
        // "//" is taken as literal text.
        bool isRegex = find.Length > 2 && find.StartsWith("/") && find.EndsWith("/");
        try
        {
          Regex r;
          string expansion = parts[1];
          if (isRegex)
          {
            r = new Regex(find.Substring(1, find.Length - 2));
          }
          else
          {
            // Literal text matches only as a whole word: the find "p." does not match inside "pp."
            // because the second p follows a word character.
            r = new Regex(@"(?<!\w)" + Regex.Escape(find) + @"(?!\w)");
            // Regex.Replace reads $ in a replacement as a group reference, so it is doubled for
            // literal expansions; pattern lines keep it so their expansion can use $1.
            expansion = parts[1].Replace("$", "$$");
          }
          // Uses the constructor's tag list unless the line names its own tags in a third column,
          // which are then split on commas and trimmed.
          string[] tags = fields;
          if (parts.Length > 2 && parts[2].Trim().Length > 0)
          {
            tags = parts[2].Split(',');
            for (int t = 0; t < tags.Length; t++)
            {
              tags[t] = tags[t].Trim();
            }
          }
          abbreviations.Add(r);
          expansions.Add(expansion);
          abbreviation_fields.Add(tags);
        }
        catch (ArgumentException ex)
        {
          // A pattern that Regex rejects is reported and skipped; the lines after it still load.
          IsRegExError = true;
          RegExError += "Abbreviations file, line " + line_number + ": " + find + ": " + ex.Message + Environment.NewLine;
        }
      }
    }

    /// <summary>
    /// The record with the changes that Options selects; on failure the record as it came.
    /// </summary>
    internal string AACR2TwoRDA(string srecord, meedit60.RDAFields Options, long record_number)
    {
      this.record_number = record_number.ToString();
      try
      {
        // Line endings become \n and blank lines are dropped. In each line the data starts at
        // index 6, the indicators of a data field are at 6 and 7, and its subfields begin at 8.
        List<string> rec = new List<string>(srecord.Replace("\r\n", "\n").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
        // LDR/06 drives 336, the fallbacks in MediaCarrier, 347 for computer files and the relator
        // in 100/110.
        char type = Fixed(rec, "LDR", 6);
        string f007 = "";
        if (helpers.Index(rec, "007") > -1)
        {
          // The padding lets the reads below, up to 007 position 13, work on a short 007; a
          // missing position reads as a space, which matches no table key.
          f007 = helpers.Data(rec[helpers.Index(rec, "007")]) + "              ";
        }
        char kind = f007.Length > 0 ? f007[0] : ' ';
        // Reported here rather than at load because only a call that asks for abbreviations needs
        // the file.
        if (Options.fAbbrev && missing_file.Length > 0)
        {
          IsRegExError = true;
          RegExError = missing_file;
        }

        // Added only when there is no 336 and LDR/06 is in the table; for example, type a gives
        // $atext$btxt$2rdacontent.
        if (Options.f336 && helpers.Index(rec, "336") < 0 && content.ContainsKey(type))
        {
          string[] term = content[type];
          // A g record whose 007 is a projected graphic with one of these carrier codes gets the
          // still-image term instead.
          if (type == 'g' && kind == 'g' && "cdfost".IndexOf(f007[1]) > -1)
          {
            term = content['k'];
          }
          Add(rec, "=336  \\\\$a" + term[0] + "$b" + term[1] + "$2rdacontent");
        }
        if (Options.f337_338)
        {
          MediaCarrier(rec, type, f007);
        }
        if (Options.f344 && helpers.Index(rec, "344") < 0)
        {
          string s = "";
          if (kind == 's')
          {
            // For a sound 007, position 13 gives the recording type and position 4 the channels; d
            // at 13 and s at 4 give $adigital$gstereo.
            s = Term("d=digital;a=analog;b=analog;e=analog", f007[13], "$a") + Term("m=mono;s=stereo;q=surround", f007[4], "$g");
          }
          if (kind == 'v')
          {
            s = Term("m=mono;s=stereo;q=surround", f007[8], "$g");
          }
          if (s.Length > 0)
          {
            Add(rec, "=344  \\\\" + s);
          }
        }
        if (Options.f345 && kind == 'm' && helpers.Index(rec, "345") < 0)
        {
          string s = Term("a=standard sound aperture;c=3D;f=standard silent aperture", f007[4], "$a");
          if (s.Length > 0)
          {
            Add(rec, "=345  \\\\" + s);
          }
        }
        if (Options.f346 && kind == 'v' && helpers.Index(rec, "346") < 0)
        {
          string s = Term("a=Betamax;b=VHS;c=U-matic;g=Laser optical;i=Betacam;j=Betacam SP;k=Super-VHS;p=8 mm;q=Hi-8 mm", f007[4], "$a");
          if (s.Length > 0)
          {
            Add(rec, "=346  \\\\" + s + "$2rdavf");
          }
        }
        if (Options.f347 && helpers.Index(rec, "347") < 0)
        {
          string s = "";
          if (kind == 'c')
          {
            // For a computer 007 the file type comes from LDR/06, not from 007.
            s = Term("a=text file;t=text file;i=audio file;j=audio file;g=video file;e=image file;f=image file;k=image file;m=program file", type, "$a");
          }
          // A sound 007 yields a 347 only when it is digital; d at position 1 together with f at 3
          // adds CD audio.
          if (kind == 's' && f007[13] == 'd')
          {
            s = "$aaudio file";
            if (f007[1] == 'd' && f007[3] == 'f')
            {
              s += "$bCD audio";
            }
          }
          if (kind == 'v')
          {
            // Each value carries its own $b, so v at position 4 gives $avideo file$bDVD video.
            s = Term("v=video file$bDVD video;s=video file$bBlu-ray", f007[4], "$a");
          }
          if (s.Length > 0)
          {
            Add(rec, "=347  \\\\" + s);
          }
        }
        if (Options.f380 && helpers.Index(rec, "380") < 0)
        {
          string s = "";
          // Types a and t map 008/33 to a form term; type g also reads 008/33, but only m maps.
          if ("at".IndexOf(type) > -1)
          {
            s = Term("d=Drama;e=Essays;f=Novels;i=Letters;j=Short stories;p=Poetry;s=Speeches", Fixed(rec, "008", 33), "$a");
          }
          else if (type == 'g')
          {
            s = Term("m=Motion pictures", Fixed(rec, "008", 33), "$a");
          }
          if (s.Length > 0)
          {
            Add(rec, "=380  \\\\" + s);
          }
        }
        if (Options.f381 && helpers.Index(rec, "381") < 0)
        {
          // The 130 and 240 fields as they were before any 381 is added.
          List<string> titles = new List<string>();
          foreach (string line in rec)
          {
            if (helpers.Tag(line) == "130" || helpers.Tag(line) == "240")
            {
              titles.Add(line);
            }
          }
          foreach (string line in titles)
          {
            // Each $s becomes one 381, trimmed and without trailing periods; a title with no $s
            // adds nothing.
            string[] versions = helpers.ExtractSubfield(line, "s");
            if (versions == null)
            {
              continue;
            }
            foreach (string version in versions)
            {
              Add(rec, "=381  \\\\$a" + version.Trim().TrimEnd('.'));
            }
          }
        }
        if (Options.f260)
        {
          for (int i = 0; i < rec.Count; i++)
          {
            if (helpers.Tag(rec[i]) == "260")
            {
              // Publication returns the index of the last line it wrote, so the loop resumes after
              // the inserted 264 fields.
              i = Publication(rec, i);
            }
          }
        }
        // One pass over the fields as they stand after the additions above; each option rereads
        // rec[i], so several edits can build on one another in the same line.
        for (int i = 0; i < rec.Count; i++)
        {
          string tag = helpers.Tag(rec[i]);
          if (Options.f502 && tag == "502" && helpers.ExtractSubfield(rec[i], "b") == null)
          {
            // For example, $aThesis (Ph. D.)--University of X, 1990. becomes $bPh. D.$cUniversity
            // of X$d1990. ; a 502 that already has $b is left alone.
            Match m = Regex.Match(rec[i].Substring(8), @"^\$a(?:Thesis|Dissertation)\s*\((.+?)\)\s*-*\s*(.+?)(?:,\s*(\d{4}))?\.?$");
            if (m.Success)
            {
              string line = rec[i].Substring(0, 8) + "$b" + m.Groups[1].Value + "$c" + m.Groups[2].Value;
              if (m.Groups[3].Success)
              {
                line += "$d" + m.Groups[3].Value;
              }
              Set(rec, i, line + ".");
            }
          }
          if (Options.f264_sign && tag == "264")
          {
            // Only in $c, a c or p right before four digits and not after a letter becomes © or ℗,
            // so $cc1999 becomes $c©1999.
            string line = EditSubfields(rec[i], "c", new Regex(@"(?<![A-Za-z])c(?=\d{4})"), "©");
            line = EditSubfields(line, "c", new Regex(@"(?<![A-Za-z])p(?=\d{4})"), "℗");
            Set(rec, i, line);
          }
          if (Options.fQualified_Info && (tag == "020" || tag == "024"))
          {
            // Each qualifier in parentheses after a $a or $z goes to a $q of its own.
            StringBuilder line = new StringBuilder();
            int last = 0;
            // Each $a or $z with trailing parenthesised qualifiers is rebuilt, so $a123 (pbk.) (v.
            // 1) becomes $a123$qpbk.$qv. 1 and the rest of the field is copied as it is.
            foreach (Match m in Regex.Matches(rec[i], @"\$([az])([^$(]*?)\s*((?:\([^)]*\)\s*)+)(?=\$|$)"))
            {
              line.Append(rec[i], last, m.Index - last);
              line.Append("$" + m.Groups[1].Value + m.Groups[2].Value);
              line.Append(Regex.Replace(m.Groups[3].Value.Trim(), @"\(([^)]*)\)\s*", "$$q$1"));
              last = m.Index + m.Length;
            }
            line.Append(rec[i].Substring(last));
            Set(rec, i, line.ToString());
          }
          if (Options.f100_e && (tag == "100" || tag == "110") && helpers.ExtractSubfield(rec[i], "e") == null && helpers.ExtractSubfield(rec[i], "4") == null)
          {
            string line = rec[i].TrimEnd();
            // A final period is dropped unless it closes an initial or one of these abbreviations,
            // so "Smith, J." keeps its period.
            if (line.EndsWith(".") && !Regex.IsMatch(line, @"(?<=[\s.]|\$.)(?:[A-Z]|Co|Corp|Inc|Ltd|Bros|Jr|Sr)\.$"))
            {
              line = line.Substring(0, line.Length - 1);
            }
            // An open date ending in a hyphen takes no comma; $aSmith, John. becomes $aSmith,
            // John,$eauthor.
            if (!line.EndsWith("-"))
            {
              line += ",";
            }
            // Music types c, d and j give composer, map types e and f give cartographer, and every
            // other type gives author.
            string relator = Term("c=composer;d=composer;j=composer;e=cartographer;f=cartographer", type, "$e");
            if (relator.Length == 0)
            {
              relator = "$eauthor";
            }
            Set(rec, i, line + relator + ".");
          }
          if (Options.fAbbrev)
          {
            for (int a = 0; a < abbreviations.Count; a++)
            {
              // Each pattern whose tag list holds this tag runs in file order over every subfield,
              // so later lines see earlier expansions; control fields are never edited.
              if (Array.IndexOf(abbreviation_fields[a], tag) > -1 && !helpers.IsControl(tag))
              {
                Set(rec, i, EditSubfields(rec[i], "", abbreviations[a], expansions[a]));
              }
            }
          }
          if (Options.fGMD && tag == "245")
          {
            Set(rec, i, RemoveGMD(rec[i]));
          }
          if (Options.dGMD && Array.IndexOf(OTHER_GMD_FIELDS, tag) > -1)
          {
            Set(rec, i, RemoveGMD(rec[i]));
          }
        }
        if (Options.f040)
        {
          int i = helpers.Index(rec, "040");
          if (i < 0)
          {
            // A new 040 carries only $b and $erda.
            Add(rec, "=040  \\\\$b" + Options.f040b + "$erda");
          }
          else
          {
            string line = rec[i];
            if (helpers.ExtractSubfield(line, "b") == null)
            {
              // $b goes right after an existing $a, or first when there is none.
              line = Regex.Replace(line, @"^(=040  ..(?:\$a[^$]*)?)", "$1$$b" + Options.f040b);
            }
            if (!Regex.IsMatch(line, @"\$erda\b"))
            {
              // $erda goes after the run of $a and $b subfields at the start of the field.
              line = Regex.Replace(line, @"^(=040  ..(?:\$[ab][^$]*)*)", "$1$$erda");
            }
            Set(rec, i, line);
          }
          int ldr = helpers.Index(rec, "LDR");
          // Because the data starts at index 6, LDR/18 is character 24 of the line; an a there
          // becomes i.
          if (Fixed(rec, "LDR", 18) == 'a')
          {
            Set(rec, ldr, rec[ldr].Remove(24, 1).Insert(24, "i"));
          }
        }
        // The lines are joined with the platform newline, and the result ends with one.
        return string.Join(Environment.NewLine, rec) + Environment.NewLine;
      }
      catch (Exception ex)
      {
        if (parent_Object != null)
        {
          parent_Object.LastError = ex.ToString();
        }
        // Any exception discards every edit to this record and returns the input as given.
        return srecord;
      }
    }

    /// <summary>
    /// 337 media type and 338 carrier type, from 007, else the GMD in 245 $h, else LDR/06.
    /// </summary>
    private void MediaCarrier(List<string> rec, char type, string f007)
    {
      char kind = f007.Length > 0 ? f007[0] : ' ';
      char carrier = f007.Length > 1 ? f007[1] : ' ';
      // Without a 007 the kind comes from the words of 245 $h, checked in this order, then from
      // LDR/06, ending at n for unmediated.
      if (f007.Length == 0)
      {
        int i245 = helpers.Index(rec, "245");
        string gmd = "";
        if (i245 > -1 && helpers.ExtractSubfield(rec[i245], "h") != null)
        {
          gmd = string.Join(" ", helpers.ExtractSubfield(rec[i245], "h")).ToLower();
        }
        kind = gmd.Contains("electronic") ? 'c' : gmd.Contains("sound") ? 's' : gmd.Contains("video") ? 'v'
             : gmd.Contains("micro") ? 'h' : type == 'm' ? 'c' : type == 'i' || type == 'j' ? 's' : type == 'g' ? 'v' : 'n';
      }
      string[] media;
      switch (kind)
      {
        case 'c':
          // A blank carrier, as when there is no 007, counts as an online resource.
          media = carrier == 'r' || carrier == ' ' ? new[] { "computer", "c", "online resource", "cr" } : new[] { "computer", "c", "computer disc", "cd" };
          break;
        case 's':
          media = carrier == 's' ? new[] { "audio", "s", "audiocassette", "ss" } : new[] { "audio", "s", "audio disc", "sd" };
          break;
        case 'v':
          media = carrier == 'f' ? new[] { "video", "v", "videocassette", "vf" } : new[] { "video", "v", "videodisc", "vd" };
          break;
        case 'h':
          media = carrier == 'd' ? new[] { "microform", "h", "microfilm reel", "hd" } : new[] { "microform", "h", "microfiche", "he" };
          break;
        case 'm':
          media = new[] { "projected", "g", "film reel", "mr" };
          break;
        case 'g':
          // An unlisted 007/01 code gives an empty carrier term, which stops the 338 below while
          // the 337 is still added.
          media = new[] { "projected", "g", Term("s=slide;f=filmstrip;t=overhead transparency;c=filmstrip cartridge;d=filmslip;o=filmstrip roll", carrier, ""), "g" + carrier };
          break;
        default:
          // Map types e, f and k get sheet, r gets object, and every other type gets volume.
          media = "efk".IndexOf(type) > -1 ? new[] { "unmediated", "n", "sheet", "nb" }
                : type == 'r' ? new[] { "unmediated", "n", "object", "nr" } : new[] { "unmediated", "n", "volume", "nc" };
          break;
      }
      // 337 and 338 are checked separately, so a record that has only one of them gets the other.
      if (helpers.Index(rec, "337") < 0)
      {
        Add(rec, "=337  \\\\$a" + media[0] + "$b" + media[1] + "$2rdamedia");
      }
      if (helpers.Index(rec, "338") < 0 && media[2].Length > 0)
      {
        Add(rec, "=338  \\\\$a" + media[2] + "$b" + media[3] + "$2rdacarrier");
      }
    }

    /// <summary>
    /// Turns the 260 at i into 264 _1 (publication), 264 _3 (manufacture, from $e $f $g) and
    /// 264 _4 (a copyright date in $c); returns the index of the last line written.
    /// </summary>
    private int Publication(List<string> rec, int i)
    {
      string line = rec[i], pub = "", mfr = "", copyright = "";
      foreach (string sf in helpers.Subfields(line))
      {
        char code = sf[0];
        string data = sf.Substring(1);
        if (code == 'c')
        {
          Match m = Regex.Match(data, @"(?<![A-Za-z])([cp©℗])(\d{4})");
          if (m.Success)
          {
            // p or ℗ gives ℗; c or © gives ©.
            copyright = "=264  \\4$c" + ("p℗".IndexOf(m.Groups[1].Value) > -1 ? "℗" : "©") + m.Groups[2].Value;
            data = data.Remove(m.Index, m.Length).Trim(' ', ',', '.');
            // If only brackets remain, the year becomes a bracketed date: $cc1999. becomes
            // $c[1999] plus 264 \4 $c©1999, while $c1998, c1999 becomes $c1998.
            data = data.Trim('[', ']').Length == 0 ? "[" + m.Groups[2].Value + "]" : data + ".";
          }
        }
        if ("abc".IndexOf(code) > -1)
        {
          pub += "$" + code + data;
        }
        if ("efg".IndexOf(code) > -1)
        {
          // Subtracting 4 from the code maps e, f and g to a, b and c, and parentheses and final
          // periods are stripped, so $e(Bristol : becomes $aBristol :.
          mfr += "$" + (char)(code - 4) + data.TrimStart('(').TrimEnd('.').TrimEnd(')');
        }
      }
      // The first indicator is copied from the 260 and the second is 1; $e, $f and $g leave this
      // field and go to the 264 \3.
      Set(rec, i, "=264  " + line[6] + "1" + pub);
      foreach (string field in new[] { mfr.Length > 0 ? "=264  \\3" + mfr : "", copyright })
      {
        if (field.Length == 0)
        {
          continue;
        }
        rec.Insert(++i, field);
        helpers.LogString(record_number, "", field, "Field Added:");
      }
      return i;
    }

    /// <summary>
    /// Drops a bracketed GMD in $h, keeping the punctuation around it once.
    /// </summary>
    private static string RemoveGMD(string line)
    {
      StringBuilder result = new StringBuilder();
      int last = 0;
      foreach (Match m in Regex.Matches(line, @"(\.?)\$h\[[^\]]*\](\.?)"))
      {
        result.Append(line, last, m.Index - last);
        // Only one of the two periods is kept, the one before $h first: $aTitle.$h[map]. becomes
        // $aTitle. and $aTitle$h[map] :$b becomes $aTitle :$b.
        if (m.Groups[1].Length > 0)
        {
          result.Append(m.Groups[1].Value);
        }
        else
        {
          result.Append(m.Groups[2].Value);
        }
        last = m.Index + m.Length;
      }
      result.Append(line.Substring(last));
      return result.ToString();
    }

    /// <summary>
    /// The value that table ("k=term;...") gives for key, after prefix; "" when it has none.
    /// </summary>
    private static string Term(string table, char key, string prefix)
    {
      foreach (string entry in table.Split(';'))
      {
        // Each entry is a one-character key, '=', then the value; the first entry with a matching
        // key wins.
        if (entry[0] == key)
        {
          return prefix + entry.Substring(2);
        }
      }
      return "";
    }

    private void Add(List<string> rec, string field)
    {
      // helpers.Insert chooses where the new field goes, and every addition is logged.
      helpers.Insert(rec, field);
      helpers.LogString(record_number, "", field, "Field Added:");
    }

    private void Set(List<string> rec, int i, string line)
    {
      // An unchanged line is neither rewritten nor logged, so an edit that finds nothing leaves no
      // log entry.
      if (rec[i] == line)
      {
        return;
      }
      helpers.LogString(record_number, rec[i], line, "Field Changed:");
      rec[i] = line;
    }

    /// <summary>
    /// The field with find replaced by replacement in the data of each subfield coded code ("" for all).
    /// </summary>
    private static string EditSubfields(string line, string code, Regex find, string replacement)
    {
      // Keeps the first eight characters (=, tag, two spaces, indicators) and rebuilds the rest
      // from the subfields that helpers.Subfields returns, each led by its code character.
      StringBuilder result = new StringBuilder(line.Substring(0, 8));
      foreach (string sf in helpers.Subfields(line))
      {
        result.Append("$" + sf[0]);
        // An empty code edits every subfield; otherwise only the first character of code is
        // compared.
        if (code.Length == 0 || sf[0] == code[0])
        {
          result.Append(find.Replace(sf.Substring(1), replacement));
        }
        else
        {
          result.Append(sf.Substring(1));
        }
      }
      return result.ToString();
    }

    /// <summary>The character at position pos of a fixed field's data; ' ' when there is none.</summary>
    private static char Fixed(List<string> rec, string tag, int pos)
    {
      int i = helpers.Index(rec, tag);
      // The data starts at index 6, so position pos is character 6 + pos; a field that is short or
      // absent gives a space.
      if (i > -1 && rec[i].Length > 6 + pos)
      {
        return rec[i][6 + pos];
      }
      return ' ';
    }
  }
}
