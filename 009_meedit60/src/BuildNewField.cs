/*
 * Adds or replaces one field in each record of a text file, where records are groups of lines
 * separated by blank lines. The new field's text comes from a pattern whose {token} placeholders
 * are filled from other lines of the same record. bNewField copies the source into a temporary
 * file record by record. As it reads lines, it fills tokens and marks the insertion point with
 * placeholder tokens, then settles each record when the record ends. ProcessPosition can filter a
 * token's value by a find test, and PreProcessString reshapes it through a chain of string
 * functions that FindFunction recognises.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
namespace meedit60
{
	/// <summary>
	/// Keeps only the encoding and the parent object between calls; each bNewField call opens and
	/// closes its own reader and writer.
	/// </summary>
	internal class BuildNewField
	{
		/// <summary>
		/// EventPump is called after each record is written, so this must be set before bNewField
		/// runs.
		/// </summary>
		internal meedit60 parent_Object;
		private Encoding pEncoding;

		/// <summary>
		/// Used for both reading the source and writing the temporary file; the reader is told not
		/// to pick a different encoding from a byte-order mark.
		/// </summary>
		internal Encoding FileEncoding
		{
			get { return pEncoding; }
			set { pEncoding = value; }
		}

		/// <summary>
		/// Returns the temporary file's path, or an empty string if anything in the loop throws.
		/// pcount counts the records that received the built value. hOptions supplies "pattern",
		/// "proxyParams" (an ArrayList of token names without braces) and the flags ReplaceIfFound,
		/// AlwayAdd, ifNotPresent and isEscaped.
		/// </summary>
		internal string bNewField(string sSource, Hashtable hOptions, out int pcount)
		{
			string sTemporary = helpers.GenerateTempFile();
			StreamReader srFile = new StreamReader(sSource, FileEncoding, false);
			StreamWriter swFile = new StreamWriter(sTemporary, false, FileEncoding);
			string sLine = "";
			string sField = "";
			// The first four characters of the pattern are the tag prefix of the new field; for
			// example, pattern "=856  40$u{001}" gives "=856". A shorter pattern throws here,
			// before the try block, so the exception reaches the caller.
			string sName = ((string)hOptions["pattern"]).Substring(0,4);
			string sValue = ((string)hOptions["pattern"]);
			bool bReady = false;
			pcount = 0;
			// Counts records, not lines; the count is only used in log entries.
			long lLineCount = 0;
			try
			{
				while (srFile.Peek() > -1 || sField.Length > 0)
				{
					sLine = srFile.ReadLine() ?? "";
					// A blank line ends a record. The end of the file also closes the
					// record, after its last line has been added to sField.
					if (sLine.Length == 0)
					{
						if (sField.Length > 0)
						{
							lLineCount += 1;
							// The branches are tried in order. {me_URI} exists only when
							// ReplaceIfFound turned existing lines of the tag into that token.
							if (sField.IndexOf("{me_URI}") > -1)
							{
								sField = sField.Replace("{me_URI}", sValue);
								sField = sField.Replace("{me_placeholder}" + Environment.NewLine, "");
								helpers.LogString(lLineCount.ToString(), "", sValue,"Build New Field");
								pcount += 1;
							}
							else if (sField.IndexOf("{me_placeholder}") > -1 && Convert.ToBoolean(hOptions["AlwayAdd"]))
							{
								// Only the token is replaced and its newline stays, so the value
								// becomes its own line at the placeholder position.
								sField = sField.Replace("{me_placeholder}", sValue);
								helpers.LogString(lLineCount.ToString(), "", sValue,"Build New Field");
								pcount += 1;
							}
							else if (sField.IndexOf(sName + "  ") > -1 && Convert.ToBoolean(hOptions["ifNotPresent"]))
							{
								// The tag is already present, so ifNotPresent drops the
								// placeholder line and adds nothing.
								sField = sField.Replace("{me_placeholder}" + Environment.NewLine, "");
							}
							else if (sField.IndexOf("{me_placeholder}") > -1 && Convert.ToBoolean(hOptions["ifNotPresent"]))
							{
								sField = sField.Replace("{me_placeholder}", sValue);
								helpers.LogString(lLineCount.ToString(), "", sValue,"Build New Field");
								pcount += 1;
							}
							else if (sField.IndexOf("{me_placeholder}") > -1)
							{
								// No add option applies, so the placeholder line is removed and
								// the record is written unchanged.
								sField = sField.Replace("{me_placeholder}" + Environment.NewLine, "");
							}
							else if (Convert.ToBoolean(hOptions["AlwayAdd"]) || (Convert.ToBoolean(hOptions["ifNotPresent"]) && sField.IndexOf(sName + "  ") == -1 && sField.IndexOf(sName) == -1))
							{
								// Reached only when no placeholder was inserted, meaning no line
								// had a higher numeric tag, so the value is appended at the end of
								// the record.
								sField = sField + sValue + Environment.NewLine;
								helpers.LogString(lLineCount.ToString(), "", sValue,"Build New Field: ");
								pcount += 1;
							}
							// Tokens whose lines never appeared in the record are removed from the
							// written text, leaving them empty in the new field.
							foreach (string sTest in (ArrayList)hOptions["proxyParams"])
							{
								sField = sField.Replace("{" + sTest + "}", "");
							}
							// sField already ends in a newline, so WriteLine leaves the blank line
							// that separates records in the output.
							swFile.WriteLine(sField);
							sField = "";
							// sValue was filled in place, so it is reset to the raw pattern before
							// the next record's tokens are resolved.
							sValue = ((string)hOptions["pattern"]);
							bReady = false;

							parent_Object.EventPump();
						}
					}
					else
					{
						// Because Replace removes a token once it is filled, the first matching
						// line in a record supplies the value, and later matches change nothing.
						foreach (string sProxy in (ArrayList)hOptions["proxyParams"])
						{
							string testProxy = sProxy;
							// A non-blank line shorter than four characters makes Substring throw,
							// and the catch then returns an empty string for the whole run.
							if (sLine.Substring(0, 4) == "=" + testProxy.Substring(0, 3))
							{
								// A token without "$" takes the line after its six-character
								// prefix; for example, "=001  12345" gives "12345".
								if (testProxy.IndexOf("$") == -1)
								{
									if (Convert.ToBoolean(hOptions["isEscaped"]))
									{
										// ProcessPosition applies any find test and removes the
										// find call from testProxy, so PreProcessString sees only
										// the string functions.
										if (ProcessPosition(sLine, sProxy, ref testProxy))
										{
											if (testProxy.IndexOf(".") == -1)
											{
												sValue = sValue.Replace("{" + sProxy + "}", Uri.EscapeDataString(sLine.Substring(6).TrimEnd()));
											}
											else
											{
												bool bError = false;
												sValue = sValue.Replace("{" + sProxy + "}", Uri.EscapeDataString(PreProcessString(testProxy, sLine.Substring(6).TrimEnd(), out bError)));
											}
										}
									}
									else
									{
										if (testProxy.IndexOf(".") == -1)
										{
											sValue = sValue.Replace("{" + sProxy + "}", sLine.Substring(6).TrimEnd());
										}
										else
										{
											bool bError = false;
											sValue = sValue.Replace("{" + sProxy + "}", PreProcessString(testProxy, sLine.Substring(6).TrimEnd(), out bError));
										}
									}
								}
								else
								{
									// Each part after the first starts with its subfield code; for
									// example, "=245  10$aTitle$bSub" gives "=245  10", "aTitle"
									// and "bSub", and token "245$a" matches "aTitle".
									string[] sPart = sLine.Split("$".ToCharArray());
									for (int i = 1; i < sPart.Length; i++)
									{
										if (sPart[i].Length > 0 && sPart[i].Substring(0, 1) == testProxy.Substring(4, 1))
										{
											if (ProcessPosition(sPart[i], sProxy, ref testProxy))
											{
												int iLength = 0;
												if (testProxy.IndexOf(".") > -1)
												{
													// iLength is the code text from index 4 up to the
													// first "." or the end. A one-character code skips
													// just that character, as in "aTitle" giving
													// "Title"; longer codes skip their length plus one.
													iLength = testProxy.Substring(4,testProxy.IndexOf(".",4)-4).Length;
												}
												else
												{
													iLength = testProxy.Substring(4).Length;
												}
												if (iLength > 1)
												{
													iLength += 1;
												}
												string p = sPart[i].Substring(iLength);
												if (Convert.ToBoolean(hOptions["isEscaped"]) == false)
												{
													if (testProxy.IndexOf(".") == -1)
													{
														sValue = sValue.Replace("{" + sProxy + "}", p);
													}
													else
													{
														bool bError = false;
														sValue = sValue.Replace("{" + sProxy + "}", PreProcessString(testProxy, p, out bError));
													}
												}
												else
												{
													// Escaped subfield values are run through
													// PreProcessString when functions are chained
													// after ".", as in the control-field path.
													if (testProxy.IndexOf(".") == -1)
													{
														sValue = sValue.Replace("{" + sProxy + "}", Uri.EscapeDataString(p));
													}
													else
													{
														bool bError = false;
														sValue = sValue.Replace("{" + sProxy + "}", Uri.EscapeDataString(PreProcessString(testProxy, p, out bError)));
													}
												}
												// Only the first matching subfield of the line is
												// used.
												break;
											}
										}
									}
								}
							}
						}
						if (sLine.Substring(0, 4) == sName)
						{
							if (Convert.ToBoolean(hOptions["ReplaceIfFound"]))
							{
								// Every existing line with the tag becomes {me_URI}, so at record
								// end each one is replaced by the built value.
								sLine = "{me_URI}";
							}
							else if (Convert.ToBoolean(hOptions["AlwayAdd"]))
							{
								if (bReady == false)
								{
									// The placeholder goes before the first existing line with the
									// tag only; bReady blocks a second one.
									sLine = "{me_placeholder}" + Environment.NewLine + sLine;
									bReady = true;
								}
							}
							else if (Convert.ToBoolean(hOptions["ifNotPresent"]))
							{
								// A placeholder inserted earlier is dropped because the tag
								// exists; otherwise bReady stops a later higher tag from inserting
								// one.
								if (sField.IndexOf("{me_placeholder}") > -1)
								{
									sField = sField.Replace("{me_placeholder}" + Environment.NewLine, "");
									bReady = false;
								}
								else
								{
									bReady = true;
								}
							}
						}
						else if (helpers.IsNumeric(sLine.Substring(1, 3)) && Convert.ToInt32(sLine.Substring(1, 3)) > Convert.ToInt32(sName.Substring(1, 3)) && bReady == false)
						{
							// This marks the spot before the first line whose numeric tag exceeds
							// the new one, keeping tags in order. For example, with "=856", the
							// line "=880  ..." gets the placeholder. Non-numeric tags never set
							// it.
							sLine = "{me_placeholder}" + Environment.NewLine + sLine;
							bReady = true;
						}

						// Lines holding only whitespace are dropped from the record.
						if (sLine.Trim().Length > 0)
						{
							sField = sField + sLine + Environment.NewLine;
						}
					}
				}
				srFile.Close();
				swFile.Close();
				return sTemporary;
			}
			catch (Exception)
			{
				srFile.Close();
				swFile.Close();
				return "";
			}
		}

		/// <summary>
		/// Returns false only when the token has a find("text") call and line lacks that text; t
		/// then keeps the full token. Otherwise t gets the token without the find call. For
		/// example, "245$a.find(\"X\").trim(\" \")" becomes "245$a.trim(\" \")" when the line
		/// contains X.
		/// </summary>
		private bool ProcessPosition(string line, string tproxyparam, ref string t)
		{
			string sTemp = "";
			string origproxyparam = tproxyparam;
			if (tproxyparam.IndexOf(".find") > -1)
			{
				if (tproxyparam.IndexOf(@""").") > -1)
				{
					if (tproxyparam.IndexOf(@""").",tproxyparam.IndexOf(".find")) > -1)
					{
						// The length runs from ".find" through the closing quote and parenthesis,
						// so the "." that follows stays and keeps the rest chained.
						sTemp = tproxyparam.Substring(tproxyparam.IndexOf(".find"), tproxyparam.IndexOf(@""").", tproxyparam.IndexOf(".find")) - tproxyparam.IndexOf(".find") + 2);
					}
					else
					{
						sTemp = tproxyparam.Substring(tproxyparam.IndexOf(".find"), tproxyparam.IndexOf(@""")",tproxyparam.IndexOf(".find")) - tproxyparam.IndexOf(".find") + 2);
					}
				}
				else
				{
					sTemp = tproxyparam.Substring(tproxyparam.IndexOf(".find"));
				}
				tproxyparam = tproxyparam.Remove(tproxyparam.IndexOf(".find"), sTemp.Length);
				sTemp = sTemp.TrimEnd(".".ToCharArray());
				//Get the content inbetween
				string[] sTest = new string[1];
				sTest[0] = sTemp.Substring(sTemp.IndexOf("find(\"") + "find(\"".Length);
				sTest[0] = sTest[0].Substring(0, sTest[0].Length - 2);
				// This is a plain containment test on the subfield part or line passed in, which
				// for subfields includes the code character.
				if (line.IndexOf(sTest[0]) > -1)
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
		/// PreProcessString skips the tag prefix: six characters for "245$a." and four for "245.".
		/// It then applies each chained function from left to right. Any parse error discards the
		/// functions, returns data as it was given, and sets bError.
		/// </summary>
		private string PreProcessString(string p, string data, out bool bError)
		{
			bError = false;
			string sData = data;
			int iLoopCount = 0;
			try
			{
				if (p.Substring(3, 1) == "$")
				{
					p = p.Substring(6);
				}
				else
				{
					p = p.Substring(4);
				}
				// The loop ends at the first text that doesn't start with a known function name,
				// or after six functions once iLoopCount passes 5, leaving the rest of p unused.
				while (FindFunction(p))
				{
					if (iLoopCount > 5)
					{
						break;
					}
					string sTemp = "";
					if (p.IndexOf("replace") == 0)
					{
						if (p.IndexOf(@""").") > -1)
						{
							// Adding 3 takes in the closing quote, parenthesis and dot. The last
							// function of a chain has no dot and takes the rest of p.
							sTemp = p.Substring(p.IndexOf("replace"), p.IndexOf(@""").") + 3);
						}
						else
						{
							sTemp = p.Substring(p.IndexOf("replace"));
						}
						p = p.Remove(0, sTemp.Length);
						sTemp = sTemp.TrimEnd(".".ToCharArray());
						//Get the content inbetween
						string[] sMacroParam = new string[2];
						sMacroParam[0] = sTemp.Substring(0, sTemp.IndexOf(@""",""")); //from what
						sMacroParam[1] = sTemp.Substring(sMacroParam[0].Length + @""",""".Length); //to what
						// For example, replace("-","") gives "-" as the first argument and an
						// empty second one, so dashes are removed.
						sMacroParam[0] = sMacroParam[0].Substring(sMacroParam[0].IndexOf(@"e(""") + @"e(""".Length);
						sMacroParam[1] = sMacroParam[1].Substring(0, sMacroParam[1].Length - 2);
						data = data.Replace(sMacroParam[0], sMacroParam[1]);

					}
					else if (p.IndexOf("substring") == 0)
					{
						if (p.IndexOf(").") > -1)
						{
							sTemp = p.Substring(p.IndexOf("substring"), p.IndexOf(").") + 2);
						}
						else
						{
							sTemp = p.Substring(p.IndexOf("substring"));
						}
						p = p.Remove(0, sTemp.Length);
						sTemp = sTemp.TrimEnd(".".ToCharArray());
						//Get the content inbetween
						string[] sMacroParam = new string[2];
						sMacroParam[0] = sTemp.Substring(0, sTemp.IndexOf(",")); //from which start pos
						sMacroParam[1] = sTemp.Substring(sMacroParam[0].Length + ",".Length); //until at which end pos
						sMacroParam[0] = sMacroParam[0].Substring(sMacroParam[0].IndexOf("g(") + "g(".Length);
						sMacroParam[1] = sMacroParam[1].Substring(0, sMacroParam[1].Length - 1);
						// The second number is passed as a length; substring(2,3) on "abcdef"
						// gives "cde", and an out-of-range value throws into the catch.
						data = data.Substring(System.Convert.ToInt32(sMacroParam[0]), System.Convert.ToInt32(sMacroParam[1]));
					}
					else if (p.IndexOf("regex") == 0)
					{
						if (p.IndexOf(@""").") > -1)
						{
							sTemp = p.Substring(p.IndexOf("regex"), p.IndexOf(@""").") + 3);
						}
						else
						{
							sTemp = p.Substring(p.IndexOf("regex"));
						}
						p = p.Remove(0, sTemp.Length);
						sTemp = sTemp.TrimEnd(".".ToCharArray());
						//Get the content inbetween
						string[] sMacroParam = new string[2];
						sMacroParam[0] = sTemp.Substring(0, sTemp.IndexOf(@""",""")); //from what
						sMacroParam[1] = sTemp.Substring(sMacroParam[0].Length + @""",""".Length); //to what
						sMacroParam[0] = sMacroParam[0].Substring(sMacroParam[0].IndexOf(@"x(""") + @"x(""".Length);
						sMacroParam[1] = sMacroParam[1].Substring(0, sMacroParam[1].Length - 2);
						// The first argument is a regular expression and the second is its
						// replacement text, applied to every match.
						data = Regex.Replace(data, sMacroParam[0], sMacroParam[1]);
					}
					else if (p.IndexOf("trimstart") == 0)
					{
						if (p.IndexOf(@""").") > -1)
						{
							sTemp = p.Substring(p.IndexOf("trimstart"), p.IndexOf(@""").") + 3);
						}
						else
						{
							sTemp = p.Substring(p.IndexOf("trimstart"));
						}
						p = p.Remove(0, sTemp.Length);
						//Get the content inbetween
						sTemp = sTemp.TrimEnd(".".ToCharArray());
						string[] sMacroParam = new string[1];
						sMacroParam[0] = sTemp.Substring(sTemp.IndexOf("trimstart(\"") + "trimstart(\"".Length);
						sMacroParam[0] = sMacroParam[0].Substring(0, sMacroParam[0].Length - 2);
						// The argument is a set of characters; for example, trimstart("0") removes
						// all leading zeros.
						data = data.TrimStart(sMacroParam[0].ToCharArray());
					}
					else if (p.IndexOf("trimend") == 0)
					{
						if (p.IndexOf(@""").") > -1)
						{
							sTemp = p.Substring(p.IndexOf("trimend"), p.IndexOf(@""").") + 3);
						}
						else
						{
							sTemp = p.Substring(p.IndexOf("trimend"));
						}
						p = p.Remove(0, sTemp.Length);
						//Get the content inbetween
						sTemp = sTemp.TrimEnd(".".ToCharArray());
						string[] sMacroParam = new string[1];
						sMacroParam[0] = sTemp.Substring(sTemp.IndexOf("trimend(\"") + "trimend(\"".Length);
						sMacroParam[0] = sMacroParam[0].Substring(0, sMacroParam[0].Length - 2);
						data = data.TrimEnd(sMacroParam[0].ToCharArray());
					}
					else if (p.IndexOf("trim") == 0)
					{
						if (p.IndexOf(@""").") > -1)
						{
							// trimstart and trimend are tested before this branch because both
							// begin with "trim" and would otherwise be taken here.
							sTemp = p.Substring(p.IndexOf("trim"), p.IndexOf(@""").") + 3);
						}
						else
						{
							sTemp = p.Substring(p.IndexOf("trim"));
						}
						p = p.Remove(0, sTemp.Length);
						//Get the content inbetween
						sTemp = sTemp.TrimEnd(".".ToCharArray());
						string[] sMacroParam = new string[1];
						sMacroParam[0] = sTemp.Substring(sTemp.IndexOf("trim(\"") + "trim(\"".Length);
						sMacroParam[0] = sMacroParam[0].Substring(0, sMacroParam[0].Length - 2);
						data = data.Trim(sMacroParam[0].ToCharArray());
					}
					iLoopCount += 1;
				}
				return data;
			}
			catch
			{
				bError = true;
				return sData;
			}
		}

		/// <summary>
		/// Only the start of p is tested, so the order of checks has no effect here; the ordering
		/// that matters is in PreProcessString.
		/// </summary>
		private bool FindFunction(string p)
		{
			if (p.IndexOf("substring") == 0)
			{
				return true;
			}
			else if (p.IndexOf("trim") == 0)
			{
				return true;
			}
			else if (p.IndexOf("trimend") == 0)
			{
				return true;
			}
			else if (p.IndexOf("trimstart") == 0)
			{
				return true;
			}
			else if (p.IndexOf("replace") == 0)
			{
				return true;
			}
			else if (p.IndexOf("regex") == 0)
			{
				return true;
			}
			return false;
		}
	}
}
