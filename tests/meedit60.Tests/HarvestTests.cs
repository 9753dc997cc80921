/*
 * Tests HarvestfURL against a throwaway HTTP server on the loopback address: one fetch goes
 * through a proxy and lands in a file, and one 404 yields "" with the status in LastError. Serve
 * starts the server loop on a background task and returns the listener, whose disposal at the end
 * of each using block ends that loop. The class joins the "helpers statics" collection, so it runs
 * without parallelism alongside the other tests in it.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace meedit60.Tests
{
    [Collection("helpers statics")]
    public class HarvestTests
    {
        /// <summary>An HTTP server on 127.0.0.1 that answers /records.mrk with Mrk.Two and anything else with 404.</summary>
        static HttpListener Serve(out string prefix, Action<HttpListenerRequest> seen = null)
        {
            // Binding to port 0 lets the OS pick a free port; the probe is stopped at once so that
            // HttpListener can take that port for its prefix.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Task.Run(() =>
            {
                // GetContext blocks until a request arrives and throws once the listener is
                // stopped or disposed; the catch then ends the task.
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch { return; }
                    // The callback sees each request before it is answered, so a test can record
                    // what the client sent.
                    seen?.Invoke(context.Request);
                    if (context.Request.Url.AbsolutePath == "/records.mrk")
                    {
                        byte[] body = Encoding.UTF8.GetBytes(Mrk.Two);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    else { context.Response.StatusCode = 404; }
                    // Closing the response sends it; when no status is set it goes out as 200.
                    context.Response.Close();
                }
            });
            return listener;
        }

        /// <summary>The host's proxy setting; WebProxy itself never proxies loopback addresses.</summary>
        class Proxy : IWebProxy
        {
            public Uri Address;
            public ICredentials Credentials { get; set; }
            /// <summary>
            /// Every destination, loopback included, is sent to Address, and nothing is bypassed.
            /// </summary>
            public Uri GetProxy(Uri destination) { return Address; }
            public bool IsBypassed(Uri host) { return false; }
        }

        [Fact]
        public void HarvestURL_FetchesTheURLThroughTheProxyIntoAFile()
        {
            string rawUrl = null;
            using (var listener = Serve(out string prefix, r => rawUrl = r.RawUrl))
            {
                var editor = Mrk.Editor();
                // The proxy is the test server itself, so only the request target shows whether
                // the request went out as a proxy request.
                editor.PublicProxy = new Proxy { Address = new Uri(prefix) };
                string result = editor.HarvestfURL(prefix + "records.mrk");
                // HarvestfURL returns the path of the file it saved.
                Assert.Equal(Mrk.Two, System.IO.File.ReadAllText(result));
                // Through a proxy the client sends the absolute URL as the request target, so
                // RawUrl holds the full address rather than /records.mrk.
                Assert.Equal(prefix + "records.mrk", rawUrl);
            }
        }

        [Fact]
        public void HarvestURL_GivesEmptyAndTheErrorForA404()
        {
            using (var listener = Serve(out string prefix))
            {
                var editor = Mrk.Editor();
                Assert.Equal("", editor.HarvestfURL(prefix + "missing.mrk"));
                // No proxy is set here; the server answers the unknown path with 404.
                Assert.Contains("404", editor.LastError);
            }
        }
    }
}
