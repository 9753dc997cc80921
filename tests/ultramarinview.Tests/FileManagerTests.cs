/*
 * Opens invoice files in a shown main window and reads the result from the text box named "page"
 * inside its browser control. Every test gets a new form and FileManager, wired to each other and
 * disposed afterwards by xUnit. Keys are fed through the text box's pre-processing and window
 * procedure, and toolbar or menu items are clicked through their private fields, so the tests
 * reach the form the way a user's input would. The tests cover UBL, CII and PDF invoices, the
 * numbered error and warning pages, folder navigation, zoom, command-line start, help pages,
 * attachment checks and JSON output.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ultramarinview.Tests
{
    public class FileManagerTests : IDisposable
    {
        /// <summary>
        /// Two customization ids: with the first a page is headed "XRechnung", with the second
        /// "CEN-Rechnung".
        /// </summary>
        const string XRechnungId = "urn:cen.eu:en16931:2017#compliant#urn:xeinkauf.de:kosit:xrechnung_3.0";
        const string CenId = "urn:cen.eu:en16931:2017";
        /// <summary>
        /// A CII invoice that embeds an attachment whose file name ends in .exe, which gives error
        /// 610.
        /// </summary>
        static readonly string RiskyAttachment = Invoices.Cii(XRechnungId, "<ram:AdditionalReferencedDocument><ram:IssuerAssignedID>T</ram:IssuerAssignedID><ram:AttachmentBinaryObject mimeCode=\"application/octet-stream\" filename=\"tool.exe\">AAAA</ram:AttachmentBinaryObject></ram:AdditionalReferencedDocument>");
        readonly MainForm form = new MainForm();
        readonly FileManager manager;

        public FileManagerTests()
        {
            // The layouts are found relative to the working directory, as when started from the program folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            manager = new FileManager(form);
            form.setFileManager(manager);
            // Showing the form creates the control handles that Type and the focus calls need.
            form.Show();
        }

        public void Dispose() => form.Dispose();

        /// <summary>
        /// Single throws unless exactly one control named "page" exists anywhere under the browser
        /// control.
        /// </summary>
        TextBox PageBox => (TextBox)form.getWebBrowser().Controls.Find("page", true).Single();

        string Page => PageBox.Text;

        /// <summary>Three invoices in one folder, in the order the folder lists them, and the number each one's page shows.</summary>
        static (string[] files, string[] ids) ThreeInvoices()
        {
            string folder = Invoices.Folder(("a.xml", Invoices.Bytes(Invoices.UblInvoice)), ("b.xml", Invoices.Bytes(Invoices.UblCreditNote)), ("c.xml", Invoices.Bytes(Invoices.Cii(XRechnungId))));
            string[] files = Directory.GetFiles(folder);
            return (files, files.Select(f => f.EndsWith("a.xml") ? "R-001" : f.EndsWith("b.xml") ? "G-007" : "C-100").ToArray());
        }

        /// <summary>
        /// A key typed in the page, handed on as the message loop does: the key-down goes to the page
        /// unless a ProcessCmdKey up its chain takes it; the key-up goes to the page.
        /// </summary>
        void Type(Keys key)
        {
            foreach (int message in new[] { 0x100, 0x101 }) // WM_KEYDOWN, WM_KEYUP
            {
                Message m = Message.Create(PageBox.Handle, message, (IntPtr)key, IntPtr.Zero);
                // PreProcessMessage returns true when a ProcessCmdKey consumed the key, and only
                // otherwise does the message reach the protected WndProc, called by reflection.
                if (!PageBox.PreProcessMessage(ref m))
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(PageBox, new object[] { m });
            }
        }

        /// <summary>
        /// The named field is the designer's private ToolStripItem, so a misspelled name fails with
        /// a null reference.
        /// </summary>
        void Click(string item) => ((ToolStripItem)typeof(MainForm).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();

        string Show(string name, byte[] content)
        {
            // Each file gets its own new folder, so next and previous have nothing else to move
            // to.
            string path = Path.Combine(Invoices.Folder((name, content)), name);
            manager.displayFile(path);
            return Page;
        }

        [Fact]
        public void DisplayFile_ShowsUblInvoiceCreditNoteCiiAndPdf()
        {
            string page = Show("r.xml", Invoices.Bytes(Invoices.UblInvoice));
            Assert.Contains("XRechnung: Rechnung R-001", page);
            Assert.Contains("Lieferant GmbH", page);
            Assert.Contains("Schrauben", page);
            Assert.Contains("G-007", Show("g.xml", Invoices.Bytes(Invoices.UblCreditNote)));
            Assert.Contains("Berater KG", Show("c.xml", Invoices.Bytes(Invoices.Cii(XRechnungId))));
            page = Show("z.pdf", Invoices.Pdf(("factur-x.xml", Invoices.Cii(CenId))));
            // A PDF shows the CII invoice embedded in it, under the label of its customization id.
            Assert.Contains("CEN-Rechnung: Rechnung C-100", page);
            Assert.Contains("DE75512108001245126199", page);
            // An embedded invoice that starts with a byte order mark.
            Assert.Contains("CEN-Rechnung: Rechnung C-100", Show("b.pdf", Invoices.Pdf(("factur-x.xml", "\uFEFF" + Invoices.Cii(CenId)))));
        }

        [Fact]
        public void DisplayFile_ShowsTheErrorPages()
        {
            // Plain text gives 420, an unknown root with a supplier element 440, other XML 450,
            // and a PDF without an invoice attachment 470.
            Assert.Contains("Fehler 420: Die Datei t.xml", Show("t.xml", Invoices.Bytes("just text")));
            Assert.Contains("Fehler 440", Show("u.xml", Invoices.Bytes("<Foo><AccountingSupplierParty/></Foo>")));
            Assert.Contains("Fehler 450", Show("o.xml", Invoices.Bytes("<order><id>1</id></order>")));
            Assert.Contains("Fehler 470: Die Datei n.pdf", Show("n.pdf", Invoices.Pdf(("notes.txt", "hello"))));
            // An invoice that embeds an .exe gives 610, and a PDF that carries a .docm next to its
            // invoice gives 620.
            Assert.Contains("Fehler 610", Show("e.xml", Invoices.Bytes(RiskyAttachment)));
            string withReference = Invoices.Cii(CenId, "<ram:AdditionalReferencedDocument><ram:IssuerAssignedID>M</ram:IssuerAssignedID></ram:AdditionalReferencedDocument>");
            Assert.Contains("Fehler 620", Show("m.pdf", Invoices.Pdf(("factur-x.xml", withReference), ("macro.docm", "x"))));
        }

        [Fact]
        public void PreviousAndNext_WalkTheFolderAndWrapAround()
        {
            var (files, ids) = ThreeInvoices();
            // Starting at the last file, next wraps to the first, previous from the first wraps
            // back to the last, and previous again gives the middle file.
            manager.displayFile(files[2]);
            manager.openNextFileInWorkingDirectory();
            Assert.Contains(ids[0], Page);
            manager.openPreviousFileInWorkingDirectory();
            Assert.Contains(ids[2], Page);
            manager.openPreviousFileInWorkingDirectory();
            Assert.Contains(ids[1], Page);
        }

        [Fact]
        public void ArrowKeyInThePage_MovesOneFile()
        {
            var (files, ids) = ThreeInvoices();
            manager.displayFile(files[0]);
            // Right arrow in the page opens the next file in the folder.
            Type(Keys.Right);
            Assert.Contains(ids[1], Page);
        }

        [Fact]
        public void NextFileAfterSelectingThePage_ShowsTheNextPage()
        {
            string folder = Invoices.Folder(("a.xml", Invoices.Bytes(Invoices.UblInvoice)), ("b.xml", Invoices.Bytes(Invoices.UblCreditNote)));
            manager.displayFile(Path.Combine(folder, "a.xml")); // longer than the window, so the selection scrolls it
            PageBox.Focus();
            PageBox.SelectAll(); // what Ctrl+A does in the page
            // Next must still open the following file after the page text was selected and
            // scrolled.
            Click("toolStripButton3_Next");
            Assert.Contains("G-007", Page);
        }

        [Fact]
        public void ZoomButtonsAndMenuItems_ZoomThePage()
        {
            // Two steps in and one out leave a net single step, asserted as zoom 1.1 with the page
            // font at 11.
            Click("toolStripButton1_ZoomIn");
            Click("vergrößernToolStripMenuItem");
            Click("toolStripButton1_ZoomOut");
            Assert.Equal(1.1, form.getWebBrowser().ZoomFactor, 6);
            Assert.Equal(11, PageBox.Font.Size, 3);
            // Original size sets the zoom back to 1.
            Click("originalgrößeToolStripMenuItem");
            Assert.Equal(1, form.getWebBrowser().ZoomFactor);
        }

        [Fact]
        public void Start_ShowsTheFileNamedOnTheCommandLine()
        {
            string path = Path.Combine(Invoices.Folder(("r.xml", Invoices.Bytes(Invoices.UblInvoice))), "r.xml");
            string page = null;
            int ticks = 0;
            // Main runs its own message loop on this thread and doesn't return until that loop
            // ends, so a timer polls every 200 ms for the page text of the other MainForm.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                page = Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f != form)?.getWebBrowser().Controls.Find("page", true).Single().Text;
                // It stops once the invoice number shows or after 50 ticks, about ten seconds, and
                // ExitThread ends the loop so Main returns.
                if (page?.Contains("R-001") == true || ++ticks == 50)
                {
                    timer.Stop();
                    Application.ExitThread();
                }
            };
            timer.Start();
            // Main is non-public and static, and it gets the file path as its single argument.
            typeof(MainForm).Assembly.GetType("ultramarinview.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { path } });
            Assert.Contains("XRechnung: Rechnung R-001", page);
        }

        [Fact]
        public void DocumentInformation_ListsFormatAndPaymentFields()
        {
            Show("r.xml", Invoices.Bytes(Invoices.UblInvoice));
            // The information page lists format, customization, payment account, amount and
            // payment terms.
            manager.displayDocumentInformation();
            Assert.Contains("UBL", Page);
            Assert.Contains("XRechnung", Page);
            Assert.Contains("DE02120300000000202051", Page);
            Assert.Contains("119.00", Page);
            Assert.Contains("30 Tage netto", Page);
        }

        [Fact]
        public void HelpPagesAndStartPage_AreShown()
        {
            manager.displayStartseite();
            Assert.Contains("hierher ziehen", Page);
            manager.displayOnlineHelpManual();
            Assert.Contains("Handbuch", Page);
            manager.displayLicenceInformation();
            Assert.Contains("Lizenz", Page);
            manager.displayVersionInformation();
            Assert.Contains("version 1.4", Page);
            manager.displayFeedback();
            Assert.Contains("Feedback", Page);
        }

        [Fact]
        public void AttachmentLinks_RiskyOnesAreBlocked()
        {
            manager.displayStartseite();
            // The start page is shown first, then an invoice whose referenced document is a URI
            // ending in .exe.
            Show("l.xml", Invoices.Bytes(Invoices.Cii(XRechnungId, "<ram:AdditionalReferencedDocument><ram:IssuerAssignedID>T</ram:IssuerAssignedID><ram:URIID>https://example.com/tool.exe</ram:URIID></ram:AdditionalReferencedDocument>")));
            // The "links" control holds exactly one button, for that reference.
            var link = form.getWebBrowser().Controls.Find("links", true).Single().Controls.OfType<Button>().Single();
            link.PerformClick();
            // Clicking it shows warning 630 instead of opening the link.
            Assert.Contains("Warnung 630", Page);
            // Going by these two cases, a .docm attachment may not be opened and a .pdf may.
            Assert.False(manager.Attachment_may_be_opened("macro.docm"));
            Assert.True(manager.Attachment_may_be_opened("scan.pdf"));
        }

        [Fact]
        public void SingleTransformation_WritesTheCoreFieldsOrTheErrorCode()
        {
            // The empty folder receives one JSON file for each input, named after the input file.
            string output = Invoices.Folder();
            string input = Path.Combine(Invoices.Folder(("r.xml", Invoices.Bytes(Invoices.UblInvoice)), ("e.xml", Invoices.Bytes(RiskyAttachment))), "r.xml");
            manager.doSingleTransformationAndWriteOutputFile(input, output);
            // The JSON holds four fields in this exact key order, so any change of order or
            // formatting fails.
            Assert.Equal("{\"BT_1_Invoice_number\":\"R-001\",\"BT_115_Amount_due_for_payment\":\"119.00\",\"BT_84_Payment_account_identifier\":\"DE02120300000000202051\",\"BT_85_Payment_account_name\":\"Lieferant GmbH\"}",
                File.ReadAllText(Path.Combine(output, "r.json")));
            manager.doSingleTransformationAndWriteOutputFile(Path.Combine(Path.GetDirectoryName(input), "e.xml"), output);
            // A failing input gives a file named with its error code, whose text starts with the
            // error message.
            Assert.StartsWith("Fehler 610", File.ReadAllText(Path.Combine(output, "e.error.610.json")));
        }
    }
}
