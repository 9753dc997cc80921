using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using AwesomiumDotNet;

namespace YAMJ_To_Mede8er
{
    /// <summary>
    /// Provides HTML to image transfrom functionality. Uses the Awesomium library.
    /// </summary>
    public class HtmlToImage : IDisposable
    {
        /// <summary>
        /// The view and buffer are this much larger than the output. Only the top-left width by
        /// height is copied out.
        /// </summary>
        private const int ScrollbarWidth = 25;
        /// <summary>
        /// Created once and shared by all instances. Each constructor overwrites BaseDirectory, so
        /// the newest instance's folder applies to all.
        /// </summary>
        private static WebCore _webCore;
        private WebView _webView;
        private Bitmap _buffer;
        private int _width;
        private int _height;
        private ManualResetEvent _imageEvent;

        /// <summary>
        /// HtmlToImage Constructor. Build the transformer.
        /// </summary>
        /// <param name="baseDirectory"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public HtmlToImage(string baseDirectory, int width, int height)
        {
            if (_webCore == null)
            {
                _webCore = new WebCore(LogLevel.None);
            }

            _webCore.BaseDirectory = baseDirectory;

            _width = width;
            _height = height;
            _webView = _webCore.CreateWebView(_width + ScrollbarWidth, _height + ScrollbarWidth, false, false);
            _webView.OnFinishLoading += new OnFinishLoadingHandler(_webView_OnFinishLoading);
            // 24-bit format to match the 3 bytes per pixel passed to Render.
            _buffer = new Bitmap(width + ScrollbarWidth, height + ScrollbarWidth, PixelFormat.Format24bppRgb);
            // Starts signalled so Dispose does not block when no page was ever loaded.
            _imageEvent = new ManualResetEvent(true);
        }

        /// <summary>
        /// This event handler is called when the transformed HTML has been loaded into
        /// the browser. Set the event handler for synchronization.
        /// </summary>
        void _webView_OnFinishLoading()
        {
            Render();
            _imageEvent.Set();
        }

        /// <summary>
        /// Render the final image from the input HTML. The image is saved in 
        /// our internal buffer.
        /// </summary>
        private void Render()
        {
            // Nothing new to draw leaves the buffer holding the previous page.
            if (_webView == null || !_webView.IsDirty)
            {
                return;
            }

            Rectangle rect = new Rectangle(0, 0, _buffer.Width, _buffer.Height);
            BitmapData data = _buffer.LockBits(rect, ImageLockMode.WriteOnly, _buffer.PixelFormat);

            // The size uses Stride because rows are padded to 4 bytes, e.g. 1305 pixels * 3 = 3915
            // bytes, padded to 3916.
            int bufferSize = data.Stride * data.Height;
            byte[] buffer = new byte[bufferSize];
            
            _webView.Render(buffer, data.Stride, 3);
            Marshal.Copy(buffer, 0, data.Scan0, bufferSize);
            
            _buffer.UnlockBits(data);
        }

        /// <summary>
        /// Given an HTML document in a string variable, return an Image
        /// </summary>
        /// <param name="documentText"></param>
        /// <returns></returns>
        public Image GenerateImageFromDocumentText(string documentText)
        {
            return GenerateImage(documentText, true);
        }

        /// <summary>
        /// Given a path or url to an html file, return an Image
        /// </summary>
        /// <param name="urlString"></param>
        /// <returns></returns>
        public Image GenerateImageFromUrl(string urlString)
        {
            return GenerateImage(urlString, false);
        }

        /// <summary>
        /// Given either a file path to an HTML file or a document text, 
        /// convert the HTML to a .NET Image object.
        /// </summary>
        /// <param name="content"></param>
        /// <param name="isDocumentText"></param>
        /// <returns></returns>
        private Image GenerateImage(string content, bool isDocumentText)
        {
            // Init our image event
            _imageEvent.Reset();

            // Load our text into the browser
            if (isDocumentText)
            {
                _webView.LoadHTML(content);
            }
            else
            {
                _webView.LoadFile(content);
            }

            // Process Awesomium until we've got the image
            do
            {
                // Awesomium only works inside Update, so it is pumped on this thread until
                // OnFinishLoading sets the event. There is no timeout, so a page that never
                // finishes blocks here.
                _webCore.Update();
            } while (!_imageEvent.WaitOne(0, false));

            // Create our image from our buffer
            Bitmap image = new Bitmap(_width, _height);
            
            using (Graphics g = Graphics.FromImage(image))
            {
                Rectangle rect = new Rectangle(0, 0, _width, _height);
                // Crops off the scrollbar margin, keeping the top-left width by height.
                g.DrawImage(_buffer, 0, 0, rect, GraphicsUnit.Pixel);
            }

            // Return our image to the caller
            return image;
        }

        /// <summary>
        /// IDisposable implementation. Cleanup our image buffers and the Awesomium browser.
        /// </summary>
        public void Dispose()
        {
            // Waits for a load in progress to finish before the buffer and view are freed.
            _imageEvent.WaitOne();

            if (_buffer != null)
            {
                _buffer.Dispose();
                _buffer = null;
            }

            if (_webView != null)
            {
                _webView.Dispose();
                _webView = null;
            }
        }
    }
}
