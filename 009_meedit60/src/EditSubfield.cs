/*
 * Rewrites a line-based record file field by field. Each non-blank line is one field: it starts
 * with '=' and a three-character tag, holds its data from column 6 on, and splits its subfields at
 * '$'. A line starting with =LDR or =000 begins a new record, and blank lines separate records.
 * Each editing method streams the source file through a StreamReader and StreamWriter in
 * FileEncoding and writes the result to a new file from helpers.GenerateTempFile. It returns that
 * path, or an empty string when it stops early, and reports its changes through lCount while
 * logging changed fields per record number through helpers.LogString. Advanced_Edit alone buffers
 * a whole record before writing, because it moves data from one field into another field of the
 * same record and may place it with Insert_Subfield_In_Order.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using TextCompare = meedit60.meedit60.TextCompare;

#endregion

namespace meedit60
{
    /// <summary>
    /// Holds the field and subfield edits. The only state kept between calls is the encoding, so
    /// the methods can be called in any order once FileEncoding is set.
    /// </summary>
    class EditSubfield
    {
        /// <summary>
        /// Backing store for FileEncoding.
        /// </summary>
        private Encoding pEncoding;
        internal meedit60 parent_Object;

        /// <summary>
        /// Encoding used for both the source reader and the result writer in every method, and for
        /// the text-to-file round trip when isFile is false. It is handed straight to the
        /// StreamReader and StreamWriter constructors, so it has to be set before any method runs.
        /// </summary>
        public Encoding FileEncoding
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
        /// Drops fields that carry no data and subfields that carry no text. A data field keeps
        /// only subfields with at least one character after the code. Here lCount is a flag, not a
        /// counter: it ends as 1 if any field line was written and 0 otherwise.
        /// </summary>
        public string RemoveEmptyField_Subfield(ref string sSource, out int lCount)
        {
            string sDest = "";
            string sFieldText = "";

            lCount = 0;

            // A missing source returns an empty string before any temporary file is created.
            if (File.Exists(sSource) == false) { return ""; }

            sDest = helpers.GenerateTempFile();
            Stream sInputStream = new FileStream(sSource, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(sInputStream, FileEncoding);
            new System.Text.UTF8Encoding(false);
            StreamWriter sw = new StreamWriter(sDest, false, FileEncoding);

            while (sr.Peek() > -1)
            {
                sFieldText = sr.ReadLine();
                // Blank lines keep the record separation but are written as truly empty lines, so
                // whitespace on them is lost.
                if (sFieldText.Trim().Length == 0) { sFieldText = ""; sw.WriteLine(sFieldText); continue; }

                // Non-blank lines of four characters or fewer are not written to the result at
                // all.
                if (sFieldText.Length > 4)
                {
                    // A numeric tag above 9 marks a data field. Because of the short-circuit,
                    // Convert.ToInt32 only runs once IsNumeric has accepted the three characters,
                    // so =LDR and other non-numeric tags go to the else branch without an
                    // exception.
                    if (helpers.IsNumeric(sFieldText.Substring(1, 3)) && Convert.ToInt32(sFieldText.Substring(1, 3)) > 9)
                    {
                        if (sFieldText.IndexOf("$") > -1)
                        {
                            // Piece 0 holds the tag and indicators and is always kept. Each later
                            // piece needs its code plus at least one character to stay. For
                            // example, "=245  10$aTitle$b$c" splits into "=245  10", "aTitle", "b"
                            // and "c", and is rebuilt as "=245  10$aTitle".
                            string[] sText = sFieldText.Split('$');
                            sFieldText = sText[0];
                            for (int i = 1; i < sText.Length; i++)
                            {
                                if (sText[i].Length >= 2)
                                {
                                    sFieldText = sFieldText + "$" + sText[i];
                                }
                            }
                            // If no subfield survived, the rebuilt text has no '$' left and the
                            // whole field is dropped.
                            if (sFieldText.IndexOf("$") == -1) { sFieldText = ""; }
                        }
                        else if (sFieldText.Length <= 8)
                        {
                            // A data field without any '$' and at most 8 characters, such as "=500
                            // ##", has tag, spaces and indicators but nothing else, so it is
                            // dropped.
                            sFieldText = "";
                        }
                    }
                    else
                    {
                        // Control fields and non-numeric tags get the same subfield cleanup when
                        // they contain '$'.
                        if (sFieldText.IndexOf("$") > -1)
                        {
                            string[] sText = sFieldText.Split('$');
                            sFieldText = sText[0];
                            for (int i = 1; i < sText.Length; i++)
                            {
                                if (sText[i].Length >= 2)
                                {
                                    sFieldText = sFieldText + "$" + sText[i];
                                }
                            }
                            if (sFieldText.IndexOf("$") == -1) { sFieldText = ""; }
                        }
                        else if (sFieldText.Length <= 6)
                        {
                            // Without '$', six characters or fewer means nothing follows the data
                            // column, as in "=001  ", so the line is dropped.
                            sFieldText = "";
                        }
                    }
                    if (sFieldText != "")
                    {
                        sw.WriteLine(sFieldText);
                        // This is set, not incremented, so repeated fields still leave lCount at
                        // 1.
                        lCount = 1;
                    }
                }
            }
            sw.Close();
            sr.Close();
            sInputStream.Close();

            return sDest;
        }

        /// <summary>
        /// Edits one subfield code in every field whose tag matches. sargs holds tag, subfield
        /// code, search text and new text. lOptions[0] is the insert mode and lOptions[1] the
        /// comparison mode. The search text chooses the kind of edit: blank replaces the whole
        /// subfield, "^b", "^e" or "^c" anchor the match at the start, at the end or anywhere, and
        /// other text is replaced.
        /// </summary>
        public string Edit_Subfield(ref string sSource, ref string[] sargs, ref int[] lOptions, out int lCount, bool isFile = true)
        {
            // Text input is written to a temporary file, edited by the file form of this same
            // method and read back. The caller gets edited text instead of a path.
            if (!isFile) { string sFile = helpers.TextToFile(sSource, FileEncoding); return helpers.FileToText(Edit_Subfield(ref sFile, ref sargs, ref lOptions, out lCount), FileEncoding); }
            string sDest = "";

            // read variables
            string sFieldText = "";
            string sNewFieldText = "";
            string sTag = "";
            string sSubfield = "";
            string sText = "";
            string sNewText = "";
            string[] sTexts;
            bool subfieldFound = false;
            int lInsertPos = lOptions[0];
            int lTextComparison = lOptions[1];
            int u = 0;
            int fieldLength = 4;

            lCount = 0;

            if (File.Exists(sSource) == false) { return ""; }

            // Fewer than four arguments gives an empty string and a zero count.
            if (sargs.Length < 4) { return ""; }

            sTag = sargs[0];
            sSubfield = sargs[1];
            sText = sargs[2];
            // Only the new text goes through helpers.Expand_Functions. The tag, code and search
            // text are used as given.
            sNewText = helpers.Expand_Functions(sargs[3]);

            if (sSubfield.IndexOf("[") > -1)
            {
                // A '[' in the subfield argument switches to positional insertion. The unchanged
                // sargs array is passed on, so Edit_Subfield_Ex sees the new text before
                // Expand_Functions.
                return Edit_Subfield_Ex(ref sSource, ref sargs, ref lOptions, out lCount);
            }
            string sField = sTag;
            // A '*' cuts the tag down to a prefix. For example, "=24*" gives fieldLength 3 and
            // sField "=24", which matches any line starting with "=24".
            if (sTag.ToLower().IndexOf("*") > -1)
            {
                fieldLength = sTag.ToLower().IndexOf("*");
                sField = sTag.Substring(0, fieldLength);
            }
            sDest = helpers.GenerateTempFile();
            Stream sInputStream = new FileStream(sSource, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(sInputStream, FileEncoding);
            new System.Text.UTF8Encoding(false);
            StreamWriter sw = new StreamWriter(sDest, false, FileEncoding);

            // recCount counts =LDR or =000 lines, so it is the one-based number of the current
            // record and is only used in log entries.
            long recCount = 0;
            int lCurrentCount = 0;

            while (sr.Peek() > -1)
            {
                sFieldText = sr.ReadLine();
                if (sFieldText.ToLower().StartsWith("=ldr") || sFieldText.ToLower().StartsWith("=000"))
                {
                    recCount++;
                }

                if (sFieldText.Trim().Length == 0) { sFieldText = ""; sw.WriteLine(sFieldText); continue; }

                // Only the first fieldLength characters are compared, case-sensitively. With no
                // wildcard this is the full "=" plus three-character tag.
                if (sFieldText.Substring(0, fieldLength) == sField)
                {
                    // The count before this field is remembered, so the field is logged only if
                    // this field's edits raised lCount.
                    lCurrentCount = lCount;

                    // A field without '$' is a control field. It is edited as raw text from column
                    // 6, and anchors are read differently from subfield edits.
                    if (sFieldText.IndexOf("$") > -1)
                    {
                        // Piece 0 is the tag part and starts with '=', so only real subfields can
                        // match a subfield code.
                        sTexts = sFieldText.Split('$');
                        for (int i = 0; i < sTexts.Length; i++)
                        {
                            // An empty piece, as produced by "$$", ends the scan of this field.
                            // Pieces after it are left as they are.
                            if (sTexts[i].Length < 1) { break; }

                            // When lInsertPos is 102 or more, existing subfields are neither
                            // edited nor marked as found. Only the adding step after the loop can
                            // change the field then.
                            if (sTexts[i].Substring(0, 1) == sSubfield && lInsertPos < 102)
                            {
                                // Blank search text replaces the whole content after the code. For
                                // example, "aOld" becomes "aNew". Under ADD_IF_NOT_PRESENT the
                                // subfield is only recorded as found, so nothing is added later.
                                if (sText.Trim().Length == 0)
                                {
                                    if (lInsertPos != meedit60.ADD_IF_NOT_PRESENT) { sTexts[i] = sTexts[i].Substring(0, 1) + sNewText; lCount = lCount + 1; }
                                    subfieldFound = true;
                                }
                                else
                                {
                                    if (lInsertPos != meedit60.ADD_IF_NOT_PRESENT)
                                    {
                                        // The first two characters of the search text pick the
                                        // anchor. Search text shorter than two characters is used
                                        // whole and falls to the default case.
                                        string compareType = "";

                                        if (sText.Length >= 2)
                                        {
                                            compareType = sText.Substring(0, 2);
                                        }
                                        else
                                        {
                                            compareType = sText;
                                        }

                                        switch (compareType)
                                        {
                                            case "^b":
                                                // Search text that is only "^b", or "^b" followed by
                                                // spaces, counts as having no anchor text, and the
                                                // new text is put in front of the content at 233.
                                                if (sText.Trim().Length > 2)
                                                {
                                                    // TextCompare.binary gives a case-sensitive
                                                    // StartsWith on the content after the code.
                                                    if (lTextComparison == Convert.ToInt32(TextCompare.binary))
                                                    {
                                                        if (sTexts[i].Substring(1).StartsWith(sText.Substring(2)))
                                                        {
                                                            // The new text goes right after the subfield code.
                                                            // sText.Length - 1 covers the subfield code plus the
                                                            // search text without its "^b" prefix, so that many
                                                            // characters are dropped from the start of the
                                                            // piece. For example, "^bThe " on "aThe cat" with
                                                            // new text "A " gives "aA cat".
                                                            sTexts[i] = sTexts[i].Substring(0, 1) + sNewText + sTexts[i].Substring(sText.Length - 1);
                                                            lCount = lCount + 1;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // In the other modes the content is lowercased
                                                        // before StartsWith.
                                                        if (sTexts[i].Substring(1).ToLower().StartsWith(sText.Substring(2)))
                                                        {
                                                            sTexts[i] = sTexts[i].Substring(0, 1) + sNewText + sTexts[i].Substring(sText.Length - 1);
                                                            lCount = lCount + 1;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    sTexts[i] = sTexts[i].Substring(0, 1) + sNewText + sTexts[i].Substring(1);
                                                    lCount = lCount + 1;
                                                }
                                                break;
                                            // "^e" works like "^b" at the other end. The matched
                                            // tail is cut off and replaced. For example, "aThe
                                            // cat." with "^e." and new text "!" gives "aThe cat!".
                                            case "^e":
                                                if (sText.Trim().Length > 2)
                                                {
                                                    if (lTextComparison == Convert.ToInt32(TextCompare.binary))
                                                    {
                                                        if (sTexts[i].Substring(1).EndsWith(sText.Substring(2)))
                                                        {
                                                            sTexts[i] = sTexts[i].Substring(0, sTexts[i].Length - sText.Substring(2).Length) + sNewText;
                                                            lCount = lCount + 1;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (sTexts[i].Substring(1).ToLower().EndsWith(sText.Substring(2)))
                                                        {
                                                            sTexts[i] = sTexts[i].Substring(0, sTexts[i].Length - sText.Substring(2).Length) + sNewText;
                                                            lCount = lCount + 1;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // With no text after "^e", the new text is added at
                                                    // the end of the subfield.
                                                    sTexts[i] = sTexts[i] + sNewText;
                                                    lCount = lCount + 1;
                                                }
                                                break;
                                            // "^c" tests whether the content contains the text.
                                            case "^c":
                                                if (sText.Trim().Length > 2)
                                                {
                                                    if (lTextComparison == Convert.ToInt32(TextCompare.binary))
                                                    {
                                                        if (sTexts[i].Substring(1).IndexOf(sText.Substring(2)) > -1)
                                                        {
                                                            // The whole piece, code included, becomes the new
                                                            // text. After the join, whatever the new text starts
                                                            // with is read as the subfield code.
                                                            sTexts[i] = sNewText;
                                                            lCount = lCount + 1;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (sTexts[i].Substring(1).ToLower().IndexOf(sText.Substring(2)) > -1)
                                                        {
                                                            sTexts[i] = sNewText;
                                                            lCount = lCount + 1;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    sTexts[i] = sNewText;
                                                    lCount = lCount + 1;
                                                }
                                                break;
                                            default:

                                                // Plain search text under binary comparison replaces
                                                // every occurrence in the whole piece, the code
                                                // character included. For example, "our" to "or"
                                                // turns "aColour" into "aColor".
                                                if (lTextComparison == Convert.ToInt32(TextCompare.binary))
                                                {
                                                    if (sTexts[i].IndexOf(sText) > -1)
                                                    {
                                                        sTexts[i] = sTexts[i].Replace(sText, sNewText);
                                                        lCount = lCount + 1;
                                                    }
                                                }
                                                else if (lTextComparison == Convert.ToInt32(TextCompare.text))
                                                {
                                                    // Text comparison changes only the first match. It
                                                    // is found in lowercase and then cut out of the
                                                    // original, so the casing of the rest is kept. For
                                                    // example, "cat" to "dog" on "aThe CAT and cat"
                                                    // finds index 5 and gives "aThe dog and cat".
                                                    if (sTexts[i].ToLower().IndexOf(sText.ToLower()) > -1)
                                                    {
                                                        u = sTexts[i].ToLower().IndexOf(sText.ToLower());
                                                        sTexts[i] = sTexts[i].Remove(u, sText.Length);
                                                        sTexts[i] = sTexts[i].Insert(u, sNewText);
                                                        lCount = lCount + 1;
                                                    }
                                                }
                                                else if (lTextComparison == Convert.ToInt32(TextCompare.regex))
                                                {
                                                    // Regex mode runs the pattern over the whole piece,
                                                    // code included. lCount rises by one for each
                                                    // subfield with the right code, whether or not the
                                                    // pattern matched.
                                                    if (sNewText.IndexOf("ucase") == -1 && sNewText.IndexOf("lcase") == -1 && sNewText.IndexOf("titlecase") == -1)
                                                    {
                                                        Regex objf = new Regex(sText);
                                                        sTexts[i] = objf.Replace(sTexts[i], sNewText);
                                                        lCount = lCount + 1;
                                                    }
                                                    else
                                                    {
                                                        // New text that names ucase, lcase or titlecase is
                                                        // handled by helpers.specialRegExtensions. It
                                                        // returns the edited piece and its own count through
                                                        // sc.
                                                        int sc = 0;
                                                        sTexts[i] = helpers.specialRegExtensions(sTexts[i], sText, sNewText, out sc);
                                                        lCount = lCount + sc;
                                                    }
                                                }

                                                break;
                                        }
                                    }
                                    // Any piece with the right code is marked found here, under
                                    // every mode, even when its text did not match. This is what
                                    // stops ADD_IF_NOT_PRESENT from adding a second copy.
                                    subfieldFound = true;
                                }
                            }
                        }
                        // The new subfield goes after the last existing piece, which puts it at
                        // the end of the field. For example, "=245  10$aTitle" with code b and new
                        // text "Sub" becomes "=245  10$aTitle$bSub".
                        if (subfieldFound == false && lInsertPos == meedit60.ADD_IF_NOT_PRESENT) { sTexts[sTexts.GetUpperBound(0)] = sTexts[sTexts.GetUpperBound(0)] + "$" + sSubfield + sNewText; lCount = lCount + 1; }
                        else if (lInsertPos == meedit60.NEW_SUBFIELD_ONLY) { sTexts[sTexts.GetUpperBound(0)] = sTexts[sTexts.GetUpperBound(0)] + "$" + sSubfield + sNewText; lCount = lCount + 1; }
                        // The flag is cleared per field, so one field's match never stops an
                        // addition to the next.
                        subfieldFound = false;
                        // Rejoining with '$' gives back the separators that Split removed.
                        sNewFieldText = string.Join("$", sTexts);
                        if (lCount > lCurrentCount)
                        {
                            helpers.LogString(recCount.ToString(), sFieldText, sNewFieldText, "Edit Subfield");
                        }
                        sw.WriteLine(sNewFieldText);
                    }
                    else
                    {
                        // A field without '$' is edited as a whole line, not as subfields.
                        string compareType = "";
                        string logCurrentField = sFieldText;

                        // For search text of three or more characters the switch looks at what
                        // follows the first two characters. So "^b" and "^e" act as anchors here
                        // only when they are the whole search text, or when they follow two other
                        // characters.
                        if (sText.Length >= 3)
                        {
                            compareType = sText.Substring(2);
                        }
                        else
                        {
                            compareType = sText;
                        }

                        switch (compareType)
                        {
                            case "^b":
                                // The new text is inserted at column 6, where the data begins.
                                sFieldText = sFieldText.Substring(0, 6) + sNewText + sFieldText.Substring(6);
                                helpers.LogString(recCount.ToString(), logCurrentField, sFieldText, "Edit Subfield");
                                lCount = lCount + 1;
                                break;
                            // Appending at the end is logged but does not raise lCount.
                            case "^e":
                                sFieldText = sFieldText + sNewText;
                                helpers.LogString(recCount.ToString(), logCurrentField, sFieldText, "Edit Subfield");
                                break;
                            default:
                                if (sText.Trim().Length == 0)
                                {
                                    // Empty search text replaces everything from column 6 on with
                                    // the new text. This change is neither logged nor counted.
                                    sFieldText = sFieldText.Substring(0, 6) + sNewText;
                                }
                                else
                                {
                                    // A plain replace changes every case-sensitive occurrence in
                                    // the whole line, tag included. It is logged and counted even
                                    // when the text does not occur.
                                    sFieldText = sFieldText.Replace(sText, sNewText);
                                    helpers.LogString(recCount.ToString(), logCurrentField, sFieldText, "Edit Subfield");
                                    lCount = lCount + 1;
                                }
                                break;
                        }

                        sw.WriteLine(sFieldText);
                    }
                }
                else
                {
                    // Lines of other tags pass through unchanged.
                    sw.WriteLine(sFieldText);
                }
            }
            // The result path is returned even when nothing changed.
            sr.Close();
            sw.Close();
            sInputStream.Close();

            return sDest;
        }

        /// <summary>
        /// Inserts new text at a position found from neighbouring subfields. sargs[1] looks like
        /// "[a,b,^c,d]": codes before the first '^' entry are the subfields to anchor on, and that
        /// entry plus the ones after it are the codes that end the anchor text. sargs[2] is a set
        /// of characters trimmed from the end of the anchor text, and sargs[3] is the text to
        /// insert. For example, "=245  10$aTitle /$cAuthor." with "[a,^c]", " /" and "$bSub" gives
        /// "=245  10$aTitle$bSub /$cAuthor.".
        /// </summary>
        public string Edit_Subfield_Ex(ref string sSource, ref string[] sargs, ref int[] lOptions, out int lCount, bool isFile = true)
        {
            // Text input goes through a temporary file, just as in Edit_Subfield.
            if (!isFile) { string sFile = helpers.TextToFile(sSource, FileEncoding); return helpers.FileToText(Edit_Subfield_Ex(ref sFile, ref sargs, ref lOptions, out lCount), FileEncoding); }
            string sDest = "";

            // This method does not check that the source exists or that sargs has four entries, so
            // it relies on its caller for both.
            string sTag = sargs[0];
            string sControlSubfield = sargs[1];
            string sTextToFind = sargs[2];
            string sNewText = sargs[3];
            int lInsertPos = lOptions[0];

            string sFieldText = "";

            string[] sTextToFindArray;
            string[] sControlSubfieldArray;
            string[] sSubfieldsToCheck;
            int i = 0;
            int j = 0;
            int fieldLength = 4;
            bool isWildCard = false;
            bool isRemapped = false;
            bool isMapped = false;
            string sSubfieldText = "";
            string sField = sTag;
            ArrayList sTempArray = new ArrayList();
            int controlSFPos = -1;
            long recCount = 0;

            // A '*' in the tag limits the comparison to the prefix before it, just as in
            // Edit_Subfield.
            if (sTag.ToLower().IndexOf("*") > -1)
            {
                fieldLength = sTag.ToLower().IndexOf("*");
                sField = sTag.Substring(0, fieldLength);
            }

            lCount = 0;

            //control subfield(s)
            if (sTextToFind.Length > 0)
            {
                // Each character of the search text becomes one entry, so " /" is the set of a
                // space and a slash. A non-empty set turns on the trimming at 557.
                for (i = 0; i < sTextToFind.Length; i++)
                {
                    sTempArray.Add(sTextToFind.Substring(i, 1));
                    isWildCard = true;
                }

                sTextToFindArray = new string[sTempArray.Count];
                sTempArray.ToArray().CopyTo(sTextToFindArray, 0);
                sTempArray.Clear();
            }
            else
            {
                sTextToFindArray = new string[1];
                sTextToFindArray[0] = "";
            }

            // A leading '$' and the brackets are removed, so "$[a,^c]" and "[a,^c]" both give
            // "a,^c".
            if (sControlSubfield.StartsWith("$"))
            {
                sControlSubfield = sControlSubfield.Substring(1);
            }
            sControlSubfield = sControlSubfield.Replace("[", "");
            sControlSubfield = sControlSubfield.Replace("]", "");

            //map subfields
            string[] subfieldsToMap = sControlSubfield.Split(',');
            // The first entry starting with '^' sets controlSFPos. That entry, without its '^',
            // and every entry after it go into the end-code list. For example, "a,b,^c,d" gives
            // end codes c and d, and controlSFPos is 2.
            for (i = 0; i < subfieldsToMap.Length; i++)
            {
                if (subfieldsToMap[i].Substring(0, 1) == "^")
                {
                    if (controlSFPos == -1) { controlSFPos = i; }
                    sTempArray.Add(subfieldsToMap[i].Substring(1));
                    isMapped = true;
                }
                else
                {
                    if (controlSFPos > -1)
                    {
                        sTempArray.Add(subfieldsToMap[i]);
                        isMapped = true;
                    }
                }
            }

            // With no '^' entry the end-code list holds just an empty string, and isMapped stays
            // false so that list is never searched.
            if (isMapped == true)
            {
                sControlSubfieldArray = new string[sTempArray.Count];
                sTempArray.ToArray().CopyTo(sControlSubfieldArray, 0);
                sTempArray.Clear();
            }
            else
            {
                sControlSubfieldArray = new string[1];
                sControlSubfieldArray[0] = "";
                isMapped = false;
            }

            // The entries before the '^' are the anchor subfields, here a and b. When there are
            // none, a single empty code is used. Its search string is then just "$", which finds
            // the first subfield of the field.
            if (controlSFPos > 0)
            {
                sSubfieldsToCheck = new string[controlSFPos];
                for (i = 0; i < sSubfieldsToCheck.Length; i++)
                {
                    sSubfieldsToCheck[i] = subfieldsToMap[i];
                }
            }
            else
            {
                sSubfieldsToCheck = new string[1];
                sSubfieldsToCheck[0] = "";
            }

            sDest = helpers.GenerateTempFile();
            Stream sInputStream = new FileStream(sSource, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(sInputStream, FileEncoding);
            new System.Text.UTF8Encoding(false);
            StreamWriter sw = new StreamWriter(sDest, false, FileEncoding);

            int lCurrentCount = 0;
            bool matchedFound = false;
            string logCurrentField = "";

            while (sr.Peek() > -1)
            {
                sFieldText = sr.ReadLine();
                logCurrentField = sFieldText;
                if (sFieldText.ToLower().StartsWith("=ldr") || sFieldText.ToLower().StartsWith("=000"))
                {
                    recCount++;
                }

                if (sFieldText.Trim().Length == 0) { sw.WriteLine(""); continue; }
                if (sFieldText.Substring(0, fieldLength) == sField)
                {
                    lCurrentCount = lCount;
                    // Anchors are tried from the last listed to the first. Every path except the
                    // continue at 570 ends with break, so only one anchor is used per field.
                    for (i = sSubfieldsToCheck.Length - 1; i > -1; i--)
                    {
                        if (sFieldText.IndexOf("$" + sSubfieldsToCheck[i]) > -1)
                        {
                            // The anchor text runs from the anchor's '$' to the end of the line,
                            // so it still holds the later subfields until an end code cuts it.
                            sSubfieldText = sFieldText.Substring(sFieldText.IndexOf("$" + sSubfieldsToCheck[i]));
                            if (isMapped)
                            {
                                matchedFound = false;

                                // End codes are also tried from the last listed, and the first one
                                // found in the anchor text wins. This is not necessarily the one
                                // closest to the anchor.
                                for (j = sControlSubfieldArray.Length - 1; j > -1; j--)
                                {
                                    if (sSubfieldText.IndexOf("$" + sControlSubfieldArray[j]) > -1)
                                    {
                                        // At index 1 or more the anchor text is cut just before
                                        // that end code.
                                        if ((sSubfieldText.IndexOf("$" + sControlSubfieldArray[j]) - 1) >= 0)
                                        {
                                            sSubfieldText = sSubfieldText.Substring(0, sSubfieldText.IndexOf("$" + sControlSubfieldArray[j]));
                                        }
                                        else
                                        {
                                            // At index 0 the end code is the anchor's own code, so
                                            // no anchor text is left, and the insertion goes
                                            // before the anchor subfield.
                                            sSubfieldText = "";
                                        }
                                        matchedFound = true;
                                        break;
                                    }
                                }
                            }
                            if (isWildCard)
                            {
                                string sws = String.Join("", sTextToFindArray);
                                // Trailing characters from the set are cut off one at a time. For
                                // example, "$aTitle /" loses the '/' and then the space and
                                // becomes "$aTitle", so the new text lands before the punctuation.
                                while (sSubfieldText.Length > 0 && sws.LastIndexOf(sSubfieldText.Substring(sSubfieldText.Length - 1, 1)) > -1)
                                {
                                    sSubfieldText = sSubfieldText.Substring(0, sSubfieldText.Length - 1);
                                }
                            }
                            if (lInsertPos == meedit60.ADD_IF_NOT_PRESENT)
                            {
                                if (sNewText.IndexOf("$") > -1)
                                {
                                    // When the new text holds a subfield, the '$' and its code are
                                    // taken. For example, "$bSub" gives "$b".
                                    string sfText = sNewText.Substring(sNewText.IndexOf("$"), 2);
                                    // If that subfield is already in the field, this anchor is
                                    // skipped and the loop goes on to the next anchor code.
                                    if (sFieldText.IndexOf(sfText) != -1) { continue; }

                                    if (sSubfieldText.Trim().Length == 0)
                                    {
                                        if (matchedFound == true)
                                        {
                                            // With an empty anchor text and a found end code, the
                                            // new text is put directly in front of the anchor's
                                            // '$'.
                                            sFieldText = sFieldText.Substring(0, sFieldText.IndexOf("$" + sSubfieldsToCheck[i])) + sNewText + sFieldText.Substring(sFieldText.IndexOf("$" + sSubfieldsToCheck[i]));
                                        }
                                        else
                                        {
                                            // With no end code found and nothing left after
                                            // trimming, the new text goes to the end of the line.
                                            sFieldText = sFieldText + sNewText;
                                        }
                                    }
                                    else
                                    {
                                        // Replace changes every occurrence of the anchor text in
                                        // the line, and puts the new text straight after each one.
                                        sFieldText = sFieldText.Replace(sSubfieldText, sSubfieldText + sNewText);
                                    }
                                    lCount = lCount + 1;
                                    break;
                                }
                                if (sSubfieldText.Trim().Length == 0)
                                {
                                    if (matchedFound == true)
                                    {
                                        sFieldText = sFieldText.Substring(0, sFieldText.IndexOf("$" + sSubfieldsToCheck[i])) + sNewText + sFieldText.Substring(sFieldText.IndexOf("$" + sSubfieldsToCheck[i]));
                                    }
                                    else
                                    {
                                        sFieldText = sFieldText + sNewText;
                                    }
                                }
                                else
                                {
                                    sFieldText = sFieldText.Replace(sSubfieldText, sSubfieldText + sNewText);
                                }
                                lCount = lCount + 1;
                                break;
                            }
                            else
                            {
                                if (sSubfieldText.Trim().Length == 0)
                                {
                                    if (matchedFound == true)
                                    {
                                        sFieldText = sFieldText.Substring(0, sFieldText.IndexOf("$" + sSubfieldsToCheck[i])) + sNewText + sFieldText.Substring(sFieldText.IndexOf("$" + sSubfieldsToCheck[i]));
                                    }
                                    else
                                    {
                                        sFieldText = sFieldText + sNewText;
                                    }
                                }
                                else
                                {
                                    sFieldText = sFieldText.Replace(sSubfieldText, sSubfieldText + sNewText);
                                }
                                lCount = lCount + 1;
                                break;
                            }
                        }
                    }
                    // The field is logged only if the insertion raised lCount for this field.
                    if (lCount > lCurrentCount) { 
                        helpers.LogString(recCount.ToString(), logCurrentField, sFieldText, "Edit Subfield");
                    }
                    sw.WriteLine(sFieldText);
                }
                else
                {
                    sw.WriteLine(sFieldText);
                }
            }
            sr.Close();
            sw.Close();
            sInputStream.Close();

            return sDest;
        }

        /// <summary>
        /// Overwrites characters of a fixed-position field. sargs holds tag, position, expected
        /// text and new text. The position is "start:length" or a single start index counted from
        /// column 6. With no position, the expected text becomes "^b", "^e" or a search string
        /// instead. Each changed line is rebuilt as its four-character tag, two spaces and the
        /// data, so columns 4 and 5 always come out as spaces.
        /// </summary>
        public string Edit_ControlField(ref string sSource, ref string[] sargs, out int lCount, bool isFile = true)
        {
            if (!isFile) { string sFile = helpers.TextToFile(sSource, FileEncoding); return helpers.FileToText(Edit_ControlField(ref sFile, ref sargs, out lCount), FileEncoding); }
            string sTag = sargs[0];
            string sInsertPosition = sargs[1];
            string sText = sargs[2];
            string sNewText = sargs[3];

            string sDest = helpers.GenerateTempFile();
            string sFieldText = "";
            string sFieldData = "";

            string sField = sTag;
            string sExistingText = "";
            int lStart = 0;
            int lLength = 0;
            int fieldLength = 4;

            lCount = 0;
            // Here the tag wildcard is 'x', matched in either case. For example, "=00x" gives
            // sField "=00", which matches =001 through =009.
            if (sTag.ToLower().IndexOf("x") > -1)
            {
                fieldLength = sTag.ToLower().IndexOf("x");
                sField = sTag.Substring(0, fieldLength);
            }



            Stream sInputStream = new FileStream(sSource, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(sInputStream, FileEncoding);
            new System.Text.UTF8Encoding(false);
            Stream sOutputStream = new FileStream(sDest, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(sOutputStream, FileEncoding);
            int lCurrentCount = 0;
            string logOldField = "";

            long recCount = 0;

            while (sr.Peek() > -1)
            {
                sFieldText = sr.ReadLine();
                logOldField = sFieldText;
                if (sFieldText.ToLower().StartsWith("=ldr") || sFieldText.ToLower().StartsWith("=000"))
                {
                    recCount++;
                }

                if (sFieldText.Trim().Length == 0) { sw.WriteLine(""); continue; }
                if (sFieldText.Substring(0, fieldLength) == sField)
                {
                    lCurrentCount = lCount;
                    // The line is rebuilt from sTag, so with a wildcard tag sTag takes this field's
                    // own tag.
                    sTag = sFieldText.Substring(0, 4);
                    // Everything from column 6 on is treated as data, and the start index counts
                    // from there.
                    sFieldData = sFieldText.Substring(6);
                    if (sInsertPosition.IndexOf(":") > -1)
                    {
                        // Both parts go through Convert.ToInt32, so a non-numeric part throws a
                        // FormatException.
                        string[] sTest = sInsertPosition.Split(':');
                        lStart = Convert.ToInt32(sTest[0]);
                        lLength = Convert.ToInt32(sTest[1]);

                        // A field too short for the whole range is left untouched and not counted.
                        if (sFieldData.Length >= lStart + lLength)
                        {
                            sExistingText = sFieldData.Substring(lStart, lLength);
                            // Blank expected text always replaces. Otherwise the old characters
                            // must equal the expected text, ignoring case. The new text may be
                            // longer or shorter and then shifts the rest. For example, "7:3" with
                            // new text "xyz" turns "=008  abcdefghij" into "=008  abcdefgxyz".
                            if (sText.Trim().Length == 0)
                            {
                                sFieldData = sFieldData.Remove(lStart, sExistingText.Length);
                                sFieldData = sFieldData.Insert(lStart, sNewText);
                                sFieldText = sTag + "  " + sFieldData;
                                lCount = lCount + 1;
                            }
                            else if (sExistingText.ToLower() == sText.ToLower())
                            {
                                sFieldData = sFieldData.Remove(lStart, sExistingText.Length);
                                sFieldData = sFieldData.Insert(lStart, sNewText);
                                sFieldText = sTag + "  " + sFieldData;
                                lCount = lCount + 1;
                            }
                        }
                    }
                    else
                    {
                        if (sInsertPosition.Trim() != "")
                        {
                            lStart = Convert.ToInt32(sInsertPosition);
                            // A single index means one character.
                            lLength = 1;
                            if (sFieldData.Length >= lStart + lLength)
                            {
                                sExistingText = sFieldData.Substring(lStart, lLength);
                                // This branch checks the raw length, so an expected text of one
                                // space is compared with the character, while the range branch
                                // treats a blank text as empty.
                                if (sText.Length == 0)
                                {
                                    sFieldData = sFieldData.Remove(lStart, 1);
                                    sFieldData = sFieldData.Insert(lStart, sNewText);
                                    sFieldText = sTag + "  " + sFieldData;
                                    lCount = lCount + 1;
                                }
                                else if (sExistingText.ToLower() == sText.ToLower())
                                {
                                    sFieldData = sFieldData.Remove(lStart, 1);
                                    sFieldData = sFieldData.Insert(lStart, sNewText);
                                    sFieldText = sTag + "  " + sFieldData;
                                    lCount = lCount + 1;
                                }
                            }
                        }
                        else
                        {
                            // With no position and no search text there is nothing to do. The
                            // method stops here, closes its files and returns "".
                            if (sText.Length == 0)
                            {
                                lCount = 0;
                                sw.Close();
                                sr.Close();
                                sInputStream.Close();
                                sOutputStream.Close();
                                return "";
                            }
                            else
                            {
                                // "^b" and "^e" put the new text in front of the data or after it,
                                // in every matching field.
                                if (sText == "^b")
                                {
                                    sFieldData = sNewText + sFieldData;
                                    sFieldText = sTag + "  " + sFieldData;
                                    lCount = lCount + 1;
                                }
                                else if (sText == "^e")
                                {
                                    sFieldData = sFieldData + sNewText;
                                    sFieldText = sTag + "  " + sFieldData;
                                    lCount = lCount + 1;
                                }
                                else
                                {
                                    // Any other text is replaced everywhere in the data,
                                    // case-sensitively.
                                    if (sFieldData.IndexOf(sText) > -1)
                                    {
                                        sFieldData = sFieldData.Replace(sText, sNewText);
                                        sFieldText = sTag + "  " + sFieldData;
                                        lCount = lCount + 1;
                                    }
                                }
                            }

                        }
                    }

                    // The log gets the line as read and the rebuilt line.
                    if (lCount > lCurrentCount)
                    {
                        helpers.LogString(recCount.ToString(), logOldField, sFieldText, "Edit Subfield");
                    }
                    sw.WriteLine(sFieldText);
                }
                else
                {
                    sw.WriteLine(sFieldText);
                }
            }

            sw.Close();
            sr.Close();
            sInputStream.Close();
            sOutputStream.Close();

            return sDest;
        }

        /// <summary>
        /// Deletes text from one subfield code in matching fields. When the search text is blank,
        /// the whole subfield goes. A subfield with nothing left but its code is removed, and a
        /// field with no subfields left is dropped. lOptions[1] chooses binary, regex or text
        /// comparison.
        /// </summary>
        public string Remove_Subfield_Text(ref string sSource, ref string[] sargs, ref int[] lOptions, out int lCount, bool isFile = true)
        {
            if (!isFile) { string sFile = helpers.TextToFile(sSource, FileEncoding); return helpers.FileToText(Remove_Subfield_Text(ref sFile, ref sargs, ref lOptions, out lCount), FileEncoding); }
            string sTag = sargs[0];
            string sSubfield = sargs[1];
            string sText = sargs[2];
            int lTextComparison = lOptions[1];

            string sDest = helpers.GenerateTempFile();
            string sFieldText = "";
            string sField = sTag;
            string[] sTexts;
            int lSubfieldCount = 0;
            int fieldlength = 4;

            // The tag wildcard is 'x', as in Edit_ControlField.
            if (sTag.ToLower().IndexOf("x") > -1)
            {
                fieldlength = sTag.ToLower().IndexOf("x");
                sField = sTag.Substring(0, fieldlength);
            }

            lCount = 0;

            Stream sInputStream = new FileStream(sSource, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(sInputStream, FileEncoding);
            new System.Text.UTF8Encoding(false);
            Stream sOutputStream = new FileStream(sDest, FileMode.Open, FileAccess.Write);
            StreamWriter sw = new StreamWriter(sOutputStream, FileEncoding);
            int lCurrentCount = 0;
            long recCount = 0;
            string logCurrentField = "";

            while (sr.Peek() > -1)
            {
                sFieldText = sr.ReadLine();
                logCurrentField = sFieldText;
                if (sFieldText.ToLower().StartsWith("=ldr") || sFieldText.ToLower().StartsWith("=000"))
                {
                    recCount++;
                }

                if (sFieldText.Trim().Length == 0) { sw.WriteLine(""); continue; }
                if (sFieldText.Substring(0, fieldlength) == sField)
                {
                    lCurrentCount = lCount;

                    if (sFieldText.IndexOf("$") > -1)
                    {
                        // lSubfieldCount counts the pieces changed in this field and decides
                        // whether the field is rebuilt.
                        lSubfieldCount = 0;
                        sTexts = sFieldText.Split('$');
                        for (int i = 0; i < sTexts.Length; i++)
                        {
                            // Piece 0 starts with '=', so only real subfields can match.
                            if (sTexts[i].Substring(0, 1) == sSubfield)
                            {
                                if (sText.Trim().Length > 0)
                                {
                                    if (lTextComparison == Convert.ToInt32(TextCompare.binary))
                                    {
                                        // Binary mode removes every case-sensitive occurrence from
                                        // the whole piece, code included.
                                        if (sTexts[i].IndexOf(sText) > -1)
                                        {
                                            sTexts[i] = sTexts[i].Replace(sText, "");
                                            // A piece left with fewer than two characters holds at
                                            // most its code. It becomes the marker "|", which the
                                            // join below removes together with its '$'.
                                            if (sTexts[i].Length < 2) { sTexts[i] = "|"; }
                                            lSubfieldCount++;
                                            lCount = lCount + 1;
                                        }
                                    }
                                    else if (lTextComparison == Convert.ToInt32(TextCompare.regex))
                                    {
                                        // Regex mode ignores case. lCount grows by the number of
                                        // matches, and by one more when there was any match.
                                        Regex objf = new Regex(sText, RegexOptions.IgnoreCase);
                                        MatchCollection match = objf.Matches(sTexts[i]);
                                        lCount = lCount + match.Count;
                                        if (match.Count > 0)
                                        {
                                            sTexts[i] = objf.Replace(sTexts[i], "");
                                            if (sTexts[i].Length < 2) { sTexts[i] = "|"; }
                                            lSubfieldCount++;
                                            lCount = lCount + 1;
                                        }
                                    }
                                    else
                                    {
                                        // Text mode first checks in lowercase that the text
                                        // occurs, then lets FindReplace.ReplaceEx remove it.
                                        if (sTexts[i].ToLower().IndexOf(sText.ToLower()) > -1)
                                        {
                                            FindReplace replaceObj = new FindReplace();
                                            sTexts[i] = replaceObj.ReplaceEx(sTexts[i], sText, "");
                                            if (sTexts[i].Length < 2) { sTexts[i] = "|"; }
                                            lSubfieldCount++;
                                            lCount = lCount + 1;
                                        }
                                    }
                                }
                                else
                                {
                                    // With a blank search text, every subfield with the code is
                                    // marked for removal.
                                    sTexts[i] = "|";
                                    lSubfieldCount++;
                                    lCount = lCount + 1;
                                }
                            }
                        }
                        if (lSubfieldCount > 0)
                        {
                            sFieldText = string.Join("$", sTexts);
                            // Joining and then removing "$|" takes out each marked piece with its
                            // separator. For example, "=500  ##$aNote$|" becomes "=500  ##$aNote".
                            // A real subfield whose code is '|' would be removed the same way.
                            sFieldText = sFieldText.Replace("$|", "");
                        }
                        // Only fields that still hold a '$' are written, so fields left empty by
                        // the removal are dropped. A field without subfields is written as it is.
                        if (sFieldText.IndexOf("$") > -1)
                        {
                            sw.WriteLine(sFieldText);
                        }
                    }
                    else
                    {
                        sw.WriteLine(sFieldText);
                    }
                    // The log shows the line after removal, even when the field itself was
                    // dropped.
                    if (lCount > lCurrentCount)
                    {
                        helpers.LogString(recCount.ToString(), logCurrentField, sFieldText, "Edit Subfield (Remove Text)");
                    }
                }
                else
                {
                    sw.WriteLine(sFieldText);
                }
            }

            sr.Close();
            sw.Close();
            sInputStream.Close();
            sOutputStream.Close();

            return sDest;
        }

        /// <summary>
        /// Removes whole subfields with one code. With a search text, only subfields containing it
        /// are removed. lOptions[2], when present, turns on removeAllFound. The first matching
        /// subfield is then kept, and later pieces are removed instead: those containing the text,
        /// or, when the search text is blank, exact copies of it.
        /// </summary>
        public string Remove_Subfield(ref string sSource, ref string[] sargs, ref int[] lOptions, out int lCount, bool isFile = true)
        {
            if (!isFile) { string sFile = helpers.TextToFile(sSource, FileEncoding); return helpers.FileToText(Remove_Subfield(ref sFile, ref sargs, ref lOptions, out lCount), FileEncoding); }
            
            string sTag = sargs[0];
            string sSubfield = sargs[1];
            string sText = sargs[2];
            int lTextComparison = lOptions[1];
            bool removeAllFound = false;
            // The third option is optional, so two-element option arrays still work. Any non-zero
            // value turns it on.
            if (lOptions.Length >= 3)
            {
                removeAllFound = Convert.ToBoolean(lOptions[2]);
            }

            string sDest = helpers.GenerateTempFile();
            string sFieldText = "";
            string sField = sTag;
            string[] sTexts;
            int lSubfieldCount = 0;
            int fieldLength = 4;

            if (sTag.ToLower().IndexOf("x") > -1)
            {
                fieldLength = sTag.ToLower().IndexOf("x");
                sField = sTag.Substring(0, fieldLength);
            }

            lCount = 0;

            Stream sInputStream = new FileStream(sSource, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(sInputStream, FileEncoding);
            new System.Text.UTF8Encoding(false);
            Stream sOutputStream = new FileStream(sDest, FileMode.Open, FileAccess.Write);
            StreamWriter sw = new StreamWriter(sOutputStream, FileEncoding);
            long recCount = 0;
            int lCurrentCount = 0;
            string logCurrentField = "";

            while (sr.Peek() > -1)
            {
                sFieldText = sr.ReadLine();
                logCurrentField = sFieldText;
                if (sFieldText.ToLower().StartsWith("=ldr") || sFieldText.ToLower().StartsWith("=000"))
                {
                    recCount++;
                }

                if (sFieldText.Trim().Length == 0) { sw.WriteLine(""); continue; }
                if (sFieldText.Substring(0, fieldLength) == sField)
                {
                    lCurrentCount = lCount;
                    if (sFieldText.IndexOf("$") > -1)
                    {
                        lSubfieldCount = 0;
                        sTexts = sFieldText.Split('$');
                        for (int i = 0; i < sTexts.Length; i++)
                        {
                            if (sTexts[i].Substring(0, 1) == sSubfield)
                            {
                                
                                if (sText.Trim().Length > 0)
                                {
                                    if (lTextComparison == Convert.ToInt32(TextCompare.binary))
                                    {
                                        if (sTexts[i].IndexOf(sText) > -1)
                                        {
                                            // Without removeAllFound, each matching subfield is
                                            // marked for removal and counted on its own.
                                            if (removeAllFound == false)
                                            {
                                                sTexts[i] = "|";
                                                lSubfieldCount++;
                                                lCount = lCount + 1;
                                            }
                                            else if (removeAllFound == true)
                                            {
                                                // sCount holds the marks made so far, so lCount
                                                // rises once per source subfield, however many later
                                                // pieces were removed.
                                                int sCount = lSubfieldCount;
                                                // A piece already marked by an earlier source is not
                                                // used as a source again.
                                                if (sTexts[i] != "|")
                                                {
                                                    // The later pieces are checked whatever their code,
                                                    // as long as they hold at least a code and one
                                                    // character.
                                                    for (int j = i + 1; j < sTexts.Length; j++)
                                                    {
                                                        if (!string.IsNullOrEmpty(sTexts[j]) && sTexts[j].Length >= 2)
                                                        {
                                                            if (sTexts[j].IndexOf(sText) > -1)
                                                            {
                                                                sTexts[j] = "|";
                                                                lSubfieldCount++;
                                                            }
                                                        }
                                                    }
                                                    if (sCount < lSubfieldCount)
                                                    {
                                                        lCount = lCount + 1;
                                                    }
                                                }
                                            }

                                        }
                                    }
                                    else if (lTextComparison == Convert.ToInt32(TextCompare.regex))
                                    {
                                        // Regex mode ignores case. As in Remove_Subfield_Text,
                                        // every match is added to lCount before the removal is
                                        // counted.
                                        Regex objf = new Regex(sText, RegexOptions.IgnoreCase);
                                        MatchCollection match = objf.Matches(sTexts[i]);
                                        lCount = lCount + match.Count;
                                        if (match.Count > 0)
                                        {
                                            if (removeAllFound == false)
                                            {
                                                sTexts[i] = "|";
                                                lSubfieldCount++;
                                                lCount = lCount + 1;
                                            }
                                            else if (removeAllFound == true)
                                            {
                                                int sCount = lSubfieldCount;
                                                if (sTexts[i] != "|")
                                                {
                                                    for (int j = i + 1; j < sTexts.Length; j++)
                                                    {
                                                        if (!string.IsNullOrEmpty(sTexts[j]) && sTexts[j].Length >= 2)
                                                        {
                                                            // The same pattern is built again for each later
                                                            // piece and tested on the whole piece.
                                                            objf = new Regex(sText, RegexOptions.IgnoreCase);
                                                            match = objf.Matches(sTexts[j]);
                                                            if (match.Count > 0)
                                                            {
                                                                sTexts[j] = "|";
                                                                lSubfieldCount++;
                                                            }
                                                        }
                                                    }
                                                    if (sCount < lSubfieldCount)
                                                    {
                                                        lCount = lCount + 1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Text mode compares both sides in lowercase.
                                        if (sTexts[i].ToLower().IndexOf(sText.ToLower()) > -1)
                                        {
                                            if (removeAllFound == false)
                                            {
                                                sTexts[i] = "|";
                                                lSubfieldCount++;
                                                lCount = lCount + 1;
                                            }
                                            else if (removeAllFound == true)
                                            {
                                                int sCount = lSubfieldCount;
                                                if (sTexts[i] != "|")
                                                {
                                                    for (int j = i + 1; j < sTexts.Length; j++)
                                                    {
                                                        if (!string.IsNullOrEmpty(sTexts[j]) && sTexts[j].Length >= 2)
                                                        {
                                                            if (sTexts[j].ToLower().IndexOf(sText.ToLower()) > -1)
                                                            {
                                                                sTexts[j] = "|";
                                                                lSubfieldCount++;
                                                            }
                                                        }
                                                    }
                                                    if (sCount < lSubfieldCount)
                                                    {
                                                        lCount = lCount + 1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A blank search text removes every subfield with the code,
                                    // unless removeAllFound is on.
                                    if (removeAllFound == false)
                                    {
                                        sTexts[i] = "|";
                                        lSubfieldCount++;
                                        lCount = lCount + 1;
                                    }
                                    else if (removeAllFound == true)
                                    {
                                        int sCount = lSubfieldCount;
                                        if (sTexts[i] != "|")
                                        {
                                            for (int j = i + 1; j < sTexts.Length; j++)
                                            {
                                                if (!string.IsNullOrEmpty(sTexts[j]) && sTexts[j].Length >= 2)
                                                {
                                                    // With removeAllFound on and a blank search text,
                                                    // only exact copies of this piece, code and content
                                                    // both, are removed. For example, "$aX$bY$aX"
                                                    // becomes "$aX$bY".
                                                    if(sTexts[i] == sTexts[j])
                                                    {
                                                        sTexts[j] = "|";
                                                        lSubfieldCount++;
                                                    }
                                                }
                                            }
                                            if (sCount < lSubfieldCount)
                                            {
                                                lCount = lCount + 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Marked pieces are joined and removed just as in Remove_Subfield_Text,
                        // and a field left without '$' is not written.
                        if (lSubfieldCount > 0)
                        {
                            sFieldText = string.Join("$", sTexts);
                            sFieldText = sFieldText.Replace("$|", "");
                        }
                        if (sFieldText.IndexOf("$") > -1)
                        {
                            sw.WriteLine(sFieldText);
                        }
                    }
                    else
                    {
                        sw.WriteLine(sFieldText);
                    }
                    // Fields are logged under the "Remove Subfield" action once their edits raised
                    // lCount.
                    if (lCount > lCurrentCount)
                    {
                        helpers.LogString(recCount.ToString(), logCurrentField, sFieldText, "Edit Subfield (Remove Subfield)");
                    }
                }
                else
                {
                    sw.WriteLine(sFieldText);
                }
            }

            sr.Close();
            sw.Close();
            sInputStream.Close();
            sOutputStream.Close();

            return sDest;
        }

        /// <summary>
        /// Returns sField with "$" + sSubfield + snewField placed before the first subfield whose
        /// code has a higher character code, or at the end when there is none. For example, code x
        /// with "NEW" on "=650  #0$aX$zY" gives "=650  #0$aX$xNEW$zY", because 'x' (120) is below
        /// 'z' (122).
        /// </summary>
        private string Insert_Subfield_In_Order(string sField, string sSubfield, string snewField)
        {
            // Only the first character of the code is compared, by its numeric character value, so
            // the order is ordinal. Uppercase codes sort before lowercase ones.
            int s1 = Convert.ToInt32(sSubfield[0]);
            int s2 = 0;
            string[] sfs;

            bool isInserted = false;

            sfs = sField.Split('$');
            // Starting at 1 skips the tag piece.
            for (int i = 1; i < sfs.Length; i++)
            {
                s2 = Convert.ToInt32(sfs[i][0]);
                if (s1 < s2)
                {
                    // The new subfield and a '$' are put in front of the higher piece. The join
                    // then gives "$" + new + "$" + old.
                    sfs[i] = sSubfield + snewField + "$" + sfs[i];
                    isInserted = true;
                    break;
                }
            }
            if (!isInserted)
            {
                // With no higher code, the subfield is added at the end.
                sField = sField + "$" + sSubfield + snewField;
            }
            else
            {
                return String.Join("$", sfs);
            }

            return sField;
        }

        /// <summary>
        /// Moves or copies data from one field into another field of the same record. sargs[0] is
        /// the source tag, with an 'x' wildcard. sargs[1] gives the source subfield codes, or
        /// "start:length" for a field without '$'. sargs[2] is an optional text that a source
        /// subfield must contain. sargs[3] is a '|'-separated target: tag, subfield code or offset,
        /// characters to strip, a template with {data}, and text to replace. The source field
        /// itself is copied unchanged. Only the target field gets the data.
        /// </summary>
        public string Advanced_Edit(ref string sSource, ref string[] sargs, ref int[] lOptions, out int lCount, bool isFile = true)
        {
            if (!isFile) { string sFile = helpers.TextToFile(sSource, FileEncoding); return helpers.FileToText(Advanced_Edit(ref sFile, ref sargs, ref lOptions, out lCount), FileEncoding); }
            string sDest = "";

            // read variables
            string sFieldText = "";
            string sTag = "";
            string sTagData = "";
            string sSubfield = "";
            string sText = "";
            string sNewField = "";
            string sRemoveText = "";
            string[] sTempTexts;
            string[] sFieldArray;
            string[] sMoveData;
            int i = 0;
            int j = 0;
            lCount = 0;
            // A missing source or fewer than four arguments return an empty string before any file
            // is opened.
            if (File.Exists(sSource) == false) {  return ""; }

            if (sargs.Length < 4) { return ""; }

            sTag = sargs[0];
            sSubfield = sargs[1];
            sText = sargs[2];
            sNewField = sargs[3];
            int fieldLength = 4;

            string sField = sTag;
            string currentSF = "";
            // The source tag uses 'x' as its wildcard, matched in either case.
            if (sTag.ToLower().IndexOf("x") > -1)
            {
                fieldLength = sTag.ToLower().IndexOf("x");
                sField = sTag.Substring(0, fieldLength);
            }

            
            sDest = helpers.GenerateTempFile();
            Stream sInputStream = new FileStream(sSource, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(sInputStream, FileEncoding);
            new System.Text.UTF8Encoding(false);
            StreamWriter sw = new StreamWriter(sDest, false, FileEncoding);

            long recCount = 0;

            while (sr.Peek() > -1)
            {
                sFieldText = sr.ReadLine();
                if (sFieldText.ToLower().StartsWith("=ldr") || sFieldText.ToLower().StartsWith("=000"))
                {
                    recCount++;
                }

                // A blank line closes the buffered record, and so does the last line of the file.
                // Moved data can only be written back once every field of the record has been
                // seen, because the target field may come before or after the source field. A last
                // line that is not blank is added to the buffer before the record is closed.
                if (sFieldText.Trim().Length == 0 || sr.Peek() == -1)
                {
                    if (sFieldText.Trim().Length > 0)
                    {
                        // Buffered lines are joined with "\n" so the record can be split again at
                        // 1284.
                        sTagData = sTagData + sFieldText + "\n";
                    }
                    sFieldText = Environment.NewLine;
                    sTagData = sTagData + sFieldText;
                    // The record changes only if the source field gave some data. Otherwise it is
                    // written as read.
                    if (sRemoveText.Trim().Length > 0)
                    {
                        // Each collected piece was added after a space, so the leading space is
                        // trimmed off here.
                        sRemoveText = sRemoveText.TrimStart(' ');
                        // lCount counts records with moved data, not the number of target fields
                        // changed.
                        lCount = lCount + 1;
                        sTempTexts = sTagData.Split('\n');
                        // The target spec is split again for each record. Parts that are missing
                        // are simply not used.
                        sMoveData = sNewField.Split('|');
                        if (sMoveData.Length >= 5)
                        {
                            // A fifth part is a piece of text in the target field that is replaced
                            // by the new subfield.
                            currentSF = sMoveData[4];
                        }
                        if (sMoveData.Length >= 4 && sMoveData[3].IndexOf("{data}") > -1)
                        {
                            // The collected data is placed into the template. For example,
                            // "({data})" with "abc" gives "(abc)". The template is applied before
                            // stripping, so template characters in the strip set are removed too.
                            sRemoveText = sMoveData[3].Replace("{data}", sRemoveText);
                        }
                        if (sMoveData.Length >= 3 && sMoveData[2].Trim().Length > 0)
                        {
                            // Backslash, brackets, '&' and '+' are escaped so that the strip list
                            // can sit inside a regex character class. For example, ".;" gives
                            // "[.;]", and every listed character is removed in either case.
                            sMoveData[2] = sMoveData[2].Replace("\\", "\\\\").Replace("[", "\\[").Replace("]", "\\]").Replace("&", "\\&").Replace("+", "\\+");
                            Regex objf = new Regex("[" + sMoveData[2] + "]", RegexOptions.IgnoreCase);
                            sRemoveText = objf.Replace(sRemoveText, "");
                        }
                        for (int k = 0; k < sTempTexts.Length; k++)
                        {
                            // The target tag is compared with columns 1 to 3, without the '=', so
                            // sMoveData[0] is written like "650". Every line with that tag in the
                            // record receives the data.
                            if (sTempTexts[k].Trim().Length > 0 && sTempTexts[k].Substring(1, 3) == sMoveData[0])
                            {
                                // The target tag is parsed as a number, so it has to be numeric.
                                // Below 10 it is a fixed-position field.
                                if (Convert.ToInt32(sMoveData[0]) < 10)
                                {
                                    i = Convert.ToInt32(sMoveData[1]);
                                    // The data overwrites the same number of characters at its
                                    // offset from column 6, and the line length stays the same.
                                    // For example, offset 2 and "XY" turn "=008  abcdefghij" into
                                    // "=008  abXYefghij". This reuses i, which is reset at the end
                                    // of the record.
                                    sTempTexts[k] = sTempTexts[k].Substring(0, i + 6) + sRemoveText + sTempTexts[k].Substring(i + 6 + sRemoveText.Length);
                                }
                                else if (currentSF != "")
                                {
                                    // Every occurrence of the fifth part is replaced. For example,
                                    // with code a and data "Smith", each "$zdummy" becomes
                                    // "$aSmith".
                                    sTempTexts[k] = sTempTexts[k].Replace(currentSF, "$" + sMoveData[1] + sRemoveText);
                                }
                                else
                                {
                                    // Without a fifth part, the data becomes a new subfield placed
                                    // in code order.
                                    sTempTexts[k] = Insert_Subfield_In_Order(sTempTexts[k], sMoveData[1], sRemoveText);
                                }
                            }
                        }       
                        sTagData = string.Join(System.Environment.NewLine, sTempTexts);
                        // The log entry carries only the record number, without old or new field
                        // text.
                        helpers.LogString(recCount.ToString(), "", "", "Edit Subfield (Move Field Data)");
                    }
                    else
                    {
                        sTagData = sTagData.Replace("\n", Environment.NewLine);
                    }
                    // The buffer is written with its closing blank line, and the per-record state
                    // is cleared before the next record starts.
                    sw.WriteLine(sTagData);
                    sRemoveText = "";
                    sTagData = "";
                    i = 0;
                    continue;
                }
                if (sFieldText.Substring(0, fieldLength) == sField)
                {
                    // Each matching field with subfields starts the collection again, so when a
                    // record has several source fields only the last one counts.
                    if (sFieldText.IndexOf("$") > -1)
                    {
                        sRemoveText = "";
                        sFieldArray = sFieldText.Split('$');
                        for (int k = 0; k < sFieldArray.Length; k++)
                        {
                            // With a filter text, a piece is taken only if it contains the text,
                            // case-sensitively, with its code included in the test.
                            if (sText.Trim() != "")
                            {
                                // Each character of sSubfield is a code, and pieces are collected
                                // in field order. For example, "ab" on "$aOne$bTwo" collects " One
                                // Two", which becomes "One Two" after the trim at 1282.
                                for (int n = 0; n < sSubfield.Length; n++)
                                {
                                    if (sFieldArray[k].Substring(0, 1) == sSubfield[n].ToString() && (sFieldArray[k].IndexOf(sText) > -1))
                                    {
                                        sRemoveText = sRemoveText + " " + sFieldArray[k].Substring(1);
                                    }
                                }
                            }
                            else
                            {
                                for (int n = 0; n < sSubfield.Length; n++)
                                {
                                    if (sFieldArray[k].Substring(0, 1) == sSubfield[n].ToString())
                                    {
                                        sRemoveText = sRemoveText + " " + sFieldArray[k].Substring(1);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // "i:j" gives the start offset and length. Without a colon, i and j
                            // keep the values they already had.
                            if (sSubfield.IndexOf(":") > -1)
                            {
                                i = Convert.ToInt32(sSubfield.Substring(0, sSubfield.IndexOf(":")));
                                j = Convert.ToInt32(sSubfield.Substring(sSubfield.IndexOf(":") + 1));
                            }
                        }
                        catch
                        {
                            // A part that cannot be parsed falls back to one character at offset
                            // 0.
                            i = 0;
                            j = 1;
                        }

                        if (sFieldText.Length >= i + 6 + j)
                        {
                            // The offset is relative to the data, which begins at column 6. For
                            // example, "7:3" on "=008  abcdefghij" collects "hij". A field too
                            // short for the range gives nothing.
                            sRemoveText = sFieldText.Substring(i + 6, j);
                        }

                    }
                    // The source line goes into the buffer unchanged. The continue skips the
                    // second append at 1391.
                    sTagData = sTagData + sFieldText + "\n";
                    continue;
                }

                // All other lines are buffered as they are, waiting for the end of the record.
                sTagData = sTagData + sFieldText + "\n";
            }
            sr.Close();
            sw.Close();
            sInputStream.Close();

            return sDest;
        }

        /// <summary>
        /// Reduces each run of blank lines to a single empty line. The next non-blank line is
        /// written after it, and a leader gets the empty line written in front of it. The final
        /// line of the file is also handled here, and written when it is not blank.
        /// </summary>
        public string RemoveBlankLines(ref string sSource, out int lCount, bool isFile = true)
        {
            // Text input goes through a temporary file, just as in the editing methods.
            if (!isFile) { string sFile = helpers.TextToFile(sSource, FileEncoding); return helpers.FileToText(RemoveBlankLines(ref sFile, out lCount), FileEncoding); }
            string sDest = "";
            string sFieldText = "";

            lCount = 0;

            // A missing source returns an empty string.
            if (File.Exists(sSource) == false) { return ""; }

            sDest = helpers.GenerateTempFile();
            Stream sInputStream = new FileStream(sSource, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(sInputStream, FileEncoding);
            new System.Text.UTF8Encoding(false);
            StreamWriter sw = new StreamWriter(sDest, false, FileEncoding);

            bool matchFound = false;

            while (sr.Peek() > -1)
            {
                matchFound = false;
                sFieldText = sr.ReadLine();
                // This branch runs for each blank line and for the file's last line. Each pass
                // through it adds exactly one to lCount: at 1447 or 1452 when a non-blank line
                // follows, or at 1477 when none does.
                if (sFieldText.Trim().Length == 0 || sr.Peek() == -1)
                {
                    if (sFieldText.Trim().Length > 0)
                    {
                        sw.WriteLine(sFieldText);
                    }
                    sFieldText = "";
                    // Lines are read ahead until the first non-blank line or the end of the file,
                    // and the blank ones are dropped.
                    if (sr.Peek() > -1)
                    {
                        do
                        {
                            if (sr.Peek() > -1)
                            {
                                sFieldText = sr.ReadLine();
                                if (sFieldText.Trim().Length > 0)
                                {
                                    // Leaders are recognised in either case.
                                    if (sFieldText.ToLower().Substring(0, 4) == "=ldr" || sFieldText.ToLower().Substring(0, 4) == "=000")
                                    {
                                        // Only a leader gets an empty line in front of it, through
                                        // the NewLine prefix. A run of blank lines before any
                                        // other field line disappears entirely, and that line
                                        // follows straight after the line before the run.
                                        sFieldText = Environment.NewLine + sFieldText;
                                        matchFound = true;
                                        lCount = lCount + 1;
                                        break;
                                    }
                                    else
                                    {
                                        lCount = lCount + 1;
                                        matchFound = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    matchFound = false;
                                }
                            }
                            else
                            {
                                // At the end of the file the loop stops, and the last text read is
                                // blank or empty.
                                matchFound = true;
                                break;
                            }

                        } while (matchFound == false);
                    }

                    // The found line is written here, and the outer loop goes on after it.
                    if (sFieldText.Trim().Length > 0)
                    {
                        sw.WriteLine(sFieldText);
                    }
                    else
                    {
                        // No line followed the run, so nothing is written for it.
                        lCount = lCount + 1;
                    }

                    continue;
                }
                // Lines that are not blank and not the last line are copied as they are.
                sw.WriteLine(sFieldText);
            }
            sr.Close();
            sw.Close();
            sInputStream.Close();

            return sDest;
        }
    }
}
