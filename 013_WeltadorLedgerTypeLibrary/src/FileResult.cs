/*
 * Carries one file outcome: an error message, existence and signed flags, zipped bytes and a file
 * name.
 */
namespace Weltador.Ledger.TypeLibrary
{
    public class FileResult
    {
        public string ErrorMessage { get; set; }
        public bool IsExists { get; set; }
        public bool IsSigned { get; set; }
        public byte[] ZipFileData { get; set; }
        public string Filename { get; set; }
    }
}
