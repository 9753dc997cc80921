/*
 * Calls the host's functions that need no remote service, checking each reply and the files a call
 * writes. The host is initialised once by the static constructor; each test that writes files
 * takes its own folder from MonoProcess.NewFolder, and fixed inputs come from the data folder
 * beside the tests. The HTTP and mail tests open their own listeners on the loopback address and
 * look at what the host sent.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using MonS3DLL.Example;
using Tests.Shared;
using Xunit;

namespace MonS3DLL.Tests
{
    /// <summary>The jobs that need no remote service, called as the host calls them (Host, from the example).</summary>
    public class LocalJobsTests
    {
        /// <summary>
        /// Holds letter.docx, blank.pdf and test.pfx copied beside the tests.
        /// </summary>
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        /// <summary>
        /// A static constructor runs once, before the first test of this class, so every test finds
        /// the host initialised.
        /// </summary>
        static LocalJobsTests() { Host.Call("FuncInitialize", false, "", false); }

        [Fact]
        public void CheckConfig_ReadsTheHostConfig()
        {
            var reply = Host.Call("FuncCheckConfig");
            Assert.EndsWith(".config", (string)reply[0]);
            // After the config file's path come true and "20".
            Assert.Equal(new object[] { true, "20" }, reply.Skip(1));
        }

        [Fact]
        public void AnUnknownFunction_IsAnErrorReply()
        {
            // An unknown function name is thrown as an Exception whose message quotes the name.
            Assert.Equal("Funkce \"FuncNone\" nebyla nalezena.", Assert.Throws<Exception>(() => Host.Call("FuncNone")).Message);
        }

        [Fact]
        public void ZIPFileWithPass_PacksTheFileUnderThePassword()
        {
            string folder = MonoProcess.NewFolder(), file = Path.Combine(folder, "a.txt"), zip = Path.Combine(folder, "a.zip");
            File.WriteAllText(file, "hello");
            Host.Call("FuncZIPFileWithPass", zip, "secret", file);
            // Opening the archive with the password and reading the entry back proves the password
            // works; Single also checks the archive holds exactly one entry.
            using (var archive = new ICSharpCode.SharpZipLib.Zip.ZipFile(zip) { Password = "secret" })
            {
                var entry = archive.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>().Single();
                Assert.True(entry.IsCrypted);
                Assert.Equal("hello", new StreamReader(archive.GetInputStream(entry)).ReadToEnd());
            }
        }

        [Fact]
        public void XSLTransform_ToStringAndToFile()
        {
            string folder = MonoProcess.NewFolder(), xsl = Path.Combine(folder, "sum.xsl"), xml = Path.Combine(folder, "a.xml"), output = Path.Combine(folder, "out.txt");
            File.WriteAllText(xsl, "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'><xsl:output method='text'/><xsl:template match='/'>sum=<xsl:value-of select='sum(//i)'/></xsl:template></xsl:stylesheet>");
            File.WriteAllText(xml, "<r><i>1</i><i>2</i></r>");
            // True before a value means it is a file path; sum(//i) over 1 and 2 gives sum=3.
            Assert.Equal("sum=3", Host.Call("FuncXSLTransformToString", true, xml, true, xsl).Single());
            // Here false passes the XML as text, so the single i of 5 gives sum=5.
            Host.Call("FuncXSLTransformToFile", false, "<r><i>5</i></r>", true, xsl, output);
            Assert.Equal("sum=5", File.ReadAllText(output));
        }

        [Fact]
        public void GetSVGSize_ReadsWidthAndHeight()
        {
            // Width and height come back as integers, in that order.
            Assert.Equal(new object[] { 120, 45 }, Host.Call("FuncGetSVGSize", false, "<svg xmlns='http://www.w3.org/2000/svg' width='120' height='45'/>"));
        }

        [Fact]
        public void ChangeWordDoc_WritesTheDestinationWithTheValues()
        {
            string folder = MonoProcess.NewFolder(), dest = Path.Combine(folder, "out.docx"), source = Path.Combine(Data, "letter.docx");
            // Count(1) says one placeholder and value pair follows: {Name} is replaced by Alice in
            // the copy written to dest.
            Host.Call("FuncChangeWordDoc", "IMG1", source, dest, new Count(1), "{Name}", "Alice");
            Assert.Contains("Dear Alice, hello.", DocumentText(dest));
            // The source document must be left unchanged.
            Assert.DoesNotContain("Alice", DocumentText(source));
        }

        /// <summary>
        /// Returns the raw XML of the main document part, so the asserts search markup as well as
        /// text.
        /// </summary>
        static string DocumentText(string docx)
        {
            using (var archive = ZipFile.OpenRead(docx))
                return new StreamReader(archive.GetEntry("word/document.xml").Open()).ReadToEnd();
        }

        [Fact]
        public void PDFAttachments_AddedFilesComeBackOut()
        {
            string folder = MonoProcess.NewFolder(), pdf = Path.Combine(folder, "with.pdf"), a = Path.Combine(folder, "a.txt"), outFolder = MonoProcess.NewFolder();
            File.WriteAllText(a, "attached");
            // The 2 counts the two paths that follow; missing.txt does not exist, and the reply at
            // 425 shows it is skipped while a.txt is still added.
            Host.Call("FuncPDFAddAttachments", Path.Combine(Data, "blank.pdf"), pdf, 2, a, Path.Combine(folder, "missing.txt"));
            var reply = Host.Call("FuncPDFGetAttachments", pdf, outFolder);
            // Each extracted attachment is reported as its path in the output folder, after the
            // count.
            Assert.Equal(new object[] { "array 1", Path.Combine(outFolder, "a.txt") }, Reply.Plain(reply));
            Assert.Equal("attached", File.ReadAllText(Path.Combine(outFolder, "a.txt")));
        }

        [Fact]
        public void GetCertValidate_FileCertificate()
        {
            string pfx = Path.Combine(Data, "test.pfx");
            // The right password gives OK, a wrong one OtherError, and a missing file NotFound.
            Assert.Equal((byte)CertClassValidateResult.OK, Host.Call("FuncGetCertValidate", false, pfx, "test").Single());
            Assert.Equal((byte)CertClassValidateResult.OtherError, Host.Call("FuncGetCertValidate", false, pfx, "wrong").Single());
            Assert.Equal((byte)CertClassValidateResult.NotFound, Host.Call("FuncGetCertValidate", false, pfx + ".none", "test").Single());
        }

        [Fact]
        public void ReadURLAsStr_AndPostJSONData_AgainstALocalServer()
        {
            var listener = new HttpListener();
            // Random.Next's upper bound is exclusive, so the port lies from 20000 to 39999.
            int port = new Random().Next(20000, 40000);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // Each request is answered with its method, a space and its body; /missing gets 404
            // and every other path 200.
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    var context = listener.GetContext();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    context.Response.StatusCode = context.Request.Url.AbsolutePath == "/missing" ? 404 : 200;
                    byte[] answer = Encoding.UTF8.GetBytes(context.Request.HttpMethod + " " + body);
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }
            });
            string url = "http://127.0.0.1:" + port;
            // Status stays 0 on success: only a failure sets it.
            Assert.Equal(new object[] { (ushort)0, "", "GET " }, Host.Call("FuncReadURLAsStr", url + "/page", 5000u));
            // A 404 page gives its status in the first value.
            Assert.Equal((ushort)404, Host.Call("FuncReadURLAsStr", url + "/missing", 5000u)[0]);
            // The POST reply starts with the response body, so the echoed "POST {"a":1}" shows the
            // JSON was sent as the body; 0 and an empty text follow.
            Assert.Equal(new object[] { "POST {\"a\":1}", 0, "" }, Host.Call("FuncPostJSONData", url + "/json", "{\"a\":1}", 5000u));
            listener.Stop();
        }

        [Fact]
        public void EmailSend_DeliversToTheSmtpServerGiven()
        {
            // Port 0 lets the system choose a free port, read back on the next line.
            var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // A minimal SMTP server for one client: it greets, answers EHLO, gathers DATA lines
            // until a lone dot, ends at QUIT and answers any other command with 250; the task's
            // result is the gathered message.
            var received = Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var reader = new StreamReader(client.GetStream()))
                using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    var data = new StringBuilder();
                    writer.WriteLine("220 local SMTP");
                    for (string line; (line = reader.ReadLine()) != null;)
                    {
                        if (line.StartsWith("EHLO")) writer.WriteLine("250 local");
                        else if (line == "DATA") { writer.WriteLine("354 go on"); for (string text; (text = reader.ReadLine()) != "." ;) data.AppendLine(text); writer.WriteLine("250 queued"); }
                        else if (line == "QUIT") { writer.WriteLine("221 bye"); break; }
                        else writer.WriteLine("250 ok");
                    }
                    return data.ToString();
                }
            });
            // The Counts give the size of each list that follows: one recipient with name and
            // address, the other lists empty.
            var reply = Host.Call("FuncEmailSend", "", "127.0.0.1", port, false, "", "", false, false, false,
                "Sender", "sender@example.org", new Count(0), new Count(1), "Receiver", "to@example.org", new Count(0), new Count(0),
                "Report", false, "", "", "utf-8", "The report is attached.", new Count(0), new Count(0));
            // Success is 0 and an empty message.
            Assert.Equal(new object[] { 0, "" }, reply);
            // Reading Result waits for the server task, which ends once the client sends QUIT.
            Assert.Contains("Subject: Report", received.Result);
            Assert.Contains("The report is attached.", received.Result);
            listener.Stop();
        }
    }
}
