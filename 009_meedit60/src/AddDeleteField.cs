using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.IO;
using System.Text;
using TextCompare = meedit60.meedit60.TextCompare;

namespace meedit60
{
	/// <summary>
	/// This class is designed to Add fields to an existing MARC file,
	/// either to all matching records, or to a single file
	/// All work is performed on the disk except for the actual matching
	/// of target and surce fields.
	/// </summary>
	internal class AddDeleteField
	{
		/// <summary>
		/// Backing field for FileEncoding. Every reader and writer in this class uses it, so it
		/// must be set before any method is called.
		/// </summary>
		Encoding pEncoding;
		internal meedit60 parent_object;
		/// <summary>
		/// Character set of the input and output files.
		/// </summary>
		public Encoding FileEncoding
		{
			set
			{
				pEncoding = value;
			}
			get
			{
				return pEncoding;
			}
		}

		/// <summary>
		/// Adds a field to the next adjacent to the last field which has a certain begining
		/// Use wisely, as is has no real intelligence about sort order.  Furthermore
		/// no checking for duplicates is performed
		/// </summary>
		public string Add_If_Present(ref string sSource, ref string sField, ref string sAdd,
			bool RegEx, out int lCount, bool isFile = true)
		{
			if (!isFile) { string sFile = helpers.TextToFile(sSource, FileEncoding); return helpers.FileToText(Add_If_Present(ref sFile, ref sField, ref sAdd, RegEx, out lCount), FileEncoding); }
			string sTemp = "";
			string sFileLine = "";
			string sRecord = "";
			string sMarker = "{ADD_FIELD_IF_NOT_PRESENT}";
			bool bTest = false;
			bool bDoneYet = false;
			lCount = 0;
			
			if (sField.Trim().Length == 0)
				return "";
			if (!System.IO.File.Exists(sSource))
				return "";

			// initialize
			sTemp = helpers.GenerateTempFile();

			// open axiliary files
			Stream sSourceF = new FileStream(sSource, FileMode.Open, FileAccess.Read);
			StreamReader m_sr = new StreamReader(sSourceF, FileEncoding);
			UTF8Encoding enc = new UTF8Encoding(false);
			StreamWriter m_sw = new StreamWriter(sTemp, false, FileEncoding);

			// looking for matches
			long lRecordCount = 0;
			while (m_sr.Peek() > -1)
			{
				sFileLine = m_sr.ReadLine();
				// A record ends at a blank line. The last record of a file without a final blank
				// line is ended after the loop.
				if (sFileLine.Trim().Length == 0)
				{
					// we've reached the end of a record!
					if (sRecord.Trim().Length > 0)
						lRecordCount++;
					if (bTest && sRecord.Trim().Length > 0)
					{
						// The marker stands where the first field with a tag number at or above
						// the new field's tag was met after a hit. With no marker, the field goes
						// at the end of the record.
						if (sRecord.IndexOf(sMarker) > -1)
							sRecord = sRecord.Replace(sMarker, sField) ;
						else
							sRecord += sField + Environment.NewLine;
						helpers.LogString(lRecordCount.ToString(), "", sField, "Field Added:");
						lCount += 1;
					}
					else
						sRecord = sRecord.Replace(sMarker + Environment.NewLine, "");
					// write the record
					m_sw.WriteLine(sRecord);
					// clear
					sRecord = "";
					bTest = false;
					bDoneYet = false;
				}
				else
				{
					int lResult = -1;
					try
					{
						// A pattern wrapped in slashes is treated as a regular expression. A line
						// with no match gives -1, as IndexOf does for plain text.
						if (sAdd.StartsWith("/") && sAdd.EndsWith("/"))
						{
							Regex oRegex = new Regex(
								sAdd.Trim("/".ToCharArray()),  
								RegexOptions.None
								);
							lResult = oRegex.IsMatch(sFileLine) ? 0 : -1;
						}
						else
							lResult = sFileLine.IndexOf(sAdd);
					}
					catch
					{
						// bad RegEx Expression
						lResult = -1;
					}
					// A hit must come before a tag comparison can place the marker, because
					// placement needs bTest. So the new field lands after the last matching line,
					// at the first higher-or-equal tag.
					if (lResult > -1)
					{
						// test for a hit
						sRecord += sFileLine + Environment.NewLine;
						bTest = true;
					}
					// Test for 001 special key, so as to set positioning of new field
					else
					{
						// Substring(1,3) needs lines of at least four characters. A shorter
						// non-blank line throws ArgumentOutOfRangeException and ends the run with
						// both files still open.
						if (sFileLine.ToLower().Substring(1,3) != "ldr" && helpers.IsNumeric(sField.Substring(1, 3)) &&
							helpers.IsNumeric(sFileLine.Substring(1, 3)))
						{
							// this appears to be a standard, non-LDR control or data field
							// if match, add the field, if not, 
							if ((Convert.ToInt32(sField.Substring(1, 3)) <= Convert.ToInt32(sFileLine.Substring(1, 3)))
								&& !bDoneYet && bTest)
							{
								// add the field here and set flag that the field has been added
								sRecord += sMarker + Environment.NewLine + sFileLine + Environment.NewLine;
								bDoneYet = true;
							}
							else
								sRecord += sFileLine + Environment.NewLine;
						}
						else
						{
							// There is something funky about this line, but it's not a comparable (numeric) tag
							// We will pass it on.  Also, functional tags (008U, 007U), can't be compared
							if (sFileLine.ToLower().Substring(1, 3) != "ldr")
							{
								// Non-numeric tags such as 008U are passed through untouched when
								// the new tag is numeric. They never decide where the field goes.
								if (helpers.IsNumeric(sField.Substring(1, 3)) && !helpers.IsNumeric(sFileLine.Substring(1, 3)))
								{
									sRecord += sFileLine + Environment.NewLine;
									continue;
								}
								// see if we are where we want to be
								if (!bDoneYet && bTest)
								{
									// Just add it
									sRecord += sMarker + Environment.NewLine + sFileLine + Environment.NewLine;
									bDoneYet = true;
								}
								else
									sRecord += sFileLine + Environment.NewLine;
							}
							else
								sRecord += sFileLine + Environment.NewLine;
						}
					}
				}
			}

			// handle trailing fields
			if (sRecord.Trim().Length > 0 & bTest)
			{
				if (sRecord.IndexOf(sMarker) > -1)
					sRecord = sRecord.Replace(sMarker, sField);
				else
					sRecord += sField + Environment.NewLine;
				helpers.LogString((lRecordCount + 1).ToString(), "", sField, "Field Added:");
				lCount += 1;
			}
			else
				sRecord = sRecord.Replace(sMarker, "");
			m_sw.WriteLine(sRecord);
			m_sw.Close();
			m_sr.Close();
			sSourceF.Close();

			return sTemp;
		}

