// Stand-in for the AwesomiumDotNet browser renderer that 018 (HtmlToImage.cs) calls, which no registry here serves.
// A renderer is not rebuilt: a loaded page is drawn as its plain text, black on white, into the caller's buffer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace AwesomiumDotNet
{
    public enum LogLevel { None, Normal, Verbose }

    public delegate void OnFinishLoadingHandler();

    public class WebCore
    {
        readonly List<WebView> views = new List<WebView>();

        public WebCore(LogLevel level) { }

        public string BaseDirectory { get; set; }

        /// <summary>
        /// isTransparent and enableAsyncRendering are ignored, so the view is always painted on
        /// opaque white, where Awesomium leaves a transparent view's background clear.
        /// </summary>
        public WebView CreateWebView(int width, int height, bool isTransparent, bool enableAsyncRendering)
        {
            var view = new WebView(this, width, height);
            views.Add(view);
            return view;
        }

        /// <summary>Finishes the loads that are waiting, raising OnFinishLoading for each.</summary>
        public void Update()
        {
            foreach (var view in views.ToArray())
                view.FinishLoading();
        }
    }

    public class WebView : IDisposable
    {
        readonly WebCore core;
        readonly int width, height;
        string pendingHtml, text = "";

        internal WebView(WebCore core, int width, int height)
        {
            this.core = core;
            this.width = width;
            this.height = height;
        }

        public event OnFinishLoadingHandler OnFinishLoading;

        public bool IsDirty { get; private set; }

        public void LoadHTML(string html) { pendingHtml = html; }

        public void LoadFile(string file) { pendingHtml = File.ReadAllText(Path.Combine(core.BaseDirectory ?? "", file)); }

        internal void FinishLoading()
        {
            if (pendingHtml == null) return;
            string body = Regex.Replace(pendingHtml, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            body = Regex.Replace(body, @"<(br|p|div|tr|h\d|li)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(body, "<[^>]*>", ""), @"[ \t]+", " "));
            pendingHtml = null;
            IsDirty = true;
            OnFinishLoading?.Invoke();
        }

        /// <summary>Draws the page into buffer: rows of rowSpan bytes, depth bytes a pixel (3: BGR).</summary>
        public void Render(byte[] buffer, int rowSpan, int depth)
        {
            using (var page = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                using (var canvas = Graphics.FromImage(page))
                using (var font = new Font(FontFamily.GenericSansSerif, 16))
                {
                    canvas.Clear(Color.White);
                    canvas.DrawString(text.Trim(), font, Brushes.Black, new RectangleF(8, 8, width - 16, height - 16));
                }
                var data = page.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                var row = new byte[data.Stride];
                for (int y = 0; y < height && (y + 1) * rowSpan <= buffer.Length; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, data.Stride);
                    // With a depth of 4 only the three colour bytes of each pixel are written and
                    // the fourth keeps what the buffer held, where Awesomium fills it with alpha.
                    for (int x = 0; x < width; x++)
                        Array.Copy(row, x * 3, buffer, y * rowSpan + x * depth, Math.Min(3, depth));
                }
                page.UnlockBits(data);
            }
            IsDirty = false;
        }

        public void Dispose() { }
    }
}
