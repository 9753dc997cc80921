/*
 * Turns a text argument into a QR code and writes it as a PNG file. Main passes the text and
 * output path to saveQrCode at 512 pixels with an empty comment. saveQrCode gets the module matrix
 * from getQrCode, attaches a PNG text comment, and hands both to encode2Png. encode2Png maps each
 * cell to a palette index and saves the bitmap.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using com.google.zxing.qrcode.decoder;
using System.Collections;
using com.google.zxing;

namespace QRCodeGenerator {
    class QRUtil {
        /// <summary>
        /// Palette indices match the bytes encode2Png writes: 0 is black, 1 is white.
        /// </summary>
        static BitmapPalette palette = new BitmapPalette(
        new List<System.Windows.Media.Color>() {
                Colors.Black,
                Colors.White,
                Colors.Red
            }
    );
        static int Main(string[] args) {
            // Returns 1 without writing anything when the text or the output path is missing.
            if (args.Length < 2) {
                return 1;
            }
            string txt = args[0];
            string dstfile = args[1];
            saveQrCode(txt, 512, dstfile, "");
            return 0;
        }
        public static void saveQrCode(string txt, int qrsize, string dstfile, string metadata) {
            var allbits = getQrCode(txt, qrsize);
            BitmapMetadata data = new BitmapMetadata("png");
            data.SetQuery("/tEXT/Comment", metadata);
            encode2Png(qrsize, allbits, dstfile, data, new PngBitmapEncoder(), 72);
        }

        private static void encode2Png(int sz, sbyte[][] imgNew,
            string fname, BitmapMetadata metadata, BitmapEncoder enc, int dpi = 72) {
            int height = sz;
            int width = sz;
            PixelFormat pf = PixelFormats.Indexed8;
            // Indexed8 uses one byte per pixel, so the stride equals the width; for 512 that gives
            // 512 bytes per row and a 262144-byte buffer.
            int rawStride = (width * pf.BitsPerPixel) / 8;
            Byte[] allbytes = new Byte[height * rawStride];
            int cnt = 0;
            // Rows are copied in order into one flat buffer, so the matrix must hold no more than
            // sz×sz cells.
            for (int i = 0; i <= imgNew.Length - 1; i++) {
                for (int j = 0; j <= imgNew[i].Length - 1; j++) {
                    // A zero cell becomes black (index 0), and any other value becomes white
                    // (index 1).
                    allbytes[cnt++] = (Byte)(imgNew[i][j] == 0 ? 0 : 1);
                }
            }

            BitmapSource bitmap = BitmapSource.Create(width, height, dpi, dpi, pf, palette, allbytes, rawStride);
            enc.Frames.Add(BitmapFrame.Create(bitmap, null, metadata, null));
            using (System.IO.FileStream stream = new FileStream(fname, System.IO.FileMode.Create, System.IO.FileAccess.Write)) {
                enc.Save(stream);
            }
        }
        public static sbyte[][] getQrCode(string txt, int sz) {

            var writer = new com.google.zxing.qrcode.QRCodeWriter();
            Hashtable map = new Hashtable();
            // Sets medium error correction and UTF-8 text encoding.
            map.Add(com.google.zxing.EncodeHintType.ERROR_CORRECTION, com.google.zxing.qrcode.decoder.ErrorCorrectionLevel.M);
            map.Add(com.google.zxing.EncodeHintType.CHARACTER_SET, "UTF-8");
            map.Add("Version", "7");
            var rawbits = writer.encode(txt, BarcodeFormat.QR_CODE, sz, sz, map);
            return rawbits.Array;
        }
        
    }
}