		/// <summary>
		/// Adds sField to every record that lacks its tag. With AddIfNotDup set, it adds only when
		/// no field in the record equals sField, ignoring case. bTest means "already present", the
		/// reverse of Add_If_Present.
		/// </summary>
		public string Add_Fields_If_Not_Present(ref string sSource, ref string sField, out int lCount,
			bool AddIfNotDup = false, bool isFile = true)
		{
			if (!isFile) { string sFile = helpers.TextToFile(sSource, FileEncoding); return helpers.FileToText(Add_Fields_If_Not_Present(ref sFile, ref sField, out lCount, AddIfNotDup), FileEncoding); }
			var sTemp = "";
			var sFileLine = "";
			var sRecord = "";
			const string sMarker = "{ADD_FIELD_IF_NOT_PRESENT}";
			var bTest = false;
			var bDoneYet = false;
			long lRecordCount = 0;
			
			
			lCount = 0;

			if (sField.Trim().Length == 0)
				return "";
			if (!System.IO.File.Exists(sSource))
				return "";

			// initialize
			sTemp = helpers.GenerateTempFile();

			// open axiliary files
			Stream sSourceF = new FileStream(sSource, FileMode.Open, FileAccess.Read);
			StreamReader m_sr = new StreamReader(sSourceF, FileEncoding);
			UTF8Encoding enc = new UTF8Encoding(false);
			StreamWriter m_sw = new StreamWriter(sTemp, false, FileEncoding);

			// looking for matches
			while (m_sr.Peek() > -1)
			{
				sFileLine = m_sr.ReadLine();
				
				if (sFileLine.Trim().Length == 0)
				{
					// we've reached the end of a record!
					if (sRecord.Trim().Length > 0)
						lRecordCount++;
					// The field is added only when no duplicate was seen in the record. For
					// example, three records with one holding the tag gives lCount = 2.
					if (!bTest && sRecord.Trim().Length > 0)
					{
						if (sRecord.IndexOf(sMarker) > -1)
							sRecord = sRecord.Replace(sMarker, sField);
						else
							sRecord += sField + Environment.NewLine;
						helpers.LogString(lRecordCount.ToString(), "", sField, "Field Added:");
						lCount += 1;
					}
					else
						sRecord = sRecord.Replace(sMarker + Environment.NewLine, "");
					// write the record
					m_sw.WriteLine(sRecord);
					// clear
					sRecord = "";
					bTest = false;
					bDoneYet = false;
				} // if end of record
				else if (sFileLine.Substring(1, 3) == sField.Substring(1, 3))
				{
					// Found a duplicate field
					if (AddIfNotDup)
					{
						// make sure the text isn't the same
						if (String.Compare(sFileLine, sField, true) == 0)
						{
							// found a dup, flag it!
							bTest = true;
						}
						sRecord += sFileLine + Environment.NewLine;
					}
					else
					{
						// found a dup!
						sRecord += sFileLine + Environment.NewLine;
						bTest = true;
					}
				} // if tags are the same
				else
				{
					// Test for 001 special key, so as to set positioning of new field
					if (sFileLine.ToLower().Substring(1,3) != "ldr" && helpers.IsNumeric(sField.Substring(1, 3)) &&
							helpers.IsNumeric(sFileLine.Substring(1, 3)))
					{
						// this appears to be a standard, non-LDR control or data field
						// if match, add the field, if not, 
						if ((Convert.ToInt32(sField.Substring(1, 3)) <= Convert.ToInt32(sFileLine.Substring(1, 3)))
							&& !bDoneYet && !bTest)
						{
							// add the field here and set flag that the field has been added
							sRecord += sMarker + Environment.NewLine + sFileLine + Environment.NewLine;
							bDoneYet = true;
						}
						else
							sRecord += sFileLine + Environment.NewLine;
					}
					else
					{
						// There is something funky about this line, but it's not a comparable (numeric) tag
						// We will pass it on.  Also, functional tags (008U, 007U), can't be compared
						if (sFileLine.ToLower().Substring(1, 3) != "ldr")
						{
							if (helpers.IsNumeric(sField.Substring(1, 3)) && !helpers.IsNumeric(sFileLine.Substring(1, 3)))
							{
								sRecord += sFileLine + Environment.NewLine;
								continue;
							}
							// see if we are where we want to be
							if (!bDoneYet && !bTest)
							{
								// Just add it
								sRecord += sMarker + Environment.NewLine + sFileLine + Environment.NewLine;
								bDoneYet = true;
							}
							else
								sRecord += sFileLine + Environment.NewLine;
						}
						else
							sRecord += sFileLine + Environment.NewLine;
					}
				} // not a tag match
			} // while file lines

			// handle trailing fields
			if (sRecord.Trim().Length > 0 && !bTest)
			{
				if (sRecord.IndexOf(sMarker) > -1)
					sRecord = sRecord.Replace(sMarker, sField);
				else
					sRecord += sField + Environment.NewLine;
				helpers.LogString((lRecordCount + 1).ToString(), "", sField, "Field Added:");
				lCount += 1;
			}
			else
				sRecord = sRecord.Replace(sMarker, "");
			m_sw.WriteLine(sRecord);
			m_sw.Close();
			m_sr.Close();
			sSourceF.Close();

			return sTemp;
		}

