/*
 * Packs a single file into a new password-protected ZIP archive at the highest compression level,
 * overwriting any existing archive. The entry is named by the file name alone, without
 * directories, and its content is copied in 4096-byte chunks.
 */
using System;
using System.IO;
using MimeKit;
using MailKit;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace MonS3DLL
{
    class ZIPClass
    {
        public static void ZIPFileWithPass(string PackFileName, string ZIPFileName, string Pass)
        {
            using (FileStream FS = File.Create(ZIPFileName))
            using (ZipOutputStream ZOS = new ZipOutputStream(FS))
            {
                ZOS.SetLevel(9);
                ZOS.Password = Pass;
                ZOS.UseZip64 = UseZip64.Off; //Protoze Zip64 se nekde rozbiji sifrovani

                ZipEntry ZE = new ZipEntry(Path.GetFileName(PackFileName));
                ZOS.PutNextEntry(ZE);

                byte[] Buffer = new byte[4096];
                using (FileStream FSP = File.OpenRead(PackFileName))
                {
                    StreamUtils.Copy(FSP, ZOS, Buffer);
                }
                // Finishes the entry before the streams are disposed.
                ZOS.CloseEntry();
            }
        }
    }
}
