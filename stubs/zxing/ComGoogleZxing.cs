// Stand-in for the com.google.zxing API that 004_QRCodeGenerator calls (QRCodeWriter.encode and its hints),
// handing the QR encoding to the served ZXing.Net package. Only the members QRUtil.cs uses.
using System.Collections;
using System.Collections.Generic;

namespace com.google.zxing
{
    public enum BarcodeFormat { QR_CODE }

    public enum EncodeHintType { ERROR_CORRECTION, CHARACTER_SET }

    /// <summary>The encoded modules, row by row: 0 for a dark module, -1 for a light one.</summary>
    public class ByteMatrix
    {
        public sbyte[][] Array { get; }

        internal ByteMatrix(ZXing.Common.BitMatrix bits)
        {
            Array = new sbyte[bits.Height][];
            for (int y = 0; y < bits.Height; y++)
            {
                Array[y] = new sbyte[bits.Width];
                for (int x = 0; x < bits.Width; x++)
                    Array[y][x] = (sbyte)(bits[x, y] ? 0 : -1);
            }
        }
    }
}

namespace com.google.zxing.qrcode.decoder
{
    public sealed class ErrorCorrectionLevel
    {
        public static readonly ErrorCorrectionLevel M = new ErrorCorrectionLevel(ZXing.QrCode.Internal.ErrorCorrectionLevel.M);

        internal readonly ZXing.QrCode.Internal.ErrorCorrectionLevel Level;

        ErrorCorrectionLevel(ZXing.QrCode.Internal.ErrorCorrectionLevel level) { Level = level; }
    }
}

namespace com.google.zxing.qrcode
{
    public class QRCodeWriter
    {
        /// <summary>Encodes contents as a width by height QR code; hints other than the two known types are ignored.</summary>
        public ByteMatrix encode(string contents, BarcodeFormat format, int width, int height, Hashtable hints)
        {
            var zxingHints = new Dictionary<ZXing.EncodeHintType, object>();
            if (hints != null && hints[EncodeHintType.ERROR_CORRECTION] is decoder.ErrorCorrectionLevel level)
                zxingHints[ZXing.EncodeHintType.ERROR_CORRECTION] = level.Level;
            if (hints != null && hints[EncodeHintType.CHARACTER_SET] is string charset)
                zxingHints[ZXing.EncodeHintType.CHARACTER_SET] = charset;
            var bits = new ZXing.QrCode.QRCodeWriter().encode(contents, ZXing.BarcodeFormat.QR_CODE, width, height, zxingHints);
            return new ByteMatrix(bits);
        }
    }
}