		/// <summary>
		/// Adds a leader as a field at the head of a record.  Test first, of course, that
		/// a leader already exists.
		/// </summary>
		/// <param name="sSource">The source in which we are operating.</param>
		/// <param name="sField">The new leader to add. It must begin with  VERY specific tag.</param>
		/// <param name="lCount">The number of fields acted upon</param>
		/// <returns>The name of the temp file on success; empty on failure</returns>
		public string LDR_AddField(ref string sSource, ref string sField, out int lCount, bool isFile = true)
		{
			if (!isFile) { string sFile = helpers.TextToFile(sSource, FileEncoding); return helpers.FileToText(LDR_AddField(ref sFile, ref sField, out lCount), FileEncoding); }
			string sTemp = "";
			string sFileLine = "";
			bool bWritten = false;
			long lRecordCount = 0;

			lCount = 0;

			if (!System.IO.File.Exists(sSource))
				return "";

			if (sField.Length == 0)
				return "";

			// -------------------------  PROCESS -------------------------------
			// initialize
			sTemp = helpers.GenerateTempFile();

			// open axiliary files
			Stream sSourceF = new FileStream(sSource, FileMode.Open, FileAccess.Read);
			StreamReader m_sr = new StreamReader(sSourceF, FileEncoding);
			var enc = new UTF8Encoding(false);
			var m_sw = new StreamWriter(sTemp, false, FileEncoding);

			while (m_sr.Peek() > -1)
			{
				// get the data
				sFileLine = m_sr.ReadLine();
				// test for data
				if (sFileLine.Trim().Length == 0)
				{
					// Write back the data, but clear the flag
					sFileLine = "";
					m_sw.WriteLine(sFileLine);
					// A blank line resets bWritten, so the next record's first field can receive a
					// leader.
					bWritten = false;
				}
				else if (sFileLine.Substring(0, 4) != "=LDR" && sFileLine.Substring(0, 4) != "=000" && !bWritten)
				{
					// found the first field of a record that has no leader
					// Add our Leader info and write back out the data
					sFileLine = sField + Environment.NewLine + sFileLine;
					m_sw.WriteLine(sFileLine);
					// set the flag that we did the deed.  All subsequent leaders will be ignored
					bWritten = true;
					helpers.LogString((lRecordCount + 1).ToString(), "", sField, "LDR Field Added:");
					lCount += 1;
				}
				else
				{
					// ack!  A rogue record!  What?  It has a leader already?
					// Write back out the data verbatim
					// A record that has its leader gets no second one.
					if (sFileLine.Substring(0, 4).ToUpper() == "=LDR" || sFileLine.Substring(0, 4) == "=000")
					{
						lRecordCount++;  // see if it's a new record
						bWritten = true;
					}
					m_sw.WriteLine(sFileLine);
				}
			}
			// finished
			m_sw.Close();
			m_sr.Close();
			sSourceF.Close();

			return sTemp;
		}

