/*
 * Adds a new field, built from a template, to each record of line-based text and returns either
 * the output temp-file path or the output text. Each input line begins with "=" and a
 * three-character tag. bNewField reads the input line by line and gathers lines into a record
 * until it reaches a blank line or the last line. While it reads, it fills template placeholders
 * such as {245$a} from the record's own fields. It marks where the new field belongs with {me_URI}
 * or {me_placeholder}, and these markers are resolved when the record closes. ProcessPosition
 * applies an optional .find("...") condition to a source spec, and PreProcessString runs chained
 * transforms, with FindFunction telling it whether another one follows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.IO;

namespace meedit60
{
    class BuildNewField
    {
      private Encoding pEncoding;
      /// <summary>
      /// Supplies the starting record number in string mode, receives LastError on failure and gets
      /// an EventPump call after each record is written.
      /// </summary>
      internal meedit60 parent_Object;

      /// <summary>
      /// Encoding for reading the source file and writing the temp file; string mode does not use
      /// it.
      /// </summary>
      internal Encoding FileEncoding
      {
        get
        {
          return pEncoding;
        }
        set
        {
          pEncoding = value;
        }
      }


      /// <summary>
      /// hOptions must hold "pattern" (the template, whose first four characters name the target
      /// tag, such as "=856"), "proxyParams" (an ArrayList of source specs) and the flags
      /// isEscaped, ReplaceIfFound, AlwayAdd and ifNotPresent. pcount returns how many records
      /// received the new field. In file mode sSource is a path; otherwise it is the record text
      /// itself.
      /// </summary>
      internal string bNewField(string sSource, Hashtable hOptions, out int pcount, bool isFile = true)
      {
        StringBuilder fullsFile = null;
        TextReader tr = null;
        TextWriter tw = null;

        long record_number = 0;
        long actual_record_number = 0;
        if (isFile)
        {
          // In file mode the StringBuilder holds only the temp-file path, and that path is what
          // the method returns.
          fullsFile = new StringBuilder(helpers.GenerateTempFile());
          tr = new StreamReader(sSource, FileEncoding,false);
          tw = new StreamWriter(fullsFile.ToString(),false,FileEncoding);
          helpers.PreserveTempFile(fullsFile.ToString());
        }
        else
        {
          if (parent_Object != null)
          {
            // In string mode the logged record numbers continue from the parent's
            // by_record_task_index instead of starting from zero.
            record_number = parent_Object.by_record_task_index;
          }

          fullsFile = new StringBuilder();
          tr = new StringReader(sSource);
          tw = new StringWriter(fullsFile);          
        }

        string sLine = "";
        string sField = "";
        // proxyname is compared with each line's first four characters to find the target field.
        // pattern is the working copy that is filled for the current record.
        string proxyname = ((string)hOptions["pattern"]).Substring(0,4);
        string pattern = (string)hOptions["pattern"];
        bool placeholderaccopied = false;

          pcount = 0;
        
          try
          {
            while (tr.Peek() > -1)
            {
              sLine = tr.ReadLine();

              //capture 000 or LDR
              if (!String.IsNullOrEmpty(sLine))
              {
                // actual_record_number counts leader lines and is used only in the error message;
                // record_number, used in the logs, counts closed records instead.
                if (sLine.ToLower().StartsWith("=ldr") || sLine.StartsWith("=000"))
                  actual_record_number++;
              }

              if (sLine.Length > 0)
              {
                // Every spec is tried against every line. A spec of at least five characters with
                // "$" at index 3, such as "245$a", names one subfield; any other spec names the
                // whole field by its first three characters.
                foreach (String item in (ArrayList) hOptions["proxyParams"])
                  {
                    string proxyparam = item;
                    Boolean isextracted = false;
                    if (proxyparam.Length >= 5)
                      {
                        if (proxyparam.Substring(3, 1) == "$")
                            isextracted = true;
                    }

                    // The line's first four characters must equal "=" plus the spec's tag. Once a
                    // placeholder is replaced it is gone from pattern, so only the first matching
                    // field in a record fills it.
                    if (sLine.Substring(0, 4) == "=" + proxyparam.Substring(0, 3))
                  {                                      
                      if (isextracted==false)
                      {
                        if (Convert.ToBoolean(hOptions["isEscaped"]))
                          {                            
                          // ProcessPosition strips any .find condition from the spec and reports
                          // whether the line meets it. A line that fails the condition leaves the
                          // placeholder open for a later field.
                          if (ProcessPosition(sLine, item, out proxyparam))
                          {
                              // Substring(6) drops "=", the tag and the two characters after it,
                              // so "=245  10$aTitle" gives "10$aTitle". A "." still in the spec
                              // means transforms follow, and they run before escaping.
                              if (proxyparam.IndexOf(".") == -1)
                              pattern = pattern.Replace("{" + item + "}", Uri.EscapeDataString(sLine.Substring(6).TrimEnd()));
                              else
                              {
                                  bool bError;
                                  // If a transform fails, PreProcessString returns the
                                  // untransformed value, so the placeholder is still filled.
                                  pattern = pattern.Replace("{" + item + "}", Uri.EscapeDataString(PreProcessString(proxyparam, sLine.Substring(6).TrimEnd(), out bError)));
                              }
                          }
                      }
                      else
                      {
                        // Unescaped mode inserts the same value unchanged, with the same .find and
                        // transform handling.
                        if (ProcessPosition(sLine, item, out proxyparam))
                          {
                              if (proxyparam.IndexOf(".") == -1)
                                  pattern = pattern.Replace("{" + item + "}", sLine.Substring(6).TrimEnd());
                              else
                              {
                                  bool bError;
                                  pattern = pattern.Replace("{" + item + "}", PreProcessString(proxyparam, sLine.Substring(6).TrimEnd(), out bError));
                              }
                          }
                      }
                      }
                    else
                    {
                      // Split on "$" puts the text before the first subfield at index 0, which is
                      // skipped, as is an empty piece, for example from "$$".
                      string[] sArray = sLine.Split("$".ToCharArray());
                      for (int j = 1; j < sArray.Length; j++)
                      {
                        // A piece matches when its first character equals the subfield code at
                        // index 4 of the spec.
                        if (sArray[j].Length > 0 && sArray[j].Substring(0, 1) == proxyparam.Substring(4, 1))
                        {
                          if (ProcessPosition(sArray[j], item, out proxyparam))
                          {
                            //add a extra char if the subcode is used
                            int added_len = 0;
                            if (proxyparam.IndexOf(".") > -1)
                            {                              
                              // added_len is the number of leading characters to drop from the
                              // piece: the code text from index 4 up to the first "." (or to the
                              // end), plus one when that text is longer than one character. For
                              // 245$a.trim(" ") the code text is "a", so added_len is 1 and
                              // "aTitle " becomes "Title ".
                              added_len = proxyparam.Substring(4, proxyparam.IndexOf(".", 4) - 4).Length;
                            }
                            else
                            {
                              added_len = proxyparam.Substring(4).Length;
                            }
                            if (added_len > 1)
                            {
                              added_len++;
                            }

                            string data_part = sArray[j].Substring(added_len);
                            if (!Convert.ToBoolean(hOptions["isEscaped"]))
                            {
                              if (proxyparam.IndexOf(".") == -1)
                                  pattern = pattern.Replace("{" + item + "}", data_part);
                              else
                              {
                                  bool bError;
                                  pattern = pattern.Replace("{" + item + "}", PreProcessString(proxyparam, data_part, out bError));
                              }
                            }
                            else
                            {
                              // In escaped mode the transforms are applied first, as for a whole
                              // field, and the result is escaped.
                              if (proxyparam.IndexOf(".") == -1)
                                  pattern = pattern.Replace("{" + item + "}", Uri.EscapeDataString(data_part));
                              else
                              {
                                  bool bError;
                                  pattern = pattern.Replace("{" + item + "}", Uri.EscapeDataString(PreProcessString(proxyparam, data_part, out bError)));
                              }
                            }
                            // Only the first subfield that matches the code and meets any .find
                            // condition is used; later subfields in the line are not read for this
                            // spec.
                            break;
                          }
                        }
                      }

                    }

                  }
                }

                // The target field is already present in the record. ReplaceIfFound turns the line
                // into a marker, AlwayAdd places one placeholder above the first such line, and
                // ifNotPresent keeps the record from gaining the field.
                if (sLine.Substring(0, 4) == proxyname)  // ElectronicLocationAndAccess field found
                  {
                  if (Convert.ToBoolean(hOptions["ReplaceIfFound"]))
                  {
                    // Every line with the target tag becomes {me_URI}, so each of them is replaced
                    // by the same filled pattern when the record closes.
                    sLine = "{me_URI}";
                  }
                  else if (Convert.ToBoolean(hOptions["AlwayAdd"]))
                  {
                    if (!placeholderaccopied)
                    {
                      sLine = "{me_placeholder}" + Environment.NewLine + sLine;
                      placeholderaccopied = true;
                    }
                  }
                  else if (Convert.ToBoolean(hOptions["ifNotPresent"]))
                  {
                    // A placeholder already inserted before a higher tag is removed and the flag
                    // is cleared. Otherwise the flag is set so that no placeholder is inserted
                    // later in this record.
                    if (sField.IndexOf("{me_placeholder}") > -1)
                    {
                      sField = sField.Replace("{me_placeholder}" + Environment.NewLine, "");
                      placeholderaccopied = false;
                    }
                    else placeholderaccopied = true;
                  }

                }
                else if (helpers.IsNumeric(sLine.Substring(1, 3)) && Convert.ToInt32(sLine.Substring(1, 3)) > Convert.ToInt32(proxyname.Substring(1, 3)) && !placeholderaccopied)
                {
                  // The placeholder goes just before the first line whose numeric tag is greater
                  // than the target's, for example before "=900" when the target is "=856".
                  // Non-numeric tags such as "LDR" never trigger it, and the flag allows only one
                  // placeholder per record.
                  sLine = "{me_placeholder}" + Environment.NewLine + sLine;
                  placeholderaccopied = true;
                }
                // Lines made only of whitespace are left out of the record.
                if (sLine.Trim().Length > 0)
                {
                  sField = sField + sLine + Environment.NewLine; 
                }
              }

              // A blank line or the last line of the input closes a record. The last line, when it
              // is not blank, has been added to the record above.
              if (sLine.Length == 0 || tr.Peek()==-1 )
              {
                // delimiter is found, proceed with record
                if (sField.Length > 0)
                {
                  // The markers are resolved in priority order: {me_URI} first, then AlwayAdd,
                  // then ifNotPresent. When the record has no marker at all, the pattern is
                  // appended at the end.
                  record_number++;
                  if (sField.IndexOf("{me_URI}") > -1)
                  {
                    sField = sField.Replace("{me_URI}", pattern);
                    // Any placeholder line is also dropped, so only the replaced lines carry the
                    // pattern.
                    sField = sField.Replace("{me_placeholder}" + Environment.NewLine, "");
                    helpers.LogString(record_number.ToString(), "", pattern, "Build New Field");
                    pcount++;

                  }
                  else if (sField.IndexOf("{me_placeholder}") > -1 && Convert.ToBoolean(hOptions["AlwayAdd"]))
                  {
                    // Only the marker is replaced, so the newline that followed it ends the new
                    // field line.
                    sField = sField.Replace("{me_placeholder}", pattern);
                    helpers.LogString(record_number.ToString(), "", pattern, "Build New Field");
                    pcount++;

                  }
                  else if (sField.IndexOf(proxyname + "  ") >-1 && Convert.ToBoolean(hOptions["ifNotPresent"]))
                  {
                    // The target tag followed by two spaces shows the record already has the
                    // field, so ifNotPresent adds nothing and only the marker line is dropped.
                    sField = sField.Replace("{me_placeholder}" + Environment.NewLine, "");
                  }

                  else if (sField.IndexOf("{me_placeholder}") > -1 && Convert.ToBoolean(hOptions["ifNotPresent"]))
                  {
                    sField = sField.Replace("{me_placeholder}", pattern);
                    helpers.LogString(record_number.ToString(), "", pattern, "Build New Field");
                    pcount++;
                  }
                  else if (sField.IndexOf("{me_placeholder}") > -1)
                  {
                    // When no option applies, the marker line is simply removed.
                    sField = sField.Replace("{me_placeholder}" + Environment.NewLine, "");
                  }

                  else if (Convert.ToBoolean(hOptions["AlwayAdd"]) || (Convert.ToBoolean(hOptions["ifNotPresent"]) && sField.IndexOf(proxyname + "  ") == -1 && sField.IndexOf(proxyname) == -1))  // ElectronicLocationAndAccess field not found
                  {
                    // No placeholder was inserted because no tag above the target's appeared, so
                    // the new field goes at the end. With ifNotPresent this happens only when the
                    // target tag is absent.
                    sField = sField + pattern + Environment.NewLine;
                    helpers.LogString(record_number.ToString(), "", pattern, "Build New Field: ");
                    pcount++;                    
                  }
                  //Make sure any unused proxy param are filled with ""
                  foreach (String item in (ArrayList) hOptions["proxyParams"])
                    {
                        // Placeholders for specs that matched nothing in this record are emptied
                        // in the record text itself.
                        sField = sField.Replace("{" + item + "}", "");
                    }

                  // WriteLine after the record's own trailing newline leaves one blank line
                  // between records.
                  tw.WriteLine(sField);
                  sField = "";
                  // The template is restored so the next record's placeholders are filled from
                  // scratch.
                  pattern = (string)hOptions["pattern"];
                  placeholderaccopied = false;

                  parent_Object.EventPump(""); //Used for cancel the long running process

                }
              }
            }

            tr.Close();
            tw.Close();

          }
          catch (Exception ex)
          {
            // On failure the output written so far is kept, and the error is stored on the parent
            // along with the count of leader lines read. The result is still returned.
            parent_Object.LastError = "At record number: " + actual_record_number + "\n" + ex.ToString();
            tr.Close();
            tw.Close();                      
          }
          return fullsFile.ToString();
      }

      /// <summary>
      /// Handles an optional .find("text") condition in a spec. If line contains the text, it cuts
      /// the condition out and returns true with the shortened spec in t; if not, it returns false
      /// with the unchanged spec. Without a .find it returns true with the spec unchanged. For
      /// 245.find("x").trim(" "), t becomes 245.trim(" ") and the test is whether line contains
      /// "x".
      /// </summary>
      private bool ProcessPosition(string line, string tproxyparam, out string t)
      {
          string posspec = "";
          string origproxyparam = tproxyparam;
          if (tproxyparam.IndexOf(".find") > -1)
          {
              // The +2 keeps the closing quote and parenthesis in posspec, so the "." after them
              // stays in the spec to introduce the next transform.
              if (tproxyparam.IndexOf("\").") > -1)
                  if (tproxyparam.IndexOf("\").", tproxyparam.IndexOf(".find")) > -1)
                      posspec = tproxyparam.Substring(tproxyparam.IndexOf(".find"), tproxyparam.IndexOf("\").", tproxyparam.IndexOf(".find")) - tproxyparam.IndexOf(".find") + 2);
                  else
                      posspec = tproxyparam.Substring(tproxyparam.IndexOf(".find"), tproxyparam.IndexOf("\")", tproxyparam.IndexOf(".find")) - tproxyparam.IndexOf(".find") + 2);
              else
                  posspec = tproxyparam.Substring(tproxyparam.IndexOf(".find"));

              tproxyparam = tproxyparam.Remove(tproxyparam.IndexOf(".find"), posspec.Length);
              posspec = posspec.TrimEnd(".".ToCharArray());

              string[] s1 = new string[1];
              s1[0] = posspec.Substring(posspec.IndexOf("find(\"") + "find(\"".Length);
              // The searched text is whatever lies between find(" and the last two characters.
              s1[0] = s1[0].Substring(0, s1[0].Length - 2);


              if (line.IndexOf(s1[0]) > -1)
              {
                  t = tproxyparam;
                  return true;
              }
              else
              {
                  t = origproxyparam;
                  return false;
              }
          }
          t = origproxyparam;
          return true;
      }

      /// <summary>
      /// Process transforms
      /// </summary>
      /// <param name="p"></param>
      /// <param name="data"></param>
      /// <param name="bError">Pass back whether there is an eror in the processing, needed to disgard tranform if there is an error</param>
      /// <returns></returns>
      private string PreProcessString(string p, string data,out bool bError)
      {
          bError = false;
          string origdata = data;
          // iSafetyCounter is checked before it is incremented, so at most six transforms run.
          int iSafetyCounter=0;
          try
          {
              //find field that is being transform
              if (p.Substring(3, 1) == "$")
                  p = p.Substring(6);
              else
                  p = p.Substring(4);

              // The field spec was cut off first (6 characters for "245$a." or 4 for "245."), so p
              // starts with the first transform. Each pass removes one call and its trailing "."
              // from the front, applying transforms to data left to right.
              while (FindFunction(p))
              {
                  if (iSafetyCounter > 5) //function can only nest up to 5 function
                      break;

                  string posspec = "";
                  if (p.IndexOf("replace") == 0)
                  {
                      if (p.IndexOf("\").") > -1)
                      {
                          // The length IndexOf("\").")+3 covers the call and the "." after it;
                          // without that "." the call runs to the end of p. For replace("-","")
                          // the old text is "-" and the new text is empty.
                          posspec = p.Substring(p.IndexOf("replace"), p.IndexOf("\").") + 3);
                      }
                      else
                          posspec = p.Substring(p.IndexOf("replace"));
                      p = p.Remove(0, posspec.Length);
                      posspec = posspec.TrimEnd(".".ToCharArray());
                      string[] s1 = new string[2];
                      s1[0] = posspec.Substring(0, posspec.IndexOf("\",\""));
                      s1[1] = posspec.Substring(s1[0].Length + "\",\"".Length);

                      s1[0] = s1[0].Substring(s1[0].IndexOf("e(\"") + "e(\"".Length);
                      s1[1] = s1[1].Substring(0, s1[1].Length - 2);
                      data = data.Replace(s1[0], s1[1]);

                  }
                  else if (p.IndexOf("substring") == 0)
                  {
                      // Its numbers take no quotes, so the call ends at the first ").".
                      if (p.IndexOf(").") > -1)
                      {
                          // For substring(0,4) the arguments parse to 0 and 4, so "12345678"
                          // becomes "1234".
                          posspec = p.Substring(p.IndexOf("substring"), p.IndexOf(").") + 2);
                      }
                      else
                          posspec = p.Substring(p.IndexOf("substring"));
                      p = p.Remove(0, posspec.Length);
                      posspec = posspec.TrimEnd(".".ToCharArray());
                      string[] s1 = new string[2];
                      s1[0] = posspec.Substring(0, posspec.IndexOf(","));
                      s1[1] = posspec.Substring(s1[0].Length + ",".Length);

                      s1[0] = s1[0].Substring(s1[0].IndexOf("g(") + "g(".Length);
                      s1[1] = s1[1].Substring(0, s1[1].Length - 1);
                      // Takes start and length arguments. If they run out of range, the throw is
                      // caught, the transforms are discarded, and bError is set.
                      data = data.Substring(Convert.ToInt32(s1[0]),Convert.ToInt32(s1[1]));

                  }
                  else if (p.IndexOf("regex") == 0)
                  {
                      if (p.IndexOf("\").") > -1)
                      {
                          posspec = p.Substring(p.IndexOf("regex"), p.IndexOf("\").") + 3);
                      }
                      else
                          posspec = p.Substring(p.IndexOf("regex"));
                      p = p.Remove(0, posspec.Length);
                      posspec = posspec.TrimEnd(".".ToCharArray());
                      string[] s1 = new string[2];
                      s1[0] = posspec.Substring(0, posspec.IndexOf("\",\""));
                      s1[1] = posspec.Substring(s1[0].Length + "\",\"".Length);

                      s1[0] = s1[0].Substring(s1[0].IndexOf("x(\"") + "x(\"".Length);
                      s1[1] = s1[1].Substring(0, s1[1].Length - 2);
                      // The first argument is a .NET regular expression and the second is its
                      // replacement, so group references such as $1 work.
                      data = System.Text.RegularExpressions.Regex.Replace(data, s1[0], s1[1]);

                  }
                  else if (p.IndexOf("trimstart") == 0)
                  {
                      // trimstart and trimend are tested before trim because "trim" is also their
                      // prefix. The argument is treated as a set of characters, not as a string.
                      if (p.IndexOf("\").") > -1)
                      {
                          posspec = p.Substring(p.IndexOf("trimstart"), p.IndexOf("\").") + 3); // positive case
                      }
                      else
                          posspec = p.Substring(p.IndexOf("trimstart")); // no parameter
                      p = p.Remove(0, posspec.Length);
                      posspec = posspec.TrimEnd(".".ToCharArray());

                      string[] s1 = new string[1];
                      s1[0] = posspec.Substring(posspec.IndexOf("trimstart(\"") + "trimstart(\"".Length);
                      s1[0] = s1[0].Substring(0, s1[0].Length - 2);

                      data = data.TrimStart(s1[0].ToCharArray());

                  }
                  else if (p.IndexOf("trimend") == 0)
                  {
                      if (p.IndexOf("\").") > -1)
                      {
                          posspec = p.Substring(p.IndexOf("trimend"), p.IndexOf("\").") + 3);
                      }
                      else
                          posspec = p.Substring(p.IndexOf("trimend"));

                      p = p.Remove(0, posspec.Length);
                      posspec = posspec.TrimEnd(".".ToCharArray());

                      string[] s1 = new string[1];
                      s1[0] = posspec.Substring(posspec.IndexOf("trimend(\"") + "trimend(\"".Length);
                      s1[0] = s1[0].Substring(0, s1[0].Length - 2);
                      data = data.TrimEnd(s1[0].ToCharArray());

                  }

                  else if (p.IndexOf("trim") == 0)
                  {
                      if (p.IndexOf("\").") > -1)
                      {
                          posspec = p.Substring(p.IndexOf("trim"), p.IndexOf("\").") + 3);
                      }
                      else
                          posspec = p.Substring(p.IndexOf("trim"));
                      p = p.Remove(0, posspec.Length);
                      posspec = posspec.TrimEnd(".".ToCharArray());

                      string[] s1 = new string[1];
                      s1[0] = posspec.Substring(posspec.IndexOf("trim(\"") + "trim(\"".Length);
                      s1[0] = s1[0].Substring(0, s1[0].Length - 2);
                      data = data.Trim(s1[0].ToCharArray());

                  }

                  iSafetyCounter++;
              }
              // A p that does not start with a known name ends the loop, and any text left in it
              // is ignored.
              return data;
          }
          catch (Exception ex)
          {
              // A failing transform is discarded: the value goes into the pattern as it was given.
              bError = true;
              return origdata;
          }




      }
      /// <summary>
      /// Reports whether p starts with a supported transform name. The "trim" test alone already
      /// matches trimend and trimstart.
      /// </summary>
      private bool FindFunction(string p)
      {
          {
              if (p.IndexOf("substring") == 0 )
                  return true;

              if (p.IndexOf("trim") == 0 )
                  return true;

              if (p.IndexOf("trimend") == 0 )
                  return true;

              if (p.IndexOf("trimstart") == 0)
                  return true;

              if (p.IndexOf("replace") == 0 )
                  return true;

              if (p.IndexOf("regex") == 0)
                  return true;

          }
          return false;
      }
    }
}
