/*
 * Embeds files into a PDF and extracts them back to a folder, both through PdfUtils. Add silently
 * skips paths that do not exist, and calls PdfUtils only when at least one file was read. Get
 * writes each attachment under the target folder, skips any whose name resolves outside it, and
 * lists the written paths in the caller's list.
 */
using SoliteaPdf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace MonS3DLL
{
    class PdfAttachments
    {
        public static void Add(string srcPath, string dstPath, List<string> listFiles)
        {
            List<PdfAttachment> l = new List<PdfAttachment>();

            foreach (string fnam in listFiles)
                if (File.Exists(fnam))
                {
                    PdfAttachment pdft = new PdfAttachment();
                    // Only the bare file name is stored; directory parts are dropped.
                    pdft.FileName = Path.GetFileName(fnam);
                    pdft.Data = File.ReadAllBytes(fnam);
                    l.Add(pdft);
                }

            if (l.Count > 0)
                PdfUtils.AddAttachments(srcPath, dstPath, l.ToArray());
        }

        public static void Get(string srcPath, string dstFolder, List<string> outListFiles)
        {
            // The output list is cleared first, so it holds only this call's files.
            outListFiles.Clear();

            foreach (PdfAttachment pdft in PdfUtils.GetPdfAttachments(srcPath))
            {
                string fnam = Path.Combine(dstFolder, pdft.FileName);
                if (!IsInsideFolder(dstFolder, fnam))
                    continue;
                File.WriteAllBytes(fnam, pdft.Data);
                outListFiles.Add(fnam);
            }
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            // An empty folder means the current directory.
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFull += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase) && full.Length > baseFull.Length;
        }
    }

}
