/*
 * Applies a YAMJ skin's detail.xsl stylesheet to YAMJ XML files with the Saxon processor, passing
 * the skin's properties as stylesheet parameters. Assigning a new SkinFolder compiles the
 * stylesheet, reads skin.properties and then skin-user.properties, and sets each resulting key as
 * a parameter on the one loaded transformer; an invalid folder raises InvalidSkinFolder instead.
 * ProcessYamjFile then runs that transformer on one file at a time, so the parameters set when the
 * skin loads apply to every file until the skin changes.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Linq;
using System.Security.Permissions;

using Saxon.Api;

using YAMJ_To_Mede8er;

namespace YAMJ_To_Mede8er.Classes.YAMJ
{
    public class YamjSkinTransformer
    {
        Processor _processor;
        XsltTransformer _transformer;
        NameValueCollection _skinProperties;
        private string _skinFolder;

        public string SkinFolder
        {
            get { return _skinFolder; }
            set
            {
                if(_skinFolder != value)
                {
                    _skinFolder = value;
                    if(SkinFolderValid)
                    {
                        RefreshSkinData();
                    }
                    else
                    {
                        OnInvalidSkinFolder();
                    }
                }
            }
        }

        /// <summary>
        /// Checked on every read: the folder must be non-empty, exist and contain detail.xsl.
        /// </summary>
        public bool SkinFolderValid
        {
            get
            {
                return CheckValidSkinFolder();
            }
        }

        public event EventHandler InvalidSkinFolder;
        private void OnInvalidSkinFolder()
        {
            if (InvalidSkinFolder != null)
            {
                InvalidSkinFolder(this, EventArgs.Empty);
            }
        }

        public YamjSkinTransformer()
        {
            _processor = new Processor();
        }

        private bool CheckValidSkinFolder()
        {
            if (string.IsNullOrEmpty(SkinFolder)) return false;
            if (!Directory.Exists(SkinFolder)) return false;

            string xslFile = Path.Combine(SkinFolder, "detail.xsl");

            if (!File.Exists(xslFile)) return false;
            return true;
        }

        /// <summary>
        /// Drops the old transformer first, so if compiling or loading the new stylesheet stops
        /// early no transformer remains and ProcessYamjFile returns empty results.
        /// </summary>
        private void RefreshSkinData()
        {
            if (_transformer != null)
            {
                _transformer = null;
            }

            if (_processor == null) return;

            string xslFile = Path.Combine(SkinFolder, "detail.xsl");

            XsltCompiler xsltCompiler = _processor.NewXsltCompiler();

            if (xsltCompiler == null) return;

            XsltExecutable xsltExec = xsltCompiler.Compile(new Uri(xslFile));

            if (xsltExec == null) return;

            _transformer = xsltExec.Load();
            if (_transformer == null) return;

            RefreshSkinProperties();
        }

        private void SetXslParameter(string key, string value)
        {
            if (_transformer != null)
            {
                // Parameters are set with an empty namespace and the value as a string atomic
                // value, so the stylesheet sees every skin property as text.
                _transformer.SetParameter(new QName("", "", key), new XdmAtomicValue(value));
            }
        }

        /// <summary>
        /// Base skin properties come first; lines starting with a space are kept here, unlike in
        /// the user file. A key repeated in skin.properties is joined by NameValueCollection, e.g.
        /// a=1 and a=2 give "1,2".
        /// </summary>
        private NameValueCollection ReadSkinProperties()
        {
            NameValueCollection nvc = new NameValueCollection();

            string skinPropertiesPath = Path.Combine(SkinFolder, "skin.properties");
            if (!string.IsNullOrEmpty(skinPropertiesPath) && File.Exists(skinPropertiesPath))
            {
                // read all lines of file
                using (StreamReader sr = new StreamReader(skinPropertiesPath))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // ignore comments, blank lines and lines without a value
                        if (line.Length == 0 || line[0] == '#' || !line.Contains('=')) continue;

                        string[] args = line.Split(new char[] { '=' });

                        nvc.Add(args[0], args[1]);
                    }
                }
            }
            ReadSkinUserProperties(ref nvc);
            return nvc;
        }

        private void ReadSkinUserProperties(ref NameValueCollection nvc)
        {

            string skinPropertiesPath = Path.Combine(SkinFolder, "skin-user.properties");
            if (!string.IsNullOrEmpty(skinPropertiesPath) && File.Exists(skinPropertiesPath))
            {
                // read all lines of files
                using (StreamReader sr = new StreamReader(skinPropertiesPath))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // ignore comments, blank lines and lines without a value
                        if (line.Length == 0 || line[0] == '#' || line[0] == ' ' || !line.Contains('=')) continue;

                        string[] args = line.Split(new char[] { '=' });
                        // Set replaces any base value, so a key in skin-user.properties overrides
                        // the one from skin.properties.
                        nvc.Set(args[0], args[1]);
                    }
                }
            }
        }

        private void RefreshSkinProperties()
        {
            _skinProperties = ReadSkinProperties();
            foreach (string key in _skinProperties.AllKeys)
            {
                SetXslParameter(key, _skinProperties[key]);
            }
        }

        /// <summary>
        /// Returns the transformed output as text, or an empty builder when no transformer is
        /// loaded, the file is null or its XML file does not exist.
        /// </summary>
        public StringBuilder ProcessYamjFile(YamjFile yamjFile)
        {
            StringBuilder sb = new StringBuilder();

            if (_transformer != null)
            {
                if (yamjFile != null && File.Exists(yamjFile.XmlFilePath))
                {
                    DocumentBuilder db = _processor.NewDocumentBuilder();
                    if (db != null)
                    {
                        XdmNode node = db.Build(new Uri(yamjFile.XmlFilePath));

                        if (node != null)
                        {

                            // The document root becomes the initial context node, and the
                            // serializer writes the result through a StringWriter into the builder
                            // that is returned.
                            _transformer.InitialContextNode = node;
                     
                            using (StringWriter sw = new StringWriter(sb))
                            {
                                Serializer sz = new Serializer();
                                sz.SetOutputWriter(sw);
                                _transformer.Run(sz);
                            }
                        }
                    }
                }
            }
            return sb;
        }
    }
}
