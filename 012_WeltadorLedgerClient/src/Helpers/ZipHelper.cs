using Ionic.Zip;

namespace Weltador.Ledger.Client.Helpers
{
    public static class ZipHelper
    {
        /// <summary>Extracts every entry of the zip file into folder, replacing files already there.</summary>
        public static void ExtractZipFile(string zipFile, string folder)
        {
            using (ZipFile zip = ZipFile.Read(zipFile))
            {
                zip.ExtractAll(folder, ExtractExistingFileAction.OverwriteSilently);
            }
        }
    }
}