		/// <summary>
		/// Adds a field repeatedly
		/// </summary>
		/// <param name="sSource">The one big old file you want to edit</param>
		/// <param name="sField">The field you want to add.</param>
		/// <param name="sBatchField">The Batch file containing the $a's of the fields
		/// you want to add.</param>
		/// <param name="lCount">The number of fields edited</param>
		/// <returns>The name of the temp file.  Empty on error</returns>
        public string AddFieldBatch(ref string sSource, ref string sField, ref string sBatchField, int lCompare,
			out int lCount)
		{
			// check for the file
			if (!System.IO.File.Exists(sBatchField))
			{
				lCount = 0;
				return "";
			}
			StreamReader m_sr = new StreamReader(sBatchField, FileEncoding);
			string sTemp = "";
			string sTemp2 = sSource;	// take the first file
			string sNewTemp = "";
			string sNewField = "";
			bool bOkToGo = false;
			int lTotalFields = 0;

			lCount = 0;

			while (m_sr.Peek() > -1)
			{
				// get the data
				sNewField = m_sr.ReadLine();
				// check it
				if (sNewField.Trim().Length > 0)
				{
					// do our thing!
					if (sNewField.StartsWith("="))
						sTemp = sNewField;
					else
						sTemp = "=" + sField + "  " + sNewField;
					sNewTemp = AddField(ref sTemp2, ref sTemp, lCompare, out lCount);
					// lCount from each call is summed. A failed call returns empty and leaves the
					// previous file in use.
					lTotalFields += lCount;
					// test our result
					if (sNewTemp.Trim().Length > 0)
					{
						sTemp2 = sNewTemp;
						bOkToGo = true;
					}
				}
			}

			// close the stream
			m_sr.Close();
			// return with full accountability and yet more waffle
			if (bOkToGo)
			{
				lCount = lTotalFields;
				return sTemp2;
			}
			else
			{
				lCount = 0;
				return "";
			}
		}

        /// <summary>
        /// Same chaining as AddFieldBatch, but each batch line is the sFind text for one
        /// DeleteField pass over the previous result.
        /// </summary>
        public string DeleteFieldBatch(ref string sSource, ref string sField, ref string sBatchField,
                int lCompare, out int lCount)
        {
            if (!System.IO.File.Exists(sBatchField))
            {
                lCount = 0;
                return "";
            }
            // kick off
            StreamReader m_sr = new StreamReader(sBatchField, FileEncoding);
            string sTemp2 = sSource;	// this is the read file
            string sNewTemp = "";
            string sNewField = "";
            bool bOkToGo = false;
            int lTotalFields = 0;

            lCount = 0;

            while (m_sr.Peek() > -1)
            {
                // get the data
                sNewField = m_sr.ReadLine();
                // check it
                if (sNewField.Trim().Length > 0)
                {
                    // do our thing!
                    sNewTemp = DeleteField(ref sTemp2, ref sField, ref sNewField, lCompare, out lCount);
                    lTotalFields += lCount;
                    // test our result
                    if (sNewTemp.Trim().Length > 0)
                    {
                        sTemp2 = sNewTemp;
                        bOkToGo = true;
                    }
                }
            }

            // close the stream
            m_sr.Close();
            // return with full accountability and yet more waffle
            if (bOkToGo)
            {
                lCount = lTotalFields;
                return sTemp2;
            }
            else
            {
                lCount = 0;
                return "";
            }
        }

