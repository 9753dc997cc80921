/*
 * Drives the XML layer over a small DITA tree in the data folder next to the test assembly. Each
 * test instance installs a default handler before its test runs, since xUnit builds a new instance
 * for every test, and uses a fresh temporary log file that the layer writes problems to. The tests
 * check the dependency walk and its flag bits, DTD lookup through the handler, the element list of
 * one topic, and the text that an href points at.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace part.Tests
{
    public class XPEJavaLayerTests
    {
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        readonly string log = Path.GetTempFileName();
        /// <summary>
        /// The layer comes from GetInstance, and the handler set in the constructor replaces any
        /// handler an earlier test installed on it.
        /// </summary>
        readonly XPEJavaLayer layer = XPEJavaLayer.GetInstance();

        public XPEJavaLayerTests() { layer.SetFMXPEJavaHandler(new Program.Handler()); }

        /// <summary>
        /// Each dependency becomes its path relative to the data folder, with Data.Length + 1 also
        /// cutting the separator, followed by the node's element type and file type codes, so whole
        /// lists can be compared as strings.
        /// </summary>
        string[] Dependencies(int flags, string file = "map.ditamap") =>
            layer.GetXmlDependencyList(Path.Combine(Data, file), log, flags).Cast<XPEDependencyNode>()
                .Select(n => n.getFilePath().Substring(Data.Length + 1) + " " + n.getElemType() + " " + n.getFileType()).ToArray();

        [Fact]
        public void GetXmlDependencyList_WalksTheMapBreadthFirst()
        {
            // Unreadable and missing files still appear, with file type 0, ahead of files found
            // further down the tree.
            Assert.Equal(new[] {
                "topics/t1.dita 3 3", "topics/t2.dita 3 3", "broken.dita 3 0", "missing.dita 3 0",
                "img/pic.png 2 1", "topics/t3.dita 4 3", "media/clip.mp4 5 1", "topics/t4.dita 1 3" }, Dependencies(0));
            // Problems go to the log rather than stopping the walk: a parse error, a file not
            // found, a mailto reference and a skipped external link.
            string logged = File.ReadAllText(log);
            Assert.Contains("org.xml.sax.SAXParseException", logged);
            Assert.Contains("java.io.FileNotFoundException: " + Path.Combine(Data, "missing.dita"), logged);
            Assert.Contains("found a mail to attribute mailto:", logged);
            Assert.Contains("External Link skipped:  https://example.com/a.dita", logged);
        }

        [Fact]
        public void FlagBits_DropImagesLinksAndConrefs_UnlessExcludeNoneIsSet()
        {
            // With these three bits set, the image and both topic files under them are left out
            // while the video stays in.
            string[] none = Dependencies(1 | 8 | 32);
            Assert.DoesNotContain(none, d => d.StartsWith("img/") || d.StartsWith("topics/t3") || d.StartsWith("topics/t4"));
            Assert.Contains("media/clip.mp4 5 1", none);
            // Adding 16 restores all eight dependencies of the unfiltered walk.
            Assert.Equal(8, Dependencies(1 | 8 | 32 | 16).Length);
        }

        /// <summary>A host that finds the DITA reference DTD by its public id in its own folder, as an authoring program does.</summary>
        class DitaHost : Program.Handler
        {
            public readonly List<string> Asked = new List<string>();
            /// <summary>
            /// Every request is recorded, and only the DITA reference public id is answered with a
            /// path to a DTD in the host folder.
            /// </summary>
            public override string ResolveEntity(string name, string publicId, string baseUri, string systemId)
            {
                Asked.Add(publicId + " " + systemId + " " + baseUri);
                // Any other public id gets null.
                return publicId == "-//OASIS//DTD DITA Reference//EN" ? Path.Combine(Data, "host", "reference.dtd") : null;
            }
        }

        [Fact]
        public void GetXmlDependencyList_ReadsTheDtdThatTheHostFindsByPublicId()
        {
            var host = new DitaHost();
            layer.SetFMXPEJavaHandler(host);
            // The walk now starts at a reference topic whose DTD can only be read through the
            // host.
            Assert.Equal(new[] { "img/pic.png 2 1", "topics/t3.dita 4 3" }, Dependencies(0, Path.Combine("topics", "reference.dita")));
            // One request comes from the reference topic with its public id, and one from t3.dita
            // with no public id and a relative system id. Distinct keeps the check to these two
            // however often each is asked.
            Assert.Equal(new[] { "-//OASIS//DTD DITA Reference//EN reference.dtd " + new Uri(Path.Combine(Data, "topics", "reference.dita")).AbsoluteUri,
                " ../dita.dtd " + new Uri(Path.Combine(Data, "topics", "t3.dita")).AbsoluteUri }, host.Asked.Distinct());
        }

        [Fact]
        public void GetXmlDocElementsInfo_ListsEveryElementInDocumentOrder()
        {
            string topic = Path.Combine(Data, "topics", "t3.dita");
            // The result maps the file path to a list of ElementInfo.
            java.util.Map info = layer.GetXmlDocElementsInfo(topic, log, false);
            var elements = ((java.util.List)info.@get(topic)).Cast<ElementInfo>().Select(e => e.getName() + "|" + e.getText() + "|" + e.getId());
            // An element's text joins the text of everything inside it, so topic gives "Topic
            // 3Text 3", and an element without an id gives an empty id.
            Assert.Equal(new[] { "topic|Topic 3Text 3|t3", "title|Topic 3|", "body|Text 3|", "p|Text 3|p1" }, elements);
            // A file that fails to parse gives null rather than an empty map.
            Assert.Null(layer.GetXmlDocElementsInfo(Path.Combine(Data, "broken.dita"), log, false));
        }

        [Fact]
        public void GetHrefElementText_FindsTitlesAndElements()
        {
            string topic = Path.Combine(Data, "topics", "t1.dita");
            // The href gives a file relative to the topic, then after '#' a topic id and
            // optionally '/' and an element id.
            Pair title = layer.GetHrefElementText(topic, "t2.dita#t2");
            Assert.Equal("Second topic", title.getFirst());
            // The second value is 1 when the target was found.
            Assert.Equal(1, title.getSecond());
            Assert.Equal("Element one text", layer.GetHrefElementText(topic, "t2.dita#t2/e1").getFirst());
            Assert.Equal("Inner title", layer.GetHrefElementText(topic, "t2.dita#t2/e2").getFirst());
            // A file URI names the file itself.
            Assert.Equal("Element one text", layer.GetHrefElementText(topic, new Uri(Path.Combine(Data, "topics", "t2.dita")).AbsoluteUri + "#t2/e1").getFirst());
            // An unknown id gives empty text and 0, while an href without a fragment gives null
            // text.
            Pair missing = layer.GetHrefElementText(topic, "t2.dita#nothing");
            Assert.Equal("", missing.getFirst());
            Assert.Equal(0, missing.getSecond());
            Assert.Null(layer.GetHrefElementText(topic, "t2.dita").getFirst());
        }
    }
}
