using System;
using System.IO;
using System.Linq;
using Tests.Shared;
using Weltador.Ledger.Client.Helpers;
using Xunit;

namespace Weltador.Ledger.Client.Tests
{
    /// <summary>
    /// UtilityHelper.CheckValidation on ledger files, with the schemas and rules the client ships
    /// under contents. App finds them from the entry assembly, so the checks run in a domain where
    /// the client's Main has run (and ended at once: nothing listens on port 1).
    /// </summary>
    public class ValidationTests : IDisposable
    {
        static readonly string Journal = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "yevmiye.xml"));
        readonly AppDomain domain = AppDomain.CreateDomain("validation", null, AppDomain.CurrentDomain.SetupInformation);
        readonly string folder = MonoProcess.NewFolder();

        public ValidationTests()
        {
            ProgramTests.Run(domain, "http://127.0.0.1:1");
        }

        public void Dispose() => AppDomain.Unload(domain);

        /// <summary>The errors CheckValidation gives for the text as a file, as "type: error".</summary>
        string[] Check(string xml, string fileType = "YEVMIYE_DEFTERI", string customSchFile = "", string name = null)
        {
            // A new file each time: the check leaves the file it validated open.
            string file = Path.Combine(folder, name ?? Guid.NewGuid().ToString("N") + ".xml");
            if (xml != null) File.WriteAllText(file, xml);
            domain.SetData("request", new[] { file, fileType, customSchFile });
            domain.DoCallBack(Run);
            return (string[])domain.GetData("errors");
        }

        static void Run()
        {
            var request = (string[])AppDomain.CurrentDomain.GetData("request");
            // The user's saved settings may say there is no internet; the schemas are local.
            App.NoInternet = false;
            AppDomain.CurrentDomain.SetData("errors", UtilityHelper.CheckValidation(request[0], request[1], true, request[2]).Select(e => e.ErrorType + ": " + e.Error).ToArray());
        }

        [Fact]
        public void AValidJournalHasNoErrors_AnUnbalancedOneBreaksItsRules()
        {
            Assert.Empty(Check(Journal));
            Assert.Equal(new[] { "Schematron Error: Entry 2: the total credit is not the sum of its credit lines." },
                Check(Journal.Replace("<gl-cor:amount>500</gl-cor:amount>\n        <gl-cor:debitCreditCode>C", "<gl-cor:amount>400</gl-cor:amount>\n        <gl-cor:debitCreditCode>C")));
            Assert.Equal(new[] { "Schematron Error: Entry 2: debit and credit differ." },
                Check(Journal.Replace("<gl-cor:amount>500</gl-cor:amount>\n        <gl-cor:debitCreditCode>C", "<gl-cor:amount>400</gl-cor:amount>\n        <gl-cor:debitCreditCode>C").Replace("<gl-cor:totalCredit>500", "<gl-cor:totalCredit>400")));
        }

        [Fact]
        public void SchemaErrorsComeBeforeTheRules()
        {
            var errors = Check(Journal.Replace("<gl-cor:debitCreditCode>D</gl-cor:debitCreditCode>", "<gl-cor:debitCreditCode>X</gl-cor:debitCreditCode>"));
            Assert.Equal(2, errors.Length);
            Assert.All(errors, e => Assert.StartsWith("XSD Error: ", e));
        }

        [Fact]
        public void TheFileTypeChoosesTheRules()
        {
            Assert.Equal(new[] { "Schematron Error: A general ledger is a defter whose entries type is ledger.", "Schematron Error: Entry 1 is on more than one main account.", "Schematron Error: Entry 2 is on more than one main account." },
                Check(Journal, "KEBIR_DEFTERI"));
            Assert.Equal(new[] { "Schematron Error: A certificate is a berat.", "Schematron Error: A certificate holds no entries." }, Check(Journal, "YEVMIYE_BERATI"));
            Assert.Equal(new[] { "Schematron Error: Entry 3 is out of order." }, Check(Journal.Replace("<gl-cor:entryNumberCounter>1<", "<gl-cor:entryNumberCounter>3<"), "", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "contents", "sch", "edefter_yevmiye.sch")));
        }

        [Fact]
        public void AMissingFileIsValid_ABrokenOneAndMissingRulesAreErrors()
        {
            Assert.Empty(Check(null, "YEVMIYE_DEFTERI"));
            Assert.StartsWith("Control Error: ", Assert.Single(Check(Journal.Substring(0, 200))));
            // A broken file named neither .xml nor .XML is kept, its backup beside it.
            Assert.StartsWith("Control Error: ", Assert.Single(Check(Journal.Substring(0, 200), name: "journal.Xml")));
            Assert.True(File.Exists(Path.Combine(folder, "journal.Xml")));
            Assert.True(File.Exists(Path.Combine(folder, "journal_BACKUP.xml")));
            Assert.StartsWith("Schematron Error: ", Assert.Single(Check(Journal, "YEVMIYE_DEFTERI", Path.Combine(folder, "missing.sch"))));
        }
    }
}