		internal string DeleteField(ref string sSource, ref string sField, ref string sFind,
            int lCompare, out int lCount )
		{
			return DeleteField(ref sSource, ref sField, ref sFind, lCompare, false, out lCount);
		}

		internal string DeleteField(ref string sSource, ref string sField, ref string sFind,
			int lCompare, bool bDeDup,out int lCount)
		{
			return DeleteField(ref sSource, ref sField, ref sFind, lCompare, bDeDup, false, false, out lCount);
		}

        /// <summary>
        /// Deletes All fields of certain type optionally containing certain text 
        /// </summary>
        /// <param name="sSource">The file on which we are working</param>
        /// <param name="sField">The field which we are searching</param>
        /// <param name="sFind">The text String if any that are required to be present</param>
        /// <param name="lCompare">The type of text to search for</param>
        /// <param name="lCount">The count of records acted upon</param>
        /// <param name="bRemove">A Boolean Test. If true, will remove all the fields present
        /// in sField. If false, the normal case, then it will keep anything that DOES NOT match</param>
        /// <returns>The name of the temp file in the Output</returns>
		public string DeleteField(ref string sSource, ref string sField, ref string sFind,
			int lCompare, bool bDeDup, bool bRemove, bool byPosition, out int lCount, bool isFile = true)
		{
			if (!isFile) { string sFile = helpers.TextToFile(sSource, FileEncoding); return helpers.FileToText(DeleteField(ref sFile, ref sField, ref sFind, lCompare, bDeDup, bRemove, byPosition, out lCount), FileEncoding); }
			string sTemp = "";
			string sFileLine = "";
            string[] sDelete = null;
			string sDeDupString = "";
			ArrayList pList = new ArrayList();
			bool bDeDupFlag = false;    // set if a particular field is already found
			bool bDeleteAll = false;
			int lFieldCount = 0;
			MatchCollection oMatches;
			long lRecordCount = 0;

			// handle "delete all fields" options
			if (sFind == "*")
			{
				sFind = "";
				bDeleteAll = true;
			}

			// -------------- Handle shotgun fields -------------------
			// byPosition: sFind is the list of field positions itself, as in {1.3}
			if (byPosition && sFind.Length > 0 && sFind.Substring(0, 1) != "{")
				sFind = "{" + sFind + "}";
			if (sFind.Length > 0 && sFind.Substring(0, 1) == "{")
			{
					sFind = sFind.Substring(1).Replace("}","");
					sDelete = sFind.Split(".".ToCharArray());
					// The sort is by string, not number, so BinarySearch works on the strings. For
					// example, "10" sorts before "2", and lookups still succeed because both sides
					// are strings.
					Array.Sort(sDelete, 0, sDelete.Length);
					sFind = "";				
			}

			// hangle dedup expressions, by finding a neighboring subfield
            if (sFind.Length > 0)
            {
                if ( (sFind.Length == 2 && sFind.StartsWith("$") ) && bDeDup)
                {
                    sDeDupString = sFind.Substring(1);
                    sFind = "";
                }
            }

			// fix the x, *, and = issues
			if (sField.Substring(0,1) == "=")
				sField = sField.Substring(1);
			// An 'x' or '*' is removed to make a prefix tag, so "6xx" becomes "6" and matches
			// every 6-series field. The tag is also lowercased, which means "LDR" can no longer
			// match an uppercase line.
			if (sField.ToLower().IndexOf("x") > -1)
				sField = sField.ToLower().Replace("x", "");
			if (sField.ToLower().IndexOf("*") > -1)
				sField = sField.ToLower().Replace("*", "");
			
			// -------------------------  PROCESS -------------------------------
			// initialize
			sTemp = helpers.GenerateTempFile();
			// The temp file is created before the existence check, so a missing source still
			// leaves an empty temp path behind, and the method returns "".
			lCount = 0;

			if (!System.IO.File.Exists(sSource))
				return "";

			// open axiliary files
			Stream sSourceF = new FileStream(sSource, FileMode.Open, FileAccess.Read);
			StreamReader m_sr = new StreamReader(sSourceF, FileEncoding);
			UTF8Encoding enc = new UTF8Encoding(false);
			StreamWriter m_sw = new StreamWriter(sTemp, false, FileEncoding);

			// iterate!
			while (m_sr.Peek() > -1)
			{
				// clear flags
				sFileLine = m_sr.ReadLine();
				// handle blank line, implies new record, so we need to clear our dedup flags
				if (sFileLine.Trim().Length > 0)
				{
					// test for record seperator
					if (sFileLine.ToLower().StartsWith("=ldr") || sFileLine.ToLower().StartsWith("=000"))
						lRecordCount++;

					if (sFileLine.Length >= 4)
					{
						// This is a prefix compare over sField.Length characters. It throws when
						// the line is shorter than the tag plus one.
						if (sFileLine.Substring(1, sField.Length) == sField)
						{
							// the two match as far as we can can
							lFieldCount++;  // increment
							if (sFind.Trim().Length == 0)
							{
								// cool!  I'm jumping tracks here!
                                if (sDelete != null)
                                {
                                    // we are deleting specific fields
                                    if (Array.BinarySearch(sDelete, 0, sDelete.Length, lFieldCount.ToString()) > -1)
                                    {
                                        helpers.LogString(lRecordCount.ToString(), "", sFileLine, "Deleted Field:");
                                        lCount++;
                                    }
                                    else
                                        m_sw.WriteLine(sFileLine);
                                }
								else
                                
                                // find a match of a field with blank text
                                
								if (bDeDup && bDeDupFlag)
								{
                                    if (bDeleteAll)
                                    {
                                        helpers.LogString(lRecordCount.ToString(), "", sFileLine, "Deleted Field:");
                                        lCount += 1;
                                    }
                                    else
                                    {
                                        // ArrayList.BinarySearch needs a sorted list, so the list
                                        // is sorted before each lookup because Add appends out of
                                        // order.
                                        pList.Sort();
                                        string strBuildDedup = sFileLine.Trim();
                                        if (sDeDupString.Length != 0)
                                        {
											string[] deDupArr = helpers.ExtractSubfield(sFileLine, sDeDupString);
											if (deDupArr != null)
												strBuildDedup = deDupArr[0];
                                        }
                                        if (pList.BinarySearch(strBuildDedup) > -1)
                                        {
                                            helpers.LogString(lRecordCount.ToString(), "", sFileLine, "Deleted Field:");
                                            lCount += 1;
                                        }
                                        else
                                        {
                                            pList.Add(strBuildDedup);
                                            m_sw.WriteLine(sFileLine);
                                        }
                                    }
								}
								else if (bDeDup && !bDeDupFlag)
								{
                                    if (!bDeleteAll)
                                    {
                                        string str = sFileLine.Trim();
										if (sDeDupString.Length > 0)
										{
                                            string[] deDupArr = helpers.ExtractSubfield(sFileLine, sDeDupString);
											if (deDupArr != null)
												str = deDupArr[0];
                                        }
                                        pList.Add(str);
                                    }
									m_sw.WriteLine(sFileLine);
									bDeDupFlag = true;
								}
								else
								{
									// kick it
									helpers.LogString(lRecordCount.ToString(), "", sFileLine, "Deleted Field:");
									lCount += 1;
								}
							}
							else
							{
								// test for text in the string
								switch ((TextCompare) lCompare)
								{
									case TextCompare.binary: 
										// look for text
										if (sFileLine.IndexOf(sFind) > -1)
										{
											// kill if neccessary
											if (bDeDup && bDeDupFlag)
											{
												helpers.LogString(lRecordCount.ToString(), "", sFileLine, "Deleted Field:");
												lCount += 1;
											}
											else if (bDeDup && !bDeDupFlag)
											{
												m_sw.WriteLine(sFileLine);
												bDeDupFlag = true;
											}
											else
											{
												// bRemove swaps the meaning: matching fields are
												// kept and non-matching ones are deleted.
												if (!bRemove)
												{
													helpers.LogString(lRecordCount.ToString(), "", sFileLine, "Deleted Field:");
													lCount += 1;
												}
												else
													m_sw.WriteLine(sFileLine);
											}
										} // or just write it out
										else
										{
											if (!bRemove)
												m_sw.WriteLine(sFileLine);
											else
											{
												helpers.LogString(lRecordCount.ToString(), "", sFileLine, "Deleted Field:");
												lCount += 1;
											}
										}
										break;

									case TextCompare.text: 
										if (sFileLine.ToLower().IndexOf(sFind.ToLower()) > -1)
										{
											// kill if neccessary
											if (bDeDup && bDeDupFlag)
											{
												helpers.LogString(lRecordCount.ToString(), "", sFileLine, "Deleted Field:");
												lCount += 1;
											}
											else if (bDeDup && !bDeDupFlag)
											{
												m_sw.WriteLine(sFileLine);
												bDeDupFlag = true;
											}
											else
											{
												if (!bRemove)
												{
													helpers.LogString(lRecordCount.ToString(), "", sFileLine, "Deleted Field:");
													lCount += 1;
												}
												else
													m_sw.WriteLine(sFileLine);
											}
										} // or just write it out
										else
										{
											if (!bRemove)
												m_sw.WriteLine(sFileLine);
											else
											{
												helpers.LogString(lRecordCount.ToString(), "", sFileLine, "Deleted Field:");
												lCount += 1;
											}
										}
										break;

									case TextCompare.regex: 
										// Only the first match's value is used as the dedup key.
										// An invalid pattern throws here, since nothing catches
										// it.
										Regex oRegex = new Regex(sFind, RegexOptions.Singleline);
										oMatches = oRegex.Matches(
											sFileLine
											);
										if (oMatches.Count > 0)
										{
											// kill or dedup!
											if (bDeDup && bDeDupFlag)
											{
												pList.Sort();
												if (pList.BinarySearch(oMatches[0].Value) > -1)
												{
													// dup found
													helpers.LogString(lRecordCount.ToString(), "", sFileLine, "Deleted Field:");
													lCount += 1;
												}
												else
												{
													pList.Add(oMatches[0].Value);
													m_sw.WriteLine(sFileLine);
												}
											}
											else if (bDeDup && !bDeDupFlag)
											{
												// Unlike the text modes, even the first regex hit is
												// checked against the list, so the key is stored
												// from the first occurrence.
												pList.Sort();
												if (pList.BinarySearch(oMatches[0].Value) > -1)
												{
													// dup found
													helpers.LogString(lRecordCount.ToString(), "", sFileLine, "Deleted Field:");
													lCount += 1;
												}
												else
												{
													pList.Add(oMatches[0].Value);
													m_sw.WriteLine(sFileLine);
													bDeDupFlag = true;
												}
											}
											else
											{
												if (!bRemove)
												{
													helpers.LogString(lRecordCount.ToString(), "", sFileLine, "Deleted Field:");
													lCount += 1;
												}
												else
													m_sw.WriteLine(sFileLine);
											}
											

										}
										else
										{
											if (!bRemove)
												m_sw.WriteLine(sFileLine);
											else
											{
												helpers.LogString(lRecordCount.ToString(), "", sFileLine, "Deleted Field:");
												lCount += 1;
											}
										}
												
										break;
								}
							} // or the lack thereof
						}
						else
							m_sw.WriteLine(sFileLine);
					}
					else
						m_sw.WriteLine(sFileLine);
				}
				else
				{
					// A blank line marks a record boundary, so the per-record state is reset: the
					// dedup flag, the occurrence counter and the seen list.
					m_sw.WriteLine("");
					// blank line implies new record!
					bDeDupFlag = false;
					lFieldCount = 0;
					pList.Clear();
				}
			}
			// finished
			m_sr.Close();
			m_sw.Close();
			sSourceF.Close();

			return sTemp;
		}

