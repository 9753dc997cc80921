/*
 * Validates an e-ledger XML file in two stages and records each problem found as a
 * ValidationError. IsValid loads a fixed set of XSD files from App.xsdFolder. When App.NoInternet
 * is false and validateXSD is true, it validates the XML against those schemas. Only when no
 * errors or warnings remain does it run a Schematron check chosen by fileType. One event handler
 * fills the Errors and Warnings lists, both while schemas are read and while the document is
 * validated. Schematron rules are applied by compiling the .sch file into XSLT and running the
 * result on the XML, and a Java-based variant with a Java path lookup is also provided.
 */
using Weltador.Ledger.Client.Services;
using Weltador.Ledger.TypeLibrary;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;

namespace Weltador.Ledger.Client.Validations
{
    public class XsdValidator
    {
        // Define schema
        public List<XmlSchema> Schemas { get; set; }

        private List<string> Errors { get; set; }
        private List<string> Warnings { get; set; }

        private List<string> SchematronErrors { get; set; }

        /// <summary>
        /// IsValid appends to this list and never clears it, so entries from earlier calls on the
        /// same instance remain.
        /// </summary>
        public List<ValidationError> ValidationErrors = new List<ValidationError>();

        public XsdValidator()
        {
            Schemas = new List<XmlSchema>();
        }

