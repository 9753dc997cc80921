/*
 * Holds the user's YAMJ-related settings, persists the simple ones through SettingsBase under the
 * YAMJ registry subkey, and loads YAMJ property files and skin names from the YAMJ folder. Setting
 * YamjFolder rebuilds the YamjProperty list from the default properties file, overlays the user
 * and Mede8er properties files, reloads the skin list and raises SkinFolderChanged. The other
 * folder setters raise their own change events, and each event calls a new handler once at
 * subscription so it sees the current state. Collection and derived properties are marked
 * non-savable, leaving the folder, skin and flag values for the registry.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;

using YAMJ_To_Mede8er;

namespace YAMJ_To_Mede8er.Classes.YAMJ
{
    public class YamjSettings : SettingsBase<YamjSettings>
    {
        /// <summary>
        /// Rebuilt in place whenever YamjFolder changes; the reference itself is only assigned in
        /// the constructor.
        /// </summary>
        private List<YamjProperty> _yamjProperties;
        private string _jukeboxLocation;
        private string _skin;
        private List<string> _availableSkins;
        private string _yamjFolder;
        private string _scanFolder;
        bool _deleteUnusedFiles;
        bool _preserveScannedData;

        public YamjSettings()
            : base("Software\\YamjToMede8er\\YAMJ")
        {
            // initialize defaults
            _jukeboxLocation = "";
            _yamjFolder = "";
            _scanFolder = "";
            _skin = "default";
            _deleteUnusedFiles = false;
            _preserveScannedData = false;
            // The list must exist before ReadValuesFromRegistry, because restoring YamjFolder runs
            // its setter, which clears and refills this list.
            _yamjProperties = new List<YamjProperty>();
            // Stored values go through the property setters, so a saved YamjFolder loads the
            // properties files and skins here; the change events they raise have no subscribers
            // yet at this point.
            ReadValuesFromRegistry();
        }

        #region properties

        [NonSavableProperty]
        public List<YamjProperty> YamjProperties
        {
            get { return _yamjProperties; }
        }
        public string JukeboxLocation
        {
            get { return _jukeboxLocation; }
            set
            {
                if (_jukeboxLocation != value)
                {
                    _jukeboxLocation = value;
                    OnJukeboxFolderChanged();
                }
            }
        }
        /// <summary>
        /// Reading appends "Jukebox" to JukeboxLocation, while writing stores the value as
        /// JukeboxLocation unchanged; for example a location of D:\Media reads back as
        /// D:\Media\Jukebox, and an empty location reads as an empty string.
        /// </summary>
        [NonSavableProperty]
        public string JukeboxFullPath
        {
            get
            {
                if (string.IsNullOrEmpty(JukeboxLocation))
                {
                    return string.Empty;
                }
                return Path.Combine(JukeboxLocation, "Jukebox");
            }
            set
            {
                JukeboxLocation = value;
            }
        }

        /// <summary>
        /// An empty or null stored skin reads as "default".
        /// </summary>
        public string Skin
        {
            get
            {
                if (string.IsNullOrEmpty(_skin))
                {
                    return "default";
                }
                return _skin;
            }
            set
            {
                if (_skin != value)
                {
                    _skin = value;
                    OnSkinFolderChanged();
                }
            }
        }

        /// <summary>
        /// Filled lazily on first read; LoadAvailableSkins reads this property again, but by then
        /// the list exists, so the getter does not recurse.
        /// </summary>
        [NonSavableProperty]
        public List<string> AvailableSkins
        {
            get
            {
                if (_availableSkins == null)
                {
                    _availableSkins = new List<string>();
                    LoadAvailableSkins();
                }
                return _availableSkins;
            }
        }
        /// <summary>
        /// Combines the YAMJ folder, "skins" and the skin name, e.g. C:\YAMJ with skin default
        /// gives C:\YAMJ\skins\default.
        /// </summary>
        [NonSavableProperty]
        public string SkinFolder
        {
            get
            {
                string skinFolder;
                skinFolder = Path.Combine(_yamjFolder, "skins");
                return Path.Combine(skinFolder, Skin);
            }
        }
        public string YamjFolder
        {
            get { return _yamjFolder; }
            set
            {
                if (_yamjFolder != value)
                {
                    _yamjFolder = value;
                    // The property list and skin list are refreshed before SkinFolderChanged
                    // fires, since SkinFolder is derived from the YAMJ folder and handlers may
                    // read both.
                    ReadDefaultYamjProperties();
                    LoadAvailableSkins();
                    OnSkinFolderChanged();
                }
            }
        }
        public string ScanFolder
        {
            get { return _scanFolder; }
            set
            {
                if (_scanFolder != value)
                {
                    _scanFolder = value;
                    // be sure of trailing backslash
                    if (!string.IsNullOrEmpty(_scanFolder))
                    {
                        // For example C:\Scan is stored as C:\Scan\; an empty or null value is
                        // stored as given.
                        if (_scanFolder[_scanFolder.Length - 1] != '\\')
                        {
                            _scanFolder += "\\";
                        }
                    }
                    OnScanFolderChanged();
                }
            }
        }
        public bool DeleteUnusedFiles
        {
            get { return _deleteUnusedFiles; }
            set
            {
                _deleteUnusedFiles = value;
            }
        }
        public bool PreserveScannedData
        {
            get { return _preserveScannedData; }
            set
            {
                _preserveScannedData = value;
            }
        }

        #endregion properties

        #region events
        /// <summary>
        /// Backing delegate for the custom event below; the raise method reads it directly.
        /// </summary>
        event EventHandler _jukeboxFolderChanged;
        public event EventHandler JukeboxFolderChanged
        {
            add
            {
                _jukeboxFolderChanged += value;
                // Calls only the handler being added, right away, so a subscriber is brought up to
                // date without waiting for the next change.
                value(this, EventArgs.Empty);
            }
            remove
            {
                _jukeboxFolderChanged -= value;
            }
        }
        private void OnJukeboxFolderChanged()
        {
            if (_jukeboxFolderChanged != null)
            {
                _jukeboxFolderChanged(this, EventArgs.Empty);
            }
        }

        event EventHandler _skinFolderChanged;
        public event EventHandler SkinFolderChanged
        {
            add
            {
                _skinFolderChanged += value;
                value(this, EventArgs.Empty);
            }
            remove
            {
                _skinFolderChanged -= value;
            }
        }
        private void OnSkinFolderChanged()
        {
            if (_skinFolderChanged != null)
            {
                _skinFolderChanged(this, EventArgs.Empty);
            }
        }

        event EventHandler _scanFolderChanged;
        public event EventHandler ScanFolderChanged
        {
            add
            {
                _scanFolderChanged += value;
                value(this, EventArgs.Empty);
            }
            remove
            {
                _scanFolderChanged -= value;
            }
        }
        private void OnScanFolderChanged()
        {
            if (_scanFolderChanged != null)
            {
                _scanFolderChanged(this, EventArgs.Empty);
            }
        }

        #endregion events

        /// <summary>
        /// Rebuilds the property list from properties\moviejukebox-default.properties, using the
        /// comment block just above each property as its description. If that file is missing or
        /// yields no properties, the list stays empty and the other properties files are not read.
        /// </summary>
        private void ReadDefaultYamjProperties()
        {
            _yamjProperties.Clear();

            string defaultPropertiesPath = Path.Combine(YamjFolder, Path.Combine("properties", "moviejukebox-default.properties"));
            if (File.Exists(defaultPropertiesPath))
            {
                using (StreamReader sr = new StreamReader(defaultPropertiesPath))
                {
                    string line;
                    // a StringBuilder to hold the comments prepending the property
                    StringBuilder sb = new StringBuilder();
                    bool previousLineHadProperty = false;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // if the line is empty, we don't need any comments as they may have been for the previous property
                        // if the line has one character and it's a #, then it's not meant for the following properties
                        if (line.Length == 0 || line[0] == ' ' || (line.Length == 1 && line[0] == '#'))
                        {
                            // Lines starting with a space are handled the same way, dropping any
                            // collected comment text.
                            previousLineHadProperty = false;
                            sb.Length = 0;  // clear the StringBuilder for next iteration
                            continue;
                        }

                        // if the line starts with a '#', there's no following space and there's an equal sign
                        // it's probably a commented-out property
                        if (line.Length >= 2 && line[0] == '#' && line[1] != ' ' && line.Contains('='))
                        {
                            previousLineHadProperty = false;
                            sb.Length = 0;
                            continue;
                        }

                        // if the line starts with a '# ' we are at a comment
                        if (line.Length >= 2 && line[0] == '#' && line[1] == ' ')
                        {
                            // we have just had a property, so this is a new comment
                            if (previousLineHadProperty)
                            {
                                previousLineHadProperty = false;
                                sb.Length = 0;
                            }
                        }
                        // Any other '#' line, including one like "#note" with no following space,
                        // is added to the current description as a new line of text.
                        if (line[0] == '#')
                        {
                            previousLineHadProperty = false;
                            // remove the leading '#' signs
                            for (int i = 0; i < line.Length; i++)
                            {
                                if (line[i] != '#' && line[i] != ' ')
                                {
                                    // if we're not at the first comment line (#) need a newline
                                    // to separate the paragraphs
                                    if (sb.Length > 0)
                                    {
                                        sb.Append(Environment.NewLine);
                                    }
                                    sb.Append(line.Substring(i));
                                    break;
                                }
                            }
                            continue;
                        }
                        // assume the rest of the lines are properties
                        if (line.Contains('='))
                        {
                            // Splits on '=' and takes the first two parts as key and value; for
                            // example mjb.skin.dir=./skins gives category mjb, display name
                            // skin.dir and value ./skins.
                            string[] args = line.Split(new char[] { '=' });
                            YamjProperty yp = new YamjProperty(args[0], args[1]);
                            yp.Category = yp.Key.Substring(0, yp.Key.IndexOf("."));
                            yp.DisplayName = yp.Key.Substring(yp.Key.IndexOf('.') + 1);
                            // Keys listed in NonBrowsableProperties are hidden in the grid, which
                            // also makes them read-only in the compiled property grid adapter.
                            yp.Browsable = !Constants.Yamj.PropertyNames.NonBrowsableProperties.Contains(yp.Key);
                            yp.Description = sb.ToString();
                            _yamjProperties.Add(yp);
                            previousLineHadProperty = true;
                            continue;
                        }
                    }
                }
            }
            // The user file is applied before the Mede8er file, so a key present in both ends up
            // with the Mede8er value.
            if (_yamjProperties.Count > 0)
            {
                ReadYamjProperties();
                ReadMede8erYamjProperties();
            }
            return;
        }

        private void ReadYamjProperties()
        {
            ReadPropertiesFile(Path.Combine(YamjFolder, "moviejukebox.properties"));
        }

        private void ReadMede8erYamjProperties()
        {
            ReadPropertiesFile(Path.Combine(YamjFolder, "moviejukebox-Mede8er.properties"));
        }

        /// <summary>
        /// Overlays values from one properties file onto the list: each entry with a matching key
        /// takes the file's value, and unknown keys are added with an empty description. A missing
        /// file changes nothing.
        /// </summary>
        private void ReadPropertiesFile(string propertiesPath)
        {
            if (!string.IsNullOrEmpty(propertiesPath) && File.Exists(propertiesPath))
            {
                using (StreamReader sr = new StreamReader(propertiesPath))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // skip empty lines, comments and lines without a value
                        if (line.Length == 0 || line[0] == '#' || line[0] == ' ' || !line.Contains('='))
                        {
                            continue;
                        }

                        string[] args = line.Split('=');
                        bool propertyFound = false;

                        foreach (YamjProperty yp in _yamjProperties)
                        {
                            if (yp.Key == args[0])
                            {
                                propertyFound = true;
                                yp.Value = args[1];
                            }
                        }

                        if (!propertyFound)
                        {
                            YamjProperty yp = new YamjProperty(args[0], args[1]);
                            yp.Category = yp.Key.Substring(0, yp.Key.IndexOf("."));
                            yp.DisplayName = yp.Key.Substring(yp.Key.IndexOf('.') + 1);
                            yp.Browsable = !Constants.Yamj.PropertyNames.NonBrowsableProperties.Contains(yp.Key);
                            yp.Description = string.Empty;
                            _yamjProperties.Add(yp);
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Lists the names of the subfolders of the YAMJ skins folder; the list is cleared first
        /// and stays empty when that folder does not exist.
        /// </summary>
        private void LoadAvailableSkins()
        {
            AvailableSkins.Clear();

            string skinBase = Path.Combine(YamjFolder, "skins");
            if (Directory.Exists(skinBase))
            {
                string[] skinFolders = Directory.GetDirectories(skinBase);

                foreach (string folder in skinFolders)
                {
                    string skin = Path.GetFileName(folder);
                    AvailableSkins.Add(skin);
                }
            }
        }

        /// <summary>
        /// A YAMJ folder counts as valid only when it exists and holds MovieJukebox.bat.
        /// </summary>
        private bool YamjFolderValid()
        {
            if (string.IsNullOrEmpty(YamjFolder)) return false;
            if (!Directory.Exists(YamjFolder)) return false;

            string mjBat = Path.Combine(YamjFolder, "MovieJukebox.bat");

            if (!File.Exists(mjBat)) return false;

            return true;
        }

        public bool YamjSettingsValid()
        {
            if (!YamjFolderValid()) return false;

            return true;
        }
    }
}