		/// <summary>
		/// Adds a field to a ascii MARC Text File
		/// </summary>
		/// <param name="sSource">The source Text file in the input folder</param>
		/// <param name="sField">The field we wish to add.  Values are either a 3-digit
		/// number, or the $, both proceeded by the equal sign</param>
		/// <param name="lCount">The number of fields in the file acted upon</param>
		/// <returns>The name of the temp file on success;, blank on failure</returns>
		internal string AddField(ref string sSource, ref string sField, int lOptions, out int lCount)
		{
			lCount = 0;
			return AddField(ref sSource, ref sField, lOptions, "", out lCount);
		}

        public string AddField(ref string sSource, ref string sField, int lOptions, 
            string sAddOptions, out int lCount, bool isFile = true)
		{
			if (!isFile) { string sFile = helpers.TextToFile(sSource, FileEncoding); return helpers.FileToText(AddField(ref sFile, ref sField, lOptions, sAddOptions, out lCount), FileEncoding); }
			string sTemp = "";
			string sFileLine = "";
			int lNewField = 0;
			int lNextField = 0;
			bool bDone = false;
			bool bWritten = false;
			long lRecordCount = 0;

			// Expand_Functions runs before the empty check, so a field that expands to whitespace
			// returns "".
			sField = helpers.Expand_Functions(sField);


			lCount = 0;

			// two boundry cases right off the bat
			if (!System.IO.File.Exists(sSource))
				return "";
			if (sField.Trim().Length == 0)
				return "";

            // do we want to add a field only if it's not present
            if (lOptions == ((int) meToken.batchfieldadd) ||
                lOptions == ((int) meToken.field_add_dedup))
            {
                return Add_Fields_If_Not_Present(ref sSource, ref sField, out lCount,
                    lOptions == ((int) meToken.field_add_dedup));
            }

			// do we want to add as needed after a last sibling field?
			if (lOptions == ((int) meToken.addafterbeginswith))
			{
				bool bRE = false;
				if (sAddOptions.StartsWith("/") && sAddOptions.EndsWith("/"))
					bRE = true;
				return Add_If_Present(ref sSource, ref sField, ref sAddOptions, bRE, out lCount);
			} // end add Add_If_Present


			// test if we are dealing with the leader, a high wire act
			if (sField.Substring(0, 4) == "=000" || sField.ToUpper().Substring(0, 4) == "=LDR")
				return LDR_AddField(ref sSource, ref sField, out lCount);

			// Test for 001 special key, so as to set positioning of new field
			if (helpers.IsNumeric(sField.Substring(1, 3)))
			{
				// Non-numeric tags map to 1000, so they sort after every numeric tag and are
				// placed before the first other non-numeric tag.
				lNewField = Convert.ToInt32(sField.Substring(1, 3));
			}
			else
				lNewField = 1000;
			
			// -------------------------  PROCESS -------------------------------
			sTemp = helpers.GenerateTempFile();

			// open axiliary files
			Stream m_sSource = new FileStream(sSource, FileMode.Open, FileAccess.Read);
			StreamReader m_sr = new StreamReader(m_sSource, FileEncoding);
			UTF8Encoding enc = new UTF8Encoding(false);
			StreamWriter m_sw = new StreamWriter(sTemp, false, FileEncoding);

			while (m_sr.Peek() > -1)
			{
				sFileLine = m_sr.ReadLine();
				// Positioning depends on each record starting with "=LDR" or "=000". Without one,
				// bDone stays false and nothing is added. The last record of a file without a
				// final blank line is ended after the loop.
				if (sFileLine.Trim().Length == 0)
				{
					if (!bWritten && bDone) 
					{ 
						bDone = false;
						// When no higher tag was found, the field goes at the end of the record.
						// The extra NewLine keeps the blank separator that the branch consumed.
						sFileLine = sField + Environment.NewLine;
						m_sw.WriteLine(sFileLine);
						helpers.LogString(lRecordCount.ToString(), "", sField, "Added Field:");
						lCount += 1;
					}
					else if (bDone)
					{
						// for the blank line at the end of the record
						bDone = false;
						sFileLine = "";
						m_sw.WriteLine(sFileLine);
					}

				}
				
				// test for separations
				else if (sFileLine.ToUpper().Substring(0, 4) == "=LDR" || sFileLine.Substring(0, 4) == "=000")
				{
					// found new record
					lRecordCount++;
					// new record!
					bWritten = false;
					bDone = true;
					m_sw.WriteLine(sFileLine);
				}
				else
				{
					// conversion
					lNextField = 0;
					if (helpers.IsNumeric(sFileLine.Substring(1, 3)))
					{
						lNextField = Convert.ToInt32(sFileLine.Substring(1, 3));
					}
					else
						lNextField = 1000;

					// Now do our thing
					if (lNewField <= lNextField && lOptions == ((int) meToken.fieldadd))
					{
						if (!bWritten)
						{
							sFileLine = sField  + Environment.NewLine + sFileLine;
							m_sw.WriteLine(sFileLine);
							helpers.LogString(lRecordCount.ToString(), "", sField, "Added Field:");
							bWritten = true;
							lCount += 1;
						}
						else
							m_sw.WriteLine(sFileLine);
					} // end before-this record
					else if (lNewField <= lNextField && lOptions != ((int) meToken.fieldaddafter))
					{
						if (!bWritten)
						{
							sFileLine = sFileLine + Environment.NewLine + sField;
							m_sw.WriteLine(sFileLine);
							helpers.LogString(lRecordCount.ToString(), "", sField, "Added Field:");
							bWritten = true;
							lCount += 1;
						}
						else
							m_sw.WriteLine(sFileLine);
					} // end after this record
					else
					{
						// no match, ignore this field
						m_sw.WriteLine(sFileLine);
					} // end place when we have written already
				}
			}
			
			// at the end of the record
			if (!bWritten && bDone)
			{
				// just add the dang thing to the end of the record
				m_sw.WriteLine(sField + Environment.NewLine);
				helpers.LogString(lRecordCount.ToString(), "", sField, "Added Field:");
				lCount += 1;
			}
			else if (bDone)
			{
				// for the blank line at the end of the record
				m_sw.WriteLine("");
			}

			// finished
			m_sw.Close();
			m_sr.Close();
			m_sSource.Close();

			return sTemp;
		}
	}
}