        public bool IsValid(string xmlFile, string fileType, bool validateXSD = true, string customSchFile = "")
        {
            // Each step appends one marker character, and the string is shown in the ControlError
            // message. For example, a malformed XML that throws during reading ends the message
            // with "[012345]".
            string stage = "";
            try
            {
                bool isValid = false;

                stage += "0";
                Errors = new List<string>();
                Warnings = new List<string>();

                // Rebuilt on every call, which discards any schemas added through the public
                // property.
                Schemas = new List<XmlSchema>();

                stage += "1";

                // AddSchema skips missing files and schemas whose reading raised events, without
                // reporting them. A missing XSD therefore narrows validation instead of failing
                // here.
                AddSchema(App.xsdFolder + "\\edefter.xsd");
                AddSchema(App.xsdFolder + "\\edefter_ek.xsd");
                AddSchema(App.xsdFolder + "\\XAdES.xsd");
                AddSchema(App.xsdFolder + "\\XAdESv141.xsd");
                AddSchema(App.xsdFolder + "\\xmldsig-core-schema.xsd");
                AddSchema(App.xsdFolder + "\\2006-10-25\\bus\\gl-bus-2006-10-25.xsd");
                AddSchema(App.xsdFolder + "\\2006-10-25\\cor\\gl-cor-2006-10-25.xsd");
                AddSchema(App.xsdFolder + "\\2006-10-25\\gen\\gl-gen-2006-10-25.xsd");
                AddSchema(App.xsdFolder + "\\2006-10-25\\muc\\gl-muc-2006-10-25.xsd");
                AddSchema(App.xsdFolder + "\\2006-10-25\\plt\\case-c-b\\gl-bus-content-2006-10-25.xsd");
                AddSchema(App.xsdFolder + "\\2006-10-25\\plt\\case-c-b\\gl-cor-content-2006-10-25.xsd");
                AddSchema(App.xsdFolder + "\\2006-10-25\\plt\\case-c-b\\gl-muc-content-2006-10-25.xsd");
                AddSchema(App.xsdFolder + "\\2006-10-25\\plt\\case-c-b\\gl-plt-2006-10-25.xsd");

                stage += "2";

                // AddSchema resets Errors and Warnings for each file, so before this block they
                // hold only events from the last schema actually read. When the block is skipped,
                // those events alone decide isValid.
                if (!App.NoInternet && validateXSD)
                {
                    stage += "3";
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    readerSettings.ValidationType = ValidationType.Schema;
                    readerSettings.ValidationEventHandler += ValidationEventHandler;
                    stage += "4";
                    foreach (var schema in this.Schemas)
                    {
                        readerSettings.Schemas.Add(schema);
                    }
                    stage += "5";
                    try
                    {
                        // Reading to the end drives validation. Schema violations go to
                        // ValidationEventHandler instead of throwing, while malformed XML throws.
                        using (XmlReader reader = XmlReader.Create(xmlFile, readerSettings))
                        {
                            while (reader.Read())
                            {
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // On a read failure, a copy of the XML is kept next to it (book.xml gives
                        // book_BACKUP.xml) and replaces any older backup. The exception then goes
                        // to the outer handler.
                        string fileBackup = Path.Combine(Path.GetDirectoryName(xmlFile) ?? "", Path.GetFileNameWithoutExtension(xmlFile) + "_BACKUP.xml");
                        if (File.Exists(fileBackup))
                        {
                            File.Delete(fileBackup);
                        }

                        File.Copy(xmlFile, fileBackup, true);
                        throw ex;
                    }
                    stage += "6";
                }
                stage += "7";

                // Warnings fail the file just as errors do.
                isValid = (!Errors.Any() && !(Warnings.Any()));
                stage += "8";
                if (isValid)
                {
                    stage += "9";
                    // Schematron runs only after a clean XSD stage, so a file with XSD problems
                    // never gets Schematron errors.
                    isValid = SchematronControl(xmlFile, fileType, customSchFile);
                    stage += "A";
                    if (!isValid)
                    {
                        stage += "B";
                        foreach (var item in this.SchematronErrors)
                        {
                            ValidationErrors.Add(new ValidationError { ErrorType = Resources.SchematronError, Error = item });
                        }
                        stage += "C";
                    }
                    stage += "D";
                }
                else
                {
                    stage += "E";
                    foreach (var item in this.Errors)
                    {
                        ValidationErrors.Add(new ValidationError { ErrorType = Resources.XSDError, Error = item });
                    }
                    stage += "F";
                    foreach (var item in this.Warnings)
                    {
                        ValidationErrors.Add(new ValidationError { ErrorType = Resources.XSDWarning, Error = item });
                    }
                    stage += "G";
                }

                stage += "H";

                return isValid;
            }
            catch (Exception ex)
            {
                // Any exception, including one raised by the backup step, becomes a single
                // ControlError with the stage markers appended, and the method returns false.
                ValidationErrors.Add(new ValidationError { ErrorType = Resources.ControlError, Error = ex.Message + "[" + stage + "]" });
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the schema was read without events. IsValid ignores this result.
        /// </summary>
        private bool AddSchema(string schemaFileLocation)
        {
            if (string.IsNullOrEmpty(schemaFileLocation)) return false;

            if (!File.Exists(schemaFileLocation)) return false;

            this.Errors = new List<string>();
            this.Warnings = new List<string>();

            XmlSchema schema;
            using (FileStream s = File.OpenRead(schemaFileLocation))
                schema = XmlSchema.Read(s, ValidationEventHandler);

            if ((!Errors.Any()) && (!Warnings.Any()))
                Schemas.Add(schema);

            return this.Errors.Count() == 0 && this.Warnings.Count() == 0;
        }

        /// <summary>
        /// Shared by schema reading and document validation, so both write into the current Errors
        /// and Warnings lists, which must already exist.
        /// </summary>
        private void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            switch (e.Severity)
            {
                case XmlSeverityType.Error:
                    this.Errors.Add(e.Message);
                    break;
                case XmlSeverityType.Warning:
                    this.Warnings.Add(e.Message);
                    break;
            }
        }

        private bool SchematronControl(string xmlFile, string fileType, string customSchFile = "")
        {
            // Created here when missing, so the catch below can append even on the first call.
            if (SchematronErrors == null) SchematronErrors = new List<string>();
            try
            {
                var schFile = "";
                switch (fileType)
                {
                    // YEVMIYE_BERATI and KEBIR_BERATI share one rules file. Unknown file types
                    // fall back to edefter_yevmiye.sch, the same file used for YEVMIYE_DEFTERI.
                    case "YEVMIYE_DEFTERI": schFile = "edefter_yevmiye.sch"; break;
                    case "YEVMIYE_BERATI":
                    case "KEBIR_BERATI": schFile = "edefter_berat.sch"; break;
                    case "KEBIR_DEFTERI": schFile = "edefter_kebir.sch"; break;
                    case "DEFTER_RAPORU": schFile = "edefter_rapor.sch"; break;
                    default: schFile = "edefter_yevmiye.sch"; break;
                }

                // Replaces the list, so errors from a previous call are dropped.
                SchematronErrors = SchematronCheck(xmlFile, schFile, customSchFile);

                return SchematronErrors.Any() == false;
            }
            catch (Exception ex)
            {
                // An exception is reported as one Schematron error message with a false result and
                // does not propagate.
                SchematronErrors.Add(ex.Message);
                return false;
            }
        }
        private static List<string> SchematronCheck(string xmlFile, string schFile, string customSchFile = "")
        {
            List<string> errList = new List<string>();

            string schemaPath = App.AppRoot + @"\contents\sch";
            string schemaRules = schemaPath + @"\iso_svrl_for_xslt2.xsl";
            schFile = schemaPath + @"\" + schFile;

            // A custom .sch path replaces the chosen file completely, so the fileType choice no
            // longer applies.
            if (!string.IsNullOrEmpty(customSchFile))
            {
                schFile = customSchFile;
            }

            Uri schemaUri = new Uri(schFile);
            Uri extractSchemaRulesUri = new Uri(schemaRules);

            // Stage one runs iso_svrl_for_xslt2.xsl over the Schematron file, which yields an XSLT
            // stylesheet. Stage two runs that generated stylesheet on the XML, using the XML path
            // as base URI, and produces an SVRL report.
            Stream stage1Transform = new XSLTransform().Transform(schemaUri, extractSchemaRulesUri);
            FileStream fileToValidate = new FileStream(xmlFile, FileMode.Open, FileAccess.Read, FileShare.Read);
            Stream finalTransform = new XSLTransform().Transform(fileToValidate, stage1Transform, xmlFile);

            finalTransform.Position = 0;
            string result = new StreamReader(finalTransform).ReadToEnd();

            XmlDocument errDoc = new XmlDocument();
            // A null resolver stops loading the report from fetching external resources.
            errDoc.XmlResolver = null;
            errDoc.LoadXml(result);
            if (errDoc.SelectNodes("schematron-output") != null && errDoc.SelectNodes("failed-assert") != null)
            {
                // Each element whose qualified name is exactly svrl:text adds its text as one
                // error. A report that uses another prefix would yield no errors.
                XmlNodeList textNodes = errDoc.GetElementsByTagName("svrl:text");
                foreach (XmlNode node in textNodes)
                {
                    errList.Add(node.InnerText);
                }
            }

            errDoc = null;
            return errList;
        }

        private static List<String> SchematronCheckWithJava(string xmlFile, string schFile)
        {
            List<String> errList = new List<String>();

            string schemaPath = App.AppRoot + @"\contents\sch";
            schFile = schemaPath + @"\" + schFile;
            string resultSvrl = schemaPath + @"\schres1.svrl";

            // The class path and main class open the argument string. The jar names resolve
            // against the working directory, which is set to the Schematron folder below.
            string jarFile = " -cp probatron.jar;WeltadorSchValidation.jar com.bralatro.validation.schematron.SchematronValidation";
            // Deleting the old report means a run that writes no report gives no errors, instead
            // of stale ones.
            if (File.Exists(resultSvrl))
            {
                File.Delete(resultSvrl);
            }

            string javaExe = "java";
            string arguments = jarFile + " \"" + xmlFile + "\" \"" + schFile + "\" \"" + resultSvrl + "\"";
            string javaHome = GetJavaInstallationPath();
            string javaFullPath = Path.Combine(javaHome, @"bin\Java.exe");

            // Requires bin\Java.exe under the found home. Otherwise it throws and does not fall
            // back to a plain "java" on the PATH.
            if (File.Exists(javaFullPath))
            {
                javaExe = javaFullPath;

                ProcessStartInfo processStartInfo = new ProcessStartInfo
                {
                    FileName = javaExe,
                    Arguments = arguments,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    WorkingDirectory = schemaPath,
                    UseShellExecute = false,
                    RedirectStandardOutput = false,
                    CreateNoWindow = true
                };

                using (Process process = new Process())
                {
                    process.StartInfo = processStartInfo;
                    process.Start();
                    // Waits with no timeout. The exit code is not checked; only whether the report
                    // file exists matters.
                    process.WaitForExit();
                }

                XmlDocument errDoc = new XmlDocument();
                errDoc.XmlResolver = null;

                if (File.Exists(resultSvrl))
                {
                    errDoc.Load(resultSvrl);
                    if (errDoc.SelectNodes("schematron-output") != null && errDoc.SelectNodes("failed-assert") != null)
                    {
                        XmlNodeList textNodes = errDoc.GetElementsByTagName("svrl:text");
                        foreach (XmlNode node in textNodes)
                        {
                            errList.Add(node.InnerText);
                        }
                    }
                }
            }
            else
            {
                throw new Exception("Java yolu bulunamıyor!!!");
            }

            return errList;
        }

        public static string GetJavaInstallationPath()
        {
            // JAVA_HOME wins when it is set. Otherwise the LocalMachine registry key supplies
            // CurrentVersion, and the subkey of that name holds the JavaHome value.
            string environmentPath = Environment.GetEnvironmentVariable("JAVA_HOME");
            if (!string.IsNullOrEmpty(environmentPath))
            {
                return environmentPath;
            }

            string javaKey = "SOFTWARE\\JavaSoft\\Java Runtime Environment\\";
            using (Microsoft.Win32.RegistryKey baseKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(javaKey))
            {
                string currentVersion = baseKey.GetValue("CurrentVersion").ToString();
                using (Microsoft.Win32.RegistryKey homeKey = baseKey.OpenSubKey(currentVersion))
                    return homeKey.GetValue("JavaHome").ToString();
            }
        }
    }
}
