// Stand-in for the Edge WebView2 control (Microsoft.Web.WebView2.WinForms and .Core) that 016 calls. WebView2 needs
// Edge on Windows and does not run under Mono; a renderer is not rebuilt: the page is shown as its plain text in a
// read-only text box, each link of the page as a button under it. Only the members 016 uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2EnvironmentOptions { }

    public class CoreWebView2Environment
    {
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null, CoreWebView2EnvironmentOptions options = null)
        {
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2CreationProperties { }

    public class CoreWebView2NavigationStartingEventArgs : EventArgs
    {
        internal CoreWebView2NavigationStartingEventArgs(string uri) { Uri = uri; }
        public string Uri { get; }
        public bool Cancel { get; set; }
    }

    public class CoreWebView2NewWindowRequestedEventArgs : EventArgs
    {
        internal CoreWebView2NewWindowRequestedEventArgs(string uri) { Uri = uri; }
        public string Uri { get; }
        public bool Handled { get; set; }
    }

    public class CoreWebView2DOMContentLoadedEventArgs : EventArgs { }

    public class CoreWebView2
    {
        public event EventHandler<CoreWebView2DOMContentLoadedEventArgs> DOMContentLoaded;
        public event EventHandler<CoreWebView2NewWindowRequestedEventArgs> NewWindowRequested;

        internal void RaiseDOMContentLoaded() => DOMContentLoaded?.Invoke(this, new CoreWebView2DOMContentLoadedEventArgs());

        internal bool RaiseNewWindowRequested(string uri)
        {
            var args = new CoreWebView2NewWindowRequestedEventArgs(uri);
            NewWindowRequested?.Invoke(this, args);
            return args.Handled;
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    using Microsoft.Web.WebView2.Core;

    public class WebView2 : Control, ISupportInitialize
    {
        readonly TextBox page = new TextBox { Name = "page", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, BackColor = Color.White };
        readonly FlowLayoutPanel links = new FlowLayoutPanel { Name = "links", Dock = DockStyle.Bottom, AutoSize = true };
        double zoomFactor = 1;

        public WebView2()
        {
            Controls.Add(page);
            Controls.Add(links);
            page.KeyDown += (sender, e) => OnKeyDown(e);
            page.KeyUp += (sender, e) => OnKeyUp(e);
        }

        public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;

        public CoreWebView2 CoreWebView2 { get; private set; }
        public bool AllowExternalDrop { get => AllowDrop; set => AllowDrop = value; }
        public CoreWebView2CreationProperties CreationProperties { get; set; }
        public Color DefaultBackgroundColor { get => page.BackColor; set => page.BackColor = value; }

        /// <summary>The text is drawn at 10 points times the zoom factor, which stays between 0.25 and 5.</summary>
        public double ZoomFactor
        {
            get => zoomFactor;
            set { zoomFactor = Math.Max(0.25, Math.Min(5, value)); page.Font = new Font(FontFamily.GenericSansSerif, (float)(10 * zoomFactor)); }
        }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (CoreWebView2 == null) CoreWebView2 = new CoreWebView2();
            return Task.FromResult(0);
        }

        /// <summary>Raises NavigationStarting with the page as a data URI, then shows it unless the navigation was cancelled.</summary>
        public void NavigateToString(string htmlContent)
        {
            if (Navigate("data:text/html;charset=utf-8;base64," + Convert.ToBase64String(Encoding.UTF8.GetBytes(htmlContent))))
                return;
            page.Select(0, 0); // Mono's TextBox throws when its text is replaced under a selection
            string body = Regex.Replace(htmlContent, @"<(script|style|head)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            body = Regex.Replace(body, @"<(br|p|div|tr|h\d|li|table)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            page.Text = Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(body, "<[^>]*>", "")), @"[ \t\u00A0]*\n\s*", Environment.NewLine).Trim();
            links.Controls.Clear();
            foreach (Match link in Regex.Matches(htmlContent, @"<a\b([^>]*)>(.*?)</a>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                string href = WebUtility.HtmlDecode(Regex.Match(link.Groups[1].Value, "href\\s*=\\s*[\"']([^\"']*)").Groups[1].Value);
                bool newWindow = Regex.IsMatch(link.Groups[1].Value, "target\\s*=\\s*[\"']_blank", RegexOptions.IgnoreCase);
                var button = new Button { Text = WebUtility.HtmlDecode(Regex.Replace(link.Groups[2].Value, "<[^>]*>", "")), Tag = href, AutoSize = true };
                button.Click += (sender, e) => FollowLink(href, newWindow);
                links.Controls.Add(button);
            }
            CoreWebView2?.RaiseDOMContentLoaded();
        }

        bool Navigate(string uri)
        {
            var args = new CoreWebView2NavigationStartingEventArgs(uri);
            NavigationStarting?.Invoke(this, args);
            return args.Cancel;
        }

        /// <summary>A link with target _blank asks for a new window; any other link navigates. Nothing is fetched over the network.</summary>
        void FollowLink(string href, bool newWindow)
        {
            if (newWindow)
                CoreWebView2?.RaiseNewWindowRequested(href);
            else
                Navigate(href);
        }

        /// <summary>
        /// Ctrl with +, - or 0 zooms in, out or back to 100 %, as the browser does. Other keys typed in the page stay
        /// in it, as in the browser: they do not reach the window's ProcessCmdKey, only the control's KeyDown and KeyUp.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Control | Keys.Oemplus:
                case Keys.Control | Keys.Add:
                case Keys.Control | Keys.Shift | Keys.Oemplus:
                    ZoomFactor *= 1.1;
                    return true;
                case Keys.Control | Keys.OemMinus:
                case Keys.Control | Keys.Subtract:
                    ZoomFactor /= 1.1;
                    return true;
                case Keys.Control | Keys.D0:
                case Keys.Control | Keys.NumPad0:
                    ZoomFactor = 1;
                    return true;
            }
            return false;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
