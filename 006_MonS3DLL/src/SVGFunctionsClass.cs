/*
 * Loads an SVG document from a file path or from markup text, as the IsFile flag chooses, and
 * either reports its declared size or draws it onto a native device context. Draw converts pixel
 * positions and sizes into SVG points before drawing.
 */
using System;
using Svg;
using System.Drawing.Text;
using System.Drawing;

namespace MonS3DLL
{
    class SVGFunctionsClass
    {
        public static void GetSize(bool IsFile, string Data, out int Width, out int Height)
        {
            SvgDocument Doc;
            if (IsFile)
            {
                Doc = SvgDocument.Open(Data);
            }
            else
            {
                Doc = SvgDocument.FromSvg<SvgDocument>(Data);
            }

            // The float cast truncates, so a width of 100.7 becomes 100.
            Width = (int)(float)Doc.Width;
            Height = (int)(float)Doc.Height;
        }

        public static void Draw(bool IsFile, string Data, IntPtr hdc, bool Resize, int Left, int Top, int Width, int Height)
        {
            using (Graphics GR = Graphics.FromHdc(hdc))
            {
                // Factor that turns device pixels into SVG points. The offset, the scale and the
                // final size are all multiplied by it.
                float Pt2Pix = SvgDocument.PointsPerInch / GR.DpiX;

                SvgDocument Doc;
                if (IsFile)
                {
                    Doc = SvgDocument.Open(Data);
                }
                else
                {
                    Doc = SvgDocument.FromSvg<SvgDocument>(Data);
                }

                Doc.Overflow = SvgOverflow.Hidden;

                Doc.Transforms.Add(new Svg.Transforms.SvgTranslate(Left * Pt2Pix, Top * Pt2Pix));

                if (Resize)
                {
                    // The ratio uses the loaded width and height, so this must run before the next
                    // two lines overwrite them.
                    Doc.Transforms.Add(new Svg.Transforms.SvgScale(Width / (float)Doc.Width * Pt2Pix, Height / (float)Doc.Height * Pt2Pix));
                    Doc.Height = Height * Pt2Pix;
                    Doc.Width = Width * Pt2Pix;
                }
                else
                {
                    Doc.Transforms.Add(new Svg.Transforms.SvgScale(Pt2Pix, Pt2Pix));
                    Doc.Height = Doc.Height * Pt2Pix;
                    Doc.Width = Doc.Width * Pt2Pix;
                }
                // The canvas grows by the offset so that hidden overflow does not cut off the
                // translated picture.
                Doc.Height = Doc.Height + Top * Pt2Pix;
                Doc.Width = Doc.Width + Left * Pt2Pix;

                Doc.Draw(GR);
            }
        }
    }
}
