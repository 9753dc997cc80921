/*
 * Performs blocking HTTP GET and POST requests and returns the response body as a string, a byte
 * array or a file. Two private helpers open the response stream, and each public method only
 * chooses the request helper and how to read the body. A WebException is not thrown to the caller:
 * the helper fills the caller's Status and Error and returns null, and the public method then
 * returns an empty string, an empty array or false. On success Status and Error keep the values
 * the caller passed in, so callers should initialise them before the call.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;

namespace MonS3DLL
{
    class BasicWebClass
    {
        /// <summary>
        /// Opens a GET response stream. Timeout is in milliseconds. Exceptions other than
        /// WebException, such as one from a malformed URL, are not caught and reach the caller. The
        /// caller owns the returned stream and must close it.
        /// </summary>
        private static Stream GetURLStream(string URL, int Timeout, ref int Status, ref string Error)
        {
            WebRequest WR;
            Stream Str;

            // Vrací Nothing, pokud nastane chyba.

            try
            {
                WR = WebRequest.Create(URL);
                WR.Timeout = Timeout;
                Str = WR.GetResponse().GetResponseStream();

                return Str;
            }
            catch (WebException Ex)
            {
                // An HTTP error reply gives its numeric status code, e.g. 404. Failures without a
                // reply, such as a timeout, give the numeric WebExceptionStatus value instead, so
                // both kinds share the one Status field.
                if (Ex.Status == WebExceptionStatus.ProtocolError)
                {
                    Status = (int)((HttpWebResponse)Ex.Response).StatusCode;
                }
                else
                {
                    Status = (int)Ex.Status;
                }

                Error = Ex.Message;

                return null;
            }
        }

        /// <summary>
        /// Works like GetURLStream but sends Content as a POST body with the given content type.
        /// </summary>
        private static Stream GetURLPostStream(string URL, byte[] Content, string ContentType, int Timeout, ref int Status, ref string Error)
        {
            WebRequest WR;
            Stream Str;

            // Vrací Nothing, pokud nastane chyba.

            try
            {
                WR = WebRequest.Create(URL);
                WR.Timeout = Timeout;
                WR.Method = "POST";
                WR.ContentType = ContentType;
                // ContentLength has to be set before the request stream is opened, because the
                // whole body is written in a single call.
                WR.ContentLength = Content.Length;

                // The request stream is closed before GetResponse, so the body is complete when
                // the reply is requested.
                using (Str = WR.GetRequestStream())
                {
                    Str.Write(Content, 0, Content.Length);
                }

                Str = WR.GetResponse().GetResponseStream();

                return Str;
            }
            catch (WebException Ex)
            {
                if (Ex.Status == WebExceptionStatus.ProtocolError)
                {
                    Status = (int)((HttpWebResponse)Ex.Response).StatusCode;
                }
                else
                {
                    Status = (int)Ex.Status;
                }

                Error = Ex.Message;

                return null;
            }
        }

        public static string GetURLStr(string URL, int Timeout, ref int Status, ref string Error)
        {
            Stream Str = GetURLStream(URL, Timeout, ref Status, ref Error);

            if (Str is null)
            {
                return "";
            }

            // Disposing the StreamReader also closes the response stream.
            using (var Sr = new StreamReader(Str))
            {
                return Sr.ReadToEnd();
            }
        }

        public static byte[] GetURLData(string URL, int Timeout, ref int Status, ref string Error)
        {
            Stream Str = GetURLStream(URL, Timeout, ref Status, ref Error);

            if (Str is null)
            {
                return new byte[0];
            }

            // A successful empty body also yields an empty array, so only Status and Error tell it
            // apart from a failure.
            using (Str)
            using (var MSt = new MemoryStream())
            {
                Str.CopyTo(MSt);

                return MSt.ToArray();
            }
        }

        public static bool GetURLToFile(string URL, string DestFile, int Timeout, ref int Status, ref string Error)
        {
            Stream Str = GetURLStream(URL, Timeout, ref Status, ref Error);

            if (Str is null)
            {
                return false;
            }

            // The destination file is opened only after the request has succeeded. FileMode.Create
            // overwrites an existing file, and file errors are not caught.
            using (Str)
            using (var Out = new FileStream(DestFile, FileMode.Create, FileAccess.Write))
            {
                Str.CopyTo(Out);
            }

            return true;
        }

        public static string PostJSONData(string URL, string Data, int Timeout, ref int Status, ref string Error)
        {
            // The string is sent as UTF-8 bytes, which matches the charset named in the content
            // type.
            Stream Str = GetURLPostStream(URL, Encoding.UTF8.GetBytes(Data), "application/json; charset=UTF-8", Timeout, ref Status, ref Error);

            if (Str is null)
            {
                return "";
            }

            using (var Sr = new StreamReader(Str))
            {
                return Sr.ReadToEnd();
            }
        }

        public static string PostStringReturnString(string URL, string Content, string ContentType, int Timeout, ref int Status, ref string Error)
        {
            // ContentType is passed through unchanged while the body is always UTF-8 encoded,
            // whatever charset ContentType names.
            Stream Str = GetURLPostStream(URL, Encoding.UTF8.GetBytes(Content), ContentType, Timeout, ref Status, ref Error);

            if (Str is null)
            {
                return "";
            }

            using (var Sr = new StreamReader(Str))
            {
                return Sr.ReadToEnd();
            }
        }

        public static byte[] PostStringReturnData(string URL, string Content, string ContentType, int Timeout, ref int Status, ref string Error)
        {
            Stream Str = GetURLPostStream(URL, Encoding.UTF8.GetBytes(Content), ContentType, Timeout, ref Status, ref Error);

            if (Str is null)
            {
                return new byte[0];
            }

            using (Str)
            using (var MSt = new MemoryStream())
            {
                Str.CopyTo(MSt);

                return MSt.ToArray();
            }
        }

        public static string PostDataReturnString(string URL, byte[] Content, string ContentType, int Timeout, ref int Status, ref string Error)
        {
            Stream Str = GetURLPostStream(URL, Content, ContentType, Timeout, ref Status, ref Error);

            if (Str is null)
            {
                return "";
            }

            using (var Sr = new StreamReader(Str))
            {
                return Sr.ReadToEnd();
            }
        }

        public static byte[] PostDataReturnData(string URL, byte[] Content, string ContentType, int Timeout, ref int Status, ref string Error)
        {
            Stream Str = GetURLPostStream(URL, Content, ContentType, Timeout, ref Status, ref Error);

            if (Str is null)
            {
                return new byte[0];
            }

            using (Str)
            using (var MSt = new MemoryStream())
            {
                Str.CopyTo(MSt);

                return MSt.ToArray();
            }
        }
    }
}
