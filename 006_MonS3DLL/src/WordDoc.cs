/*
 * Replaces marker-wrapped placeholders in a Word document and saves the result over the same file.
 * Each entry's Name, wrapped in MarkerStart and MarkerEnd, is replaced by its Value.
 */
using System.Collections.Generic;
using Xceed.Words.NET;

namespace MonS3DLL
{
    public class WordDocTextChange
    {
        public string Name;
        public string Value;
    }

    public class WordDocTextChangeList : List<WordDocTextChange>
    {

    }

    internal class WordDocClass
    {
        public static void Change(string FileName, string MarkerStart, string MarkerEnd, WordDocTextChangeList TextChangeList)
        {

            using (Xceed.Words.NET.DocX   doc = Xceed.Words.NET.DocX.Load(FileName))
            {
                // Runs in list order, so a Value that contains a later entry's marked name is
                // replaced again.
                foreach (WordDocTextChange it in TextChangeList)
                    doc.ReplaceText(MarkerStart + it.Name + MarkerEnd, it.Value);

                doc.SaveAs(FileName);

            }
        }
    }
}
