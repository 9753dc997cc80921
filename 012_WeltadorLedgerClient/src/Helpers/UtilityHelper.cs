/*
 * Helpers for a Windows Forms client that push control updates from worker threads onto a form's
 * UI thread and manage local ledger files under App.eledgerRoot. The file helpers save and delete
 * files, download and unzip a document before opening it, validate XML, copy a signature value
 * into a second XML, and store settings in the registry. StartVoid runs background work in the
 * user's culture, and that work then calls the Set*, combobox and CloseForm helpers, which queue
 * their change with BeginInvoke. LoadConfig fills App settings from the registry and SaveConfig
 * writes them back. Both apply the proxy and reinitialize the data service when an address is set,
 * and SaveConfig also regenerates the signing configuration files from templates.
 */
using Weltador.Ledger.Client.Validations;
using Weltador.Ledger.TypeLibrary;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Weltador.Ledger.Client.Helpers
{
    public static class UtilityHelper
    {
        /// <summary>
        /// Runs the method on a new thread that is not started as a background thread, so it can
        /// keep the process alive until it returns. The thread object is not returned, so callers
        /// cannot join it.
        /// </summary>
        public static void StartVoid(Action method)
        {
            Thread thr = new Thread(new ThreadStart(method));
            // Both cultures come from App.CurrenctUser.Authentication.Lang, so a user must be
            // loaded before this is called. A language name that CultureInfo does not recognize
            // throws here, before the thread starts.
            thr.CurrentUICulture = new System.Globalization.CultureInfo(App.CurrenctUser.Authentication.Lang);
            thr.CurrentCulture = new System.Globalization.CultureInfo(App.CurrenctUser.Authentication.Lang);
            thr.Start();
        }
        /// <summary>
        /// Dispatch uses the simple name of the runtime type, so only those five exact classes are
        /// handled. A subclass such as a custom TextBox has a different Name, falls through the
        /// switch and nothing changes.
        /// </summary>
        public static void SetText(Form frm, object obj, string text)
        {
            // BeginInvoke needs the form's window handle. When the handle does not exist yet, the
            // update is silently dropped instead of throwing.
            if (frm.IsHandleCreated)
            {
                // BeginInvoke returns at once and the change runs later on the UI thread. Calls
                // made from one thread are applied in the order they were queued.
                frm.BeginInvoke((MethodInvoker)(() =>
                {
                    switch (obj.GetType().Name)
                    {
                        case "TextBox":
                            ((TextBox)obj).Text = text;
                            break;
                        case "Label":
                            ((Label)obj).Text = text;
                            break;
                        case "ComboBox":
                            ((ComboBox)obj).Text = text;
                            break;
                        case "ToolStripStatusLabel":
                            ((ToolStripStatusLabel)obj).Text = text;
                            break;
                        case "ToolStripButton":
                            ((ToolStripButton)obj).Text = text;
                            break;
                    }
                }));
            }
        }
        /// <summary>
        /// The assignment runs on the UI thread, so a value outside the picker's MinDate and
        /// MaxDate throws there and not in the calling thread.
        /// </summary>
        public static void SetDateValue(Form frm, DateTimePicker obj, DateTime value)
        {
            if (frm.IsHandleCreated)
            {
                frm.BeginInvoke((MethodInvoker)(() =>
                {
                    obj.Value = value;
                }));
            }
        }
        /// <summary>
        /// Uses the same name-based dispatch as SetText. Any control type not listed is left
        /// unchanged.
        /// </summary>
        public static void SetVisibility(Form frm, object obj, bool visibility)
        {
            if (frm.IsHandleCreated)
            {
                frm.BeginInvoke((MethodInvoker)(() =>
                {
                    switch (obj.GetType().Name)
                    {
                        case "PictureBox":
                            ((PictureBox)obj).Visible = visibility;
                            break;
                        case "ToolStripButton":
                            ((ToolStripButton)obj).Visible = visibility;
                            break;
                        case "ToolStripSeparator":
                            ((ToolStripSeparator)obj).Visible = visibility;
                            break;
                        case "GroupBox":
                            ((GroupBox)obj).Visible = visibility;
                            break;
                        case "Label":
                            ((Label)obj).Visible = visibility;
                            break;
                    }
                }));
            }
        }
        /// <summary>
        /// The "Timer" case casts to the Windows Forms timer, so its Enabled change runs on the
        /// thread that owns the form.
        /// </summary>
        public static void SetEnable(Form frm, object obj, bool enable)
        {
            if (frm.IsHandleCreated)
            {
                frm.BeginInvoke((MethodInvoker)(() =>
                {
                    switch (obj.GetType().Name)
                    {
                        case "Timer":
                            ((System.Windows.Forms.Timer)obj).Enabled = enable;
                            break;
                        case "ToolStripButton":
                            ((ToolStripButton)obj).Enabled = enable;
                            break;
                    }
                }));
            }
        }
        public static void SetDataSource(Form frm, DataGridView datagrid, object source)
        {
            if (frm.IsHandleCreated)
            {
                frm.BeginInvoke((MethodInvoker)(() =>
                {
                    datagrid.DataSource = source;
                    // Refresh repaints the grid right after the new source is bound.
                    datagrid.Refresh();
                }));
            }
        }
        public static void SetImage(Form frm, object obj, Image image)
        {
            if (frm.IsHandleCreated)
            {
                frm.BeginInvoke((MethodInvoker)(() =>
                {
                    switch (obj.GetType().Name)
                    {
                        case "PictureBox":
                            // The reference comparison skips assigning the same Image object
                            // again, which avoids a needless repaint.
                            if (((PictureBox)obj).Image != image)
                            {
                                ((PictureBox)obj).Image = image;
                            }
                            break;
                        case "ToolStripButton":
                            if (((ToolStripButton)obj).Image != image)
                            {
                                ((ToolStripButton)obj).Image = image;
                            }
                            break;
                    }
                }));
            }
        }
        public static void SetChecked(Form frm, CheckBox obj, bool check)
        {
            if (frm.IsHandleCreated)
            {
                frm.BeginInvoke((MethodInvoker)(() =>
                {
                    obj.Checked = check;
                }));
            }
        }
        /// <summary>
        /// These combobox helpers queue in call order. From one worker, ClearCombobox, then
        /// AddRangeToCombobox, then SetSelectedIndexToCombobox reach the UI thread in that same
        /// order.
        /// </summary>
        public static void AddItemToCombobox(Form frm, ComboBox cmb, object obj)
        {
            if (frm.IsHandleCreated)
            {
                frm.BeginInvoke((MethodInvoker)(() =>
                {
                    cmb.Items.Add(obj);
                }));
            }
        }
        public static void AddRangeToCombobox(Form frm, ComboBox cmb, object[] obj)
        {
            if (frm.IsHandleCreated)
            {
                frm.BeginInvoke((MethodInvoker)(() =>
                {
                    cmb.Items.AddRange(obj);
                }));
            }
        }
        public static void ClearCombobox(Form frm, ComboBox cmb)
        {
            if (frm.IsHandleCreated)
            {
                frm.BeginInvoke((MethodInvoker)(() =>
                {
                    cmb.Items.Clear();
                }));
            }
        }
        public static void SetDisplayMemberToCombobox(Form frm, ComboBox cmb, string displayMember)
        {
            if (frm.IsHandleCreated)
            {
                frm.BeginInvoke((MethodInvoker)(() =>
                {
                    cmb.DisplayMember = displayMember;
                }));
            }
        }
        public static void SetValueMemberToCombobox(Form frm, ComboBox cmb, string valueMember)
        {
            if (frm.IsHandleCreated)
            {
                frm.BeginInvoke((MethodInvoker)(() =>
                {
                    cmb.ValueMember = valueMember;
                }));
            }
        }
        public static void SetSelectedIndexToCombobox(Form frm, ComboBox cmb, int index)
        {
            if (frm.IsHandleCreated)
            {
                frm.BeginInvoke((MethodInvoker)(() =>
                {
                    // An index of -1 clears the selection. An index past the item count throws on
                    // the UI thread.
                    cmb.SelectedIndex = index;
                }));
            }
        }
        public static void CloseForm(Form frm)
        {
            if (frm.IsHandleCreated)
            {
                frm.BeginInvoke((MethodInvoker)(() =>
                {
                    // The close is queued behind any updates already posted, so those updates run
                    // first.
                    frm.Close();
                }));
            }
        }
        public static Boolean IsFileExists(String folder, String filename)
        {
            // The path matches the one SaveFile writes. Example: folder "A" and filename "B" check
            // eledgerRoot\A\B.xml.
            return File.Exists(App.eledgerRoot + @"\" + folder + @"\" + filename + ".xml");
        }
        /// <summary>
        /// Creates the folder when it is missing and overwrites any existing file with the same
        /// name. Encoding.UTF8 writes the text with a byte order mark.
        /// </summary>
        public static void SaveFile(String folder, String filename, String content)
        {
            if (!System.IO.Directory.Exists(App.eledgerRoot + @"\" + folder))
            {
                System.IO.Directory.CreateDirectory(App.eledgerRoot + @"\" + folder);
            }
            System.IO.File.WriteAllText(App.eledgerRoot + @"\" + folder + @"\" + filename + ".xml", content, System.Text.Encoding.UTF8);
        }
        /// <summary>
        /// Opens a ledger document from the local cache under eledgerRoot, fetching it when needed.
        /// The order is the cached XML, then an already downloaded zip, then a fresh download
        /// followed by extraction. The XML is then either handed to the shell or rendered through
        /// DocumentViewerHelper.
        /// </summary>
        public static void OpenFile(TredLedgerFile file, bool convertToHTML = false)
        {
            try
            {
                // The address and the download path are joined with no separator, so one of them
                // must supply the slash.
                Uri url = new Uri(App.WebServiceAddress + file.DownloadPath);
                string folder = App.eledgerRoot + @"\" + file.FolderPath.Replace("/", @"\");
                // The zip is named from FileName but the extracted XML from FileNameLocal. The
                // archive must contain a file with the local name for anything to open.
                string zipFile = file.FileName + ".zip";
                string localFileName = file.FileNameLocal + ".xml";

                // The four stylesheets are copied only when the folder is newly created. A folder
                // that already exists gets no stylesheets from this method.
                if (!System.IO.Directory.Exists(folder))
                {
                    System.IO.Directory.CreateDirectory(folder);

                    if (!System.IO.File.Exists(folder + @"\berat.xslt"))
                        System.IO.File.Copy(App.AppRoot + @"\Contents\berat.xslt", folder + @"\berat.xslt");
                    if (!System.IO.File.Exists(folder + @"\yevmiye.xslt"))
                        System.IO.File.Copy(App.AppRoot + @"\Contents\yevmiye.xslt", folder + @"\yevmiye.xslt");
                    if (!System.IO.File.Exists(folder + @"\kebir.xslt"))
                        System.IO.File.Copy(App.AppRoot + @"\Contents\kebir.xslt", folder + @"\kebir.xslt");
                    if (!System.IO.File.Exists(folder + @"\defterraporu.xslt"))
                        System.IO.File.Copy(App.AppRoot + @"\Contents\defterraporu.xslt", folder + @"\defterraporu.xslt");
                }


                if (System.IO.File.Exists(folder + @"\" + localFileName))
                {
                    if (convertToHTML == false)
                    {
                        // Process.Start on a file path opens it with the shell's default handler
                        // for .xml.
                        System.Diagnostics.Process.Start(folder + @"\" + localFileName);
                    }
                    else
                    {
                        DocumentViewerHelper.OpenDocument(folder + @"\" + localFileName, file.FileType);
                    }
                }
                else
                {
                    // An existing zip is reused without being downloaded again.
                    if (!System.IO.File.Exists(folder + @"\" + zipFile))
                    {
                        try
                        {
                            using (var myWebClient = new WebClient())
                                myWebClient.DownloadFile(url, folder + @"\" + zipFile);
                        }
                        catch (Exception ex)
                        {
                            // The URL is added to the message. The outer catch below then wraps
                            // this message a second time with the OpenFile prefix.
                            throw new Exception("[" + "DownloadFile" + "] " + Environment.NewLine + ex.Message + Environment.NewLine + url);
                        }
                    }
                    if (!System.IO.File.Exists(folder + @"\" + localFileName))
                    {
                        ZipHelper.ExtractZipFile(folder + @"\" + zipFile, folder);
                    }

                    // If extraction did not produce the expected file, the method returns without
                    // opening anything and without an error.
                    if (System.IO.File.Exists(folder + @"\" + localFileName))
                    {
                        if (convertToHTML == false)
                        {
                            System.Diagnostics.Process.Start(folder + @"\" + localFileName);
                        }
                        else
                        {
                            DocumentViewerHelper.OpenDocument(folder + @"\" + localFileName, file.FileType);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Only the original exception's message is carried over. It is not attached as an
                // InnerException.
                throw new Exception("[" + "OpenFile" + "] " + Environment.NewLine + ex.Message);
            }
        }
        /// <summary>
        /// Loads the whole file into memory and keeps whitespace, so the saved document keeps its
        /// original formatting. Any failure writes the stack trace to the console and returns null.
        /// </summary>
        private static XmlDocument GetXml(string filepath)
        {
            try
            {
                Byte[] bytes = File.ReadAllBytes(filepath);
                var stream = new MemoryStream(bytes);
                XmlDocument doc = new XmlDocument();
                doc.PreserveWhitespace = true;
                var reader = XmlReader.Create(stream);
                doc.Load(reader);
                return doc;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Takes the text of the first ds:SignatureValue in the signed document and writes it into
        /// the first ds:SignatureValue of the unsigned file. It then adds a size element and saves
        /// over the unsigned file. GetElementsByTagName matches the qualified name, so the prefix
        /// must literally be "ds". If either element is missing, Item(0) is null and the cast
        /// member access throws.
        /// </summary>
        public static void CreatePatent(string signedDocument, string unsignedPatentFile)
        {
            string signatureValue = ((XmlElement)(GetXml(signedDocument).GetElementsByTagName("ds:SignatureValue").Item(0))).InnerText;

            XmlDocument doc = GetXml(unsignedPatentFile);
            ((XmlElement)(doc.GetElementsByTagName("ds:SignatureValue").Item(0))).InnerText = signatureValue;

            FileInfo fileInfo = new FileInfo(signedDocument);
            // Integer bytes divided by two float 1024s gives megabytes, which are rounded to two
            // decimals. Example: 2,000,000 bytes gives 1.9073…, which rounds to 1.91. Exactly
            // 1,572,864 bytes gives 1.5.
            double fileSize = Math.Round((double)(fileInfo.Length / 1024f / 1024f), 2);
            string context = "journal_context";
            // A file name containing "-KB-" selects ledger_context. Every other name keeps
            // journal_context.
            if (unsignedPatentFile.IndexOf("-KB-") > -1)
                context = "ledger_context";
            // fileSize.ToString uses the current culture, which under a culture such as tr-TR
            // produces "1,91". The Replace forces the dot the XML value needs.
            string measureableQ = $@"<gl-bus:measurableQuantity contextRef=""{context}"" unitRef=""countable"">{fileSize.ToString().Replace(",",".")}</gl-bus:measurableQuantity>";
            
            // The element is spliced in as text right after the first closing uniqueID tag, and
            // the result is reparsed. If the gl-bus prefix is not declared in the document,
            // LoadXml throws. If no uniqueID tag exists, the XML is saved without the quantity.
            string xml = ReplaceFirst(doc.OuterXml,@"</gl-cor:uniqueID>","</gl-cor:uniqueID>"+measureableQ);
            doc.LoadXml(xml);
            doc.Save(unsignedPatentFile);
        }

        /// <summary>
        /// Replaces only the first match. Example: ("a-b-b", "b", "X") finds pos 2 and returns "a-"
        /// + "X" + "-b" = "a-X-b". An empty search matches at 0, so the replacement is prepended.
        /// </summary>
        public static string ReplaceFirst(string text, string search, string replace)
        {
            int pos = text.IndexOf(search);
            if (pos < 0)
            {
                return text;
            }
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }

        public static void SaveConfig()
        {
            // Without a logged-in user, an empty username and the "tr-TR" language are stored.
            string username = (App.CurrenctUser != null && App.CurrenctUser.Authentication != null) ? App.CurrenctUser.Authentication.Username : "";
            string lang = (App.CurrenctUser != null && App.CurrenctUser.Authentication != null) ? App.CurrenctUser.Authentication.Lang : "tr-TR";
            RegistryUtil.Write("WEB_SERVICE_URL", App.WebServiceAddress);
            RegistryUtil.Write("USERNAME", username);
            RegistryUtil.Write("LANG", lang);
            RegistryUtil.Write("USE_PROXY", App.UseProxy);
            RegistryUtil.Write("PROXY_URL", App.ProxyUrl);
            RegistryUtil.Write("PROXY_PORT", App.ProxyPort);
            RegistryUtil.Write("USER_AUTHENTICATION", App.UseAuthentication);
            RegistryUtil.Write("PROXY_USER", App.ProxyUser);
            RegistryUtil.Write("PROXY_PASS", App.ProxyPass);
            RegistryUtil.Write("NO_INTERNET", App.NoInternet);
            RegistryUtil.Write("ELEDGER_FOLDER", App.eledgerRoot);
            // The proxy is applied before SaveXMLConfigFiles, which reads the same App proxy
            // fields. If SaveXMLConfigFiles throws, the data service is not reinitialized.
            SetProxy();
            SaveXMLConfigFiles();
            if (!string.IsNullOrEmpty(App.WebServiceAddress))
            {
                App.InitializeDataService(App.WebServiceAddress, null);
            }
        }

        public static void LoadConfig()
        {
            App.WebServiceAddress = RegistryUtil.Read("WEB_SERVICE_URL");
            App.SavedUsername = RegistryUtil.Read("USERNAME");
            App.SavedLang = RegistryUtil.Read("LANG");
            // A missing or empty value reads as false. Any other text goes through
            // Convert.ToBoolean, which throws a FormatException for text that is neither "true"
            // nor "false" in any letter case.
            App.UseProxy = !string.IsNullOrEmpty(RegistryUtil.Read("USE_PROXY")) && Convert.ToBoolean(RegistryUtil.Read("USE_PROXY"));
            App.ProxyUrl = RegistryUtil.Read("PROXY_URL");
            App.ProxyPort = RegistryUtil.Read("PROXY_PORT");
            App.UseAuthentication = !string.IsNullOrEmpty(RegistryUtil.Read("USER_AUTHENTICATION")) && Convert.ToBoolean(RegistryUtil.Read("USER_AUTHENTICATION"));
            App.ProxyUser = RegistryUtil.Read("PROXY_USER");
            App.ProxyPass = RegistryUtil.Read("PROXY_PASS");
            App.NoInternet = !string.IsNullOrEmpty(RegistryUtil.Read("NO_INTERNET")) && Convert.ToBoolean(RegistryUtil.Read("no_internet"));
            App.eledgerRoot = RegistryUtil.Read("ELEDGER_FOLDER");
            // Falls back to a fixed root when none is stored. Every path built from eledgerRoot
            // then points there.
            if (string.IsNullOrEmpty(App.eledgerRoot))
            {
                App.eledgerRoot = @"C:\EDEFTER";
            }
            // The proxy is set before the data service is initialized.
            SetProxy();
            if (!string.IsNullOrEmpty(App.WebServiceAddress))
            {
                App.InitializeDataService(App.WebServiceAddress, null);
            }
        }

        /// <summary>
        /// Removes both the XML and the zip for a document. Files that do not exist are skipped
        /// without error.
        /// </summary>
        public static void DeleteFile(string folder, string filename)
        {
            string filenamewithPath = App.eledgerRoot + @"\" + folder + @"\" + filename + ".xml";
            if (File.Exists(filenamewithPath))
            {
                File.Delete(filenamewithPath);
            }
            // Replace changes every ".xml" in the whole path, including any folder name containing
            // it, not only the extension.
            filenamewithPath = filenamewithPath.Replace(".xml", ".zip");
            if (File.Exists(filenamewithPath))
            {
                File.Delete(filenamewithPath);
            }
        }

        /// <summary>
        /// A missing file gives an empty list, the same result as a valid file. When errors exist,
        /// the validator's own list is returned.
        /// </summary>
        public static List<ValidationError> CheckValidation(string xmlFile , string fileType , bool validateXSD = true, string customSchFile =  "")
        {
            List<ValidationError> errors = new List<ValidationError>();
            if(File.Exists(xmlFile))
            {
                XsdValidator validator = new XsdValidator();
                validator.IsValid(xmlFile, fileType, validateXSD, customSchFile);
                if(validator.ValidationErrors != null && validator.ValidationErrors.Count > 0)
                {
                    errors = validator.ValidationErrors;
                }
            }
            return errors;
        }

        private static void SetProxy()
        {
            if (App.UseProxy)
            {
                // The two-argument constructor bypasses the proxy for local addresses. If a port
                // is set, it is replaced by a host-and-port proxy built without that flag, and
                // Convert.ToInt32 throws on a non-numeric port.
                var proxy = new WebProxy(App.ProxyUrl, true);
                if (!string.IsNullOrEmpty(App.ProxyPort))
                {
                    proxy = new WebProxy(App.ProxyUrl, Convert.ToInt32(App.ProxyPort));
                }

                if (App.UseAuthentication)
                {
                    // Credentials are attached only when proxy authentication is enabled.
                    proxy.Credentials = new NetworkCredential(App.ProxyUser, App.ProxyPass);
                }

                // Setting WebRequest.DefaultWebProxy affects web requests made in the process
                // after this point.
                WebRequest.DefaultWebProxy = proxy;
            }
            else
            {
                // A WebProxy with no address means direct connections, which replaces the system
                // proxy settings.
                WebRequest.DefaultWebProxy = new WebProxy();
            }
        }

        /// <summary>
        /// Regenerates three configuration files in Contents\Cert from templates in
        /// Contents\templates by substituting the bracketed placeholders. Any failure is rethrown
        /// with only its message and a SaveXMLConfigFiles prefix.
        /// </summary>
        public static void SaveXMLConfigFiles()
        {
            try
            {
                string validationConfigFile = App.AppRoot + @"\Contents\Cert\certval-policy-malimuhur.xml";
                string validationResultFile = App.AppRoot + @"\Contents\Cert\certval-policy.xml";
                string signConfigFile = App.AppRoot + @"\Contents\Cert\xmlsignature-config.xml";

                string validationConfig = System.IO.File.OpenText(App.AppRoot + @"\Contents\templates\certval-policy-malimuhur.xml").ReadToEnd();
                string conditionConfig = System.IO.File.OpenText(App.AppRoot + @"\Contents\templates\certval-policy.xml").ReadToEnd();
                string signConfig = System.IO.File.OpenText(App.AppRoot + @"\Contents\templates\xmlsignature-config.xml").ReadToEnd();


                // The templates receive the application root with forward slashes, for example
                // C:\App becomes C:/App.
                string codeBase = App.AppRoot.Replace(@"\", @"/");

                string proxyHost = "";
                string proxyPort = "";
                string proxyUser = "";
                string proxyPass = "";
                string timestampUser = "";
                string timestampPass = "";
                // The proxy placeholders stay empty when no proxy is used.
                if (App.UseProxy)
                {
                    proxyHost = App.ProxyUrl;
                    proxyPort = App.ProxyPort;
                    proxyUser = App.ProxyUser;
                    proxyPass = App.ProxyPass;
                }

                // Timestamp credentials are read only when a company is selected and the company
                // info enables timestamps. The current request can clear them again. Any exception
                // in this lookup is swallowed and the credentials stay empty.
                try
                {
                    if (App.CurrenctUser != null && App.CurrenctUser.SelectedCompany != null &&
                        !string.IsNullOrEmpty(App.CurrenctUser.SelectedCompany.Company))
                    {
                        var cInfo = App.DataService.GetCompanyInfo("");
                        if (cInfo.UseTimeStamp.Value.Value)
                        {
                            timestampUser = cInfo.TimeStampUser.Value;
                            timestampPass = cInfo.TimeStampPass.Value;
                            if (App.RequestInfo != null)
                            {
                                if (!App.RequestInfo.UseTimestamp)
                                {
                                    timestampUser = "";
                                    timestampPass = "";
                                }
                            }
                        }
                    }
                }
                catch
                {
                }



                // All three files get the application root. Only the signature configuration
                // receives proxy and timestamp values.
                validationConfig = validationConfig.Replace("[APPLICATION_ROOT]", codeBase);
                conditionConfig = conditionConfig.Replace("[APPLICATION_ROOT]", codeBase);
                signConfig = signConfig.Replace("[APPLICATION_ROOT]", codeBase);
                signConfig = signConfig.Replace("[PROXY_HOST]", proxyHost);
                signConfig = signConfig.Replace("[PROXY_PORT]", proxyPort);
                signConfig = signConfig.Replace("[PROXY_USER]", proxyUser);
                signConfig = signConfig.Replace("[PROXY_PASS]", proxyPass);
                signConfig = signConfig.Replace("[TIMESTAMP_USER]", timestampUser);
                signConfig = signConfig.Replace("[TIMESTAMP_PASS]", timestampPass);


                //konfigurasyon dosyalari silinir

                if (File.Exists(validationConfigFile))
                    File.Delete(validationConfigFile);
                if (File.Exists(validationResultFile))
                    File.Delete(validationResultFile);
                if (File.Exists(signConfigFile))
                    File.Delete(signConfigFile);


                // Each file is rewritten in full. The earlier delete means a failure between the
                // two steps leaves that file absent.
                System.IO.File.WriteAllText(validationConfigFile, validationConfig, System.Text.Encoding.UTF8);
                System.IO.File.WriteAllText(validationResultFile, conditionConfig, System.Text.Encoding.UTF8);
                System.IO.File.WriteAllText(signConfigFile, signConfig, System.Text.Encoding.UTF8);
            }
            catch (Exception ex)
            {
                throw new Exception("[" + "SaveXMLConfigFiles" + "] " + ex.Message);
            }
        }

        public static string GetAppVersion()
        {
            try
            {
                // Reads the file version of the executing assembly. Any failure returns an empty
                // string.
                return System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Copies depth first, creating each subdirectory in the target before copying the source's
        /// own files. CopyTo does not overwrite, so an existing target file throws and stops the
        /// copy partway.
        /// </summary>
        public static void CopyFilesRecursively(DirectoryInfo source, DirectoryInfo target)
        {
            foreach (DirectoryInfo dir in source.GetDirectories())
                CopyFilesRecursively(dir, target.CreateSubdirectory(dir.Name));
            foreach (FileInfo file in source.GetFiles())
                file.CopyTo(System.IO.Path.Combine(target.FullName, file.Name));
        }
    }
}
