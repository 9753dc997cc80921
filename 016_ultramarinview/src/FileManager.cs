/*
 * Shows e-invoices in the form's WebView2 control. A file is evaluated with EarlyFileEvaluator
 * and, when it is an XRechnung or EN16931 invoice, turned into HTML by SecondTransForm2Html using
 * a layout picked from the file type and the custom-layout flags. Otherwise an error page is
 * shown. Files arrive from the open dialog, drag and drop, file-URI navigations, new-window
 * requests, and a command-line path held until the web view is ready. m_WorkingDirFilePath and
 * FirstEval hold the current file and its evaluation for navigation, redisplay, info pages and
 * attachment handling. Window placement is kept in the user's registry, and installed files are
 * checked against stored byte sums at startup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Collections;
 
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

 using System.Diagnostics;


 using Microsoft.Win32;

using System.Reflection.Emit;

namespace ultramarinview
{
    /// <summary>
    /// Owns no window of its own: every page goes through the MainForm given to the constructor,
    /// via its web browser control, status label and info-action switch.
    /// </summary>
    public class FileManager
    {
        MainForm m_GuiForm;
        /// <summary>
        /// Evaluation of the most recently loaded file. It is null until displayFile or
        /// displayFile_INTERNAL_WARM_UP runs, and it is replaced on each load, even one that then
        /// fails. The info dialog, the document page and the attachment handler all read whatever
        /// file came last.
        /// </summary>
        EarlyFileEvaluator FirstEval;
        /// <summary>
        /// Full path of the file currently on screen. displayFile sets it before any check.
        /// Next/previous navigation, redisplayFile and the {0} substitution in displayError all
        /// read it.
        /// </summary>
        string m_WorkingDirFilePath;
        /// <summary>
        /// Set by displayStartseite after it has started the web view setup, so later calls only
        /// repaint the start page.
        /// </summary>
        bool m_bEdgeWebView_Is_Initialized = false;
        bool m_bUseCustomLayoutMode = false;
        bool m_bUseCustomLayoutInUserDirectoryMode = false;
        /// <summary>
        /// Copy of the value given to setUseCustomLayoutInUserDirectoryMode. toggleCustomMode flips
        /// only m_bUseCustomLayoutInUserDirectoryMode and reads this copy to decide whether
        /// toggling is allowed at all.
        /// </summary>
        bool m_bUseCustomLayoutInUserDirectoryModeWasInitallySetAtApplicationStartup_but_may_toggled = false;
        /// <summary>
        /// Command-line file path held back until the web view exists;
        /// initializeEdgeWebview_AND_displayStartseitenText loads it after the start page has been
        /// shown.
        /// </summary>
        public string m_MemorizedCommandLineStartupFilePath = null;
        /// <summary>
        /// Lets the 'Datei wird geladen...' start page appear only the first time
        /// displayStartseitenText runs with a remembered path; every later start page is the normal
        /// drop-here text.
        /// </summary>
        bool m_MemorizedCommandLineStartupFilePathOnce = false;



        /// <summary>
        /// Also shown on the version page and sent along by CheckForUpdatesInExternalBrowser and
        /// the feedback mail subject, so one change here updates all three.
        /// </summary>
        public const string ULTRAMARIN_VERSION = "1.4";
        public const string ApplicationNameDisplayedInFormTitle = "Ultramarin eRechnung viewer " + ULTRAMARIN_VERSION;


        /// <summary>
        /// Error page texts handed to displayError. Those holding {0} get the current file's name
        /// put in there; the number at the start of each text is what the user sees as the error
        /// code.
        /// </summary>
        public const String FILE_LENGTH_ZERO                              = "Fehler 400: Eine Datei mit Länge Null ist keine valide XRechnung/CEN-Rechnung.";
        public const String FILE_DOES_NOT_EXIST                           = "Fehler 410: Datei nicht gefunden.";
        public const String FILE_IS_NOT_WELLFORMED_XML                    = "Fehler 420: Die Datei {0} ist keine XRechnung/CEN-Rechnung.";
        public const String FILE_IS_XML_BUT_NO_UBL_OR_CII_INVOICE         = "Fehler 440: Die XML Datei ist keine XRechnung/CEN-Rechnung (Überprüfen Sie die XML-Datei in einem Validator)";
        public const String FILE_IS_UBL_OR_CII_BUT_NO_XRECHNUNG           = "Fehler 450: Die XML Datei kann nicht angezeigt werden: Transformationsfehler.";
        public const String FILE_IS_FAILING_AT_SECOND_XSLT                = "Fehler 460: Die XML Datei kann nicht angezeigt werden: Visualisierungsfehler (Überprüfen Sie die XML-Datei in einem Validator).";
        public const String FILE_IS_FAILING_DUE_TO_ILLEGAL_CHARACTER_AT_SECOND_XSLT = "Fehler 461: Die XML Datei kann nicht angezeigt werden, da sie ein ungültiges Zeichen enthält (Überprüfen Sie das Encoding der XML-Datei).";
        public const String FILE_IS_PDF_BUT_NOT_ZUGFERD                   = "Fehler 470: Die Datei {0} ist keine XRechnung/CEN-Rechnung.";
        public const String FILE_IS_ZUGFERD_BUT_NOT_CEN                   = "Fehler 490: Die PDF-Datei enthält strukturierte Daten, die aber nicht angezeigt werden können: Die Datei ist keine EN16931-kompatible CEN-Rechnung.";

        /// <summary>
        /// Sub path with a leading slash, meant to be appended to a per-user folder path that has
        /// no trailing separator.
        /// </summary>
        public const String FILE_SUB_PATH_OF_CUSTOM_LAYOUT_IN_USER_DIRECTORY = "/ultramarinviewer/custom/xrechnung-html.xsl";

        /// <summary>
        /// Appended to the ApplicationData folder in InitializeWebView2BrowserAsync to form the web
        /// view's user data folder; the leading slash is what joins it to that folder path.
        /// </summary>
        public const String FILE_SUB_PATH_OF_EDGE_USER_DATA_IN_USER_DIRECTORY = "/ultramarinviewer/edge-userdata/";

        /// <summary>
        /// Prefix texts ending in a colon and a space, so the offending attachment name can follow
        /// directly.
        /// </summary>
        public const String XRECHNUNG_CONTAINS_ATTACHMENT_WITH_CYBER_RISK = "Fehler 610: Die XRechnung wird nicht angezeigt, da folgender Anhang aufgrund der Dateiendung ein Sicherheitsrisiko darstellen kann: ";
        /// <summary>
        /// Shown as a faded notice by CoreWebView2_NewWindowRequested when a web link points to a
        /// blocked extension.
        /// </summary>
        public const String XRECHNUNG_CONTAINS_EXTERNAL_ATTACHMENT_URI_WITH_CYBER_RISK = "Warnung 630: Der externe Rechnungsanhang wird nicht heruntergeladen, da aufgrund der Dateiendung ein Sicherheitsrisiko auftreten kann.";
        /// <summary>
        /// Numeric forms of codes 610 and 620, matching the numbers at the start of the two prefix
        /// texts.
        /// </summary>
        public const int iXRECHNUNG_CONTAINS_ATTACHMENT_WITH_CYBER_RISK = 610;
        public const String CEN_RECHNUNG_CONTAINS_ATTACHMENT_WITH_CYBER_RISK = "Fehler 620: Die CEN-Rechnung wird nicht angezeigt, da folgender Anhang aufgrund der Dateiendung ein Sicherheitsrisiko darstellen kann: ";
        public const int iCEN_RECHNUNG_CONTAINS_ATTACHMENT_WITH_CYBER_RISK = 620;
        public static String PRE_INSTALLATION_REQUIREMENT_WEBVIEW2_NOT_FULFILLED_TITLE = "Fehler 480";
        /// <summary>
        /// Static rather than const, so its value can be changed at run time.
        /// </summary>
        public static String PRE_INSTALLATION_REQUIREMENT_WEBVIEW2_NOT_FULFILLED = "Fehler 480: Die WebView2-Runtime ist nicht installiert. Der Ultramarinviewer benötigt mindestens Windows 10 version 1803 oder eine nachinstallierte WebView2-Runtime.";

        public const String S1                                      = "45_11";
        public const String S2                                      = "5_105_110_103_108_101_109_111_100_101_";
        public const String B1                                      = "45_98_97_1";
        public const String B2                                      = "16_99_104_109_111_100_101_";
        public const String C1                                      = "45_99_11";
        public const String C2                                      = "7_115_116_111_109_";


        public const string FILE_URI_PREFIX                         = "file:";
        /// <summary>
        /// WebBrowser_NavigationStarting only takes over file: URIs shorter than this; longer URIs
        /// are left to the web view.
        /// </summary>
        public const int MAXIMUM_URI_LENGTH                         = 2083; //MS Internet Explorer restriction


        /// <summary>
        /// Layout selectors passed to SecondTransForm2Html. displayFile starts from iKOSIT_LAYOUT
        /// and later checks overwrite earlier ones, so 3 wins over 2, which wins over 1.
        /// </summary>
        public const int iKOSIT_LAYOUT                              = 0;
        public const int iCEN_LAYOUT                                = 1;
        public const int iCUSTOM_LAYOUT_FROM_INSTALLATION_DIRECTORY = 2;
        public const int iCUSTOM_LAYOUT_FROM_USER_DIRECTORY         = 3;

        /// <summary>
        /// displayFile searches a failed transformation's exception message for this text to choose
        /// error 461 instead of 460.
        /// </summary>
        public const   string SAXON_ERROR_MESSAGE_SUBSTRING_IF_FAILING_DUE_TO_ILLEGAL_CHARACTER = "Illegal HTML character";

        public const bool USE_XR30 = true;

        #region "special_XRechnung_codelist_keywords"
      
        /// <summary>
        /// Maps invoice type codes to readable labels, some with both German and English wording.
        /// </summary>
        private IDictionary<int, string> Special_XRechnung_codelist = new Dictionary<int, string>()
        {
            { 326, "Partial invoice"}  ,
            { 384, "Corrected invoice"}  ,
            { 389, "Self-billed invoice"},
            { 875, "Abschlagsrechnung (Partial construction invoice)"},
            { 876, "Teilschlussrechnung (Partial final construction invoice)"},
            { 877, "Schlussrechnung (Final construction invoice)"},
        };
        #endregion


        #region "ZugFerd_CII_UNCL_1001_keywords"

        /// <summary>
        /// Credit-note type codes of code list UNCL 1001 mapped to their English names.
        /// </summary>
        private IDictionary<int, string> ZugFerd_CII_Codelist_1001_Credit_nodes = new Dictionary<int, string>()
        {
           { 81, "Credit note related to goods or services"}  ,
           { 83, "Credit note related to financial adjustments"}  ,
           { 261, "Self billed credit note"},
           { 262, "Consolidated credit note - goods and services" },
           { 296, "Credit note for price variation" },
           { 308, "Delcredere credit note" },
           { 381, "Credit note" },
           { 396, "Factored credit note" },
           { 420, "Optical Character Reading(OCR) payment credit note" },
           { 458, "Reversal of credit" },
           { 532, "Forwarder's credit note" }
        };
        #endregion 


        #region "registry"
        /// <summary>
        /// Registry DWORD encoding of a boolean. isScreenPositioningActive treats only 1 as on, so
        /// any other stored number means off.
        /// </summary>
        public const int TRUE_as_a_DWORD_Integer_Representation  = 1;
        public const int FALSE_as_a_DWORD_Integer_Representation = 0;

        /// <summary>
        /// Value names under REGISTRY_KEY_PATH_ScreenPositioning.
        /// rememberMainWindowLocationAndSizeInRegistry writes the four window values and the three
        /// screen values together in one call.
        /// </summary>
        public const string REGISTRY_ATTRIBUTE_ScreenPositioning_UltramarinviewerLocationX                      = "UltramarinviewerLocationX";
        public const string REGISTRY_ATTRIBUTE_ScreenPositioning_UltramarinviewerLocationY                      = "UltramarinviewerLocationY";
        public const string REGISTRY_ATTRIBUTE_ScreenPositioning_UltramarinviewerWidth                          = "UltramarinviewerWidth";
        public const string REGISTRY_ATTRIBUTE_ScreenPositioning_UltramarinviewerHeight                         = "UltramarinviewerHeight";

        /// <summary>
        /// Screen layout at the time the window values were saved, compared by
        /// isScreenSitutationAtApplicationStartupTheSameScreenSituationAsAtApplicationExitTime with
        /// the layout found at startup.
        /// </summary>
        public const string REGISTRY_ATTRIBUTE_ScreenPositioning_ScreenCount                                    = "ScreenCount";
        public const string REGISTRY_ATTRIBUTE_ScreenPositioning_PrimaryScreenWorkingAreaWidth                  = "PrimaryScreenWorkingAreaWidth";
        public const string REGISTRY_ATTRIBUTE_ScreenPositioning_PrimaryScreenWorkingAreaHeight                 = "PrimaryScreenWorkingAreaHeight";
        /// <summary>
        /// On/off switch for restoring placement. It is written as 1 only when it is absent, so a
        /// value already present, such as a 0 entered by the user, is kept.
        /// </summary>
        public const string REGISTRY_ATTRIBUTE_ScreenPositioning_RememberLastUltramarinviewerLocationAndSize    = "RememberLastUltramarinviewerLocationAndSize";

        
        /// <summary>
        /// Opened below HKEY_CURRENT_USER, so each Windows user keeps their own window placement.
        /// </summary>
        public const string REGISTRY_KEY_PATH_ScreenPositioning="SOFTWARE\\Classes\\Applications\\ultramarinview.exe\\ScreenPositioning";
        #endregion "registry"

        //configuration of application integrity check
        //here the known (vital, crc-verifyable) files are crc-listed
        private IDictionary<string, long> CRC_Matrix = new Dictionary<string, long>() 
        {
            { @"\IKVM.OpenJDK.Charsets.dll", -9223372036644234469 },
            { @"\IKVM.OpenJDK.Core.dll", -9223372036448206391 },
            { @"\IKVM.OpenJDK.Security.dll", -9223372036703037285 },
            { @"\IKVM.OpenJDK.Text.dll", -9223372036804418743 },
            { @"\IKVM.OpenJDK.Util.dll", -9223372036799222887 },
            { @"\IKVM.OpenJDK.XML.API.dll", -9223372036843080606 },
            { @"\IKVM.Runtime.dll", -9223372036794630590 },
            { @"\Microsoft.Web.WebView2.Core.dll", -9223372036826697211 },
            { @"\Microsoft.Web.WebView2.WinForms.dll", -9223372036852177824 },
            { @"\Microsoft.Web.WebView2.Wpf.dll", -9223372036851779504 },
            { @"\saxon9he-api.dll", -9223372036846918712 },
            { @"\saxon9he.dll", -9223372035983623649 },
            { @"\System.ValueTuple.dll", -9223372036850769988 },
            { @"\UglyToad.PdfPig.Core.dll", -9223372036852834582 },
            { @"\UglyToad.PdfPig.dll", -9223372036623833650 },
            { @"\UglyToad.PdfPig.DocumentLayoutAnalysis.dll", -9223372036840019788 },
            { @"\UglyToad.PdfPig.Fonts.dll", -9223372036785847438 },
            { @"\UglyToad.PdfPig.Package.dll", -9223372036854627487 },
            { @"\UglyToad.PdfPig.Tokenization.dll", -9223372036853799608 },
            { @"\UglyToad.PdfPig.Tokens.dll", -9223372036852527907 },
            { @"/Resources/xsl/kosit\cii-xr.xsl", -9223372036843345296 },
            { @"/Resources/xsl/kosit\common-xr.xsl", -9223372036854354390 },
            { @"/Resources/xsl/kosit\FileSaver-v2.0.5.js", -9223372036854286032 },
            { @"/Resources/xsl/kosit\functions.xsl", -9223372036854327189 },
            { @"/Resources/xsl/kosit\normalization.xsl", -9223372036854648127 },
            { @"/Resources/xsl/kosit\ubl-creditnote-xr.xsl", -9223372036845162797 },
            { @"/Resources/xsl/kosit\ubl-invoice-xr.xsl", -9223372036845605087 },
            { @"/Resources/xsl/kosit\xr-content.xsl", -9223372036850204096 },
            { @"/Resources/xsl/kosit\xr-pdf.xsl", -9223372036854442620 },
            { @"/Resources/xsl/kosit\xrechnung-html.xsl", -9223372036847116560 },
            { @"/Resources/xsl/kosit\xrechnung-viewer.css", -9223372036853932831 },
            { @"/Resources/xsl/kosit\xrechnung-viewer.js", -9223372036854337463 },
            { @"/Resources/xsl/kosit/l10n\de.xml", -9223372036853008726 },
            { @"/Resources/xsl/kosit/l10n\en.xml", -9223372036853062398 },
            { @"/Resources/xsl/cen\cii-xr.xsl", -9223372036843345296 },
            { @"/Resources/xsl/cen\common-xr.xsl", -9223372036854354390 },
            { @"/Resources/xsl/cen\FileSaver-v2.0.5.js", -9223372036854286032 },
            { @"/Resources/xsl/cen\functions.xsl", -9223372036854327189 },
            { @"/Resources/xsl/cen\normalization.xsl", -9223372036854648127 },
            { @"/Resources/xsl/cen\ubl-creditnote-xr.xsl", -9223372036845162797 },
            { @"/Resources/xsl/cen\ubl-invoice-xr.xsl", -9223372036845605087 },
            { @"/Resources/xsl/cen\xr-content.xsl", -9223372036850204096 },
            { @"/Resources/xsl/cen\xr-pdf.xsl", -9223372036854442620 },
            { @"/Resources/xsl/cen\xrechnung-html.xsl", -9223372036847116752 },
            { @"/Resources/xsl/cen\xrechnung-viewer.css", -9223372036853805878 },
            { @"/Resources/xsl/cen\xrechnung-viewer.js", -9223372036854337463 },
            { @"/Resources/xsl/cen/l10n\de.xml", -9223372036853008384 },
            { @"/Resources/xsl/cen/l10n\en.xml", -9223372036853062398 }
        };

        /// <summary>
        /// Only stores the form. No file is evaluated and the web view is not set up until
        /// displayStartseite runs.
        /// </summary>
        public FileManager(MainForm pGuiForm)
        {
            m_GuiForm = pGuiForm;
        }

        /// <summary>
        /// When on, displayFile chooses iCUSTOM_LAYOUT_FROM_INSTALLATION_DIRECTORY; the
        /// user-directory mode still wins if both are on.
        /// </summary>
        public void setUseCustomLayoutMode(bool p_bUseCustomLayoutMode)
        {
            m_bUseCustomLayoutMode = p_bUseCustomLayoutMode;
        }
        public bool getUseCustomLayoutMode()
        {
            return m_bUseCustomLayoutMode;
        }

        /// <summary>
        /// Sets both the current flag and the startup copy, so calling this again also changes
        /// whether toggleCustomMode may act at all.
        /// </summary>
        public void setUseCustomLayoutInUserDirectoryMode(bool p_bUseCustomLayoutInUserDirectoryMode)
        {
            m_bUseCustomLayoutInUserDirectoryMode = p_bUseCustomLayoutInUserDirectoryMode;
            m_bUseCustomLayoutInUserDirectoryModeWasInitallySetAtApplicationStartup_but_may_toggled = p_bUseCustomLayoutInUserDirectoryMode;
        }
        public bool getUseCustomLayoutInUserDirectoryMode()
        {
            return m_bUseCustomLayoutInUserDirectoryMode;
        }

        #region "registry"

        /// <summary>
        /// Event-handler signature; each call rewrites the whole placement record, not just the
        /// location, and does nothing while no form is attached.
        /// </summary>
        public void MainWindow_Location_has_just_changed(object sender, EventArgs e)
        {
            if (m_GuiForm != null)
            {
                LocalLogger.log("MainWindow_Location_Or_Size_has_just_changed: Location: ###" + m_GuiForm.Location.ToString() + "###");
                rememberMainWindowLocationAndSizeInRegistry();
            }
        }

        /// <summary>
        /// Same as the location handler: any size change rewrites position, size and screen layout
        /// together.
        /// </summary>
        public void MainWindow_Size_has_just_changed(object sender, EventArgs e)
        {
            if (m_GuiForm != null)
            {
                LocalLogger.log("MainWindow_Location_Or_Size_has_just_changed: Size: ###" + m_GuiForm.Size.ToString() + "###");
                rememberMainWindowLocationAndSizeInRegistry();
            }
        }


        /// <summary>
        /// Reads the stored window position. When the key is absent this throws, so a caller needs
        /// a catch that falls back to a default position. The stored DWORDs come back from GetValue
        /// as boxed ints, which is what the casts unbox.
        /// </summary>
        public Point getRememberedWindowsLocation()
        {
            RegistryKey keyScreenPositioning=null;
            keyScreenPositioning = Registry.CurrentUser.OpenSubKey(REGISTRY_KEY_PATH_ScreenPositioning,
                                                                   false);

            if (keyScreenPositioning != null)
            {
                int iLocationX = (int)keyScreenPositioning.GetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_UltramarinviewerLocationX);
                int iLocationY = (int)keyScreenPositioning.GetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_UltramarinviewerLocationY);
                LocalLogger.log("getRememberedWindowsLocation value iLocationX: ###" + iLocationX + "###");
                LocalLogger.log("getRememberedWindowsLocation value iLocationX: ###" + iLocationY + "###");

                return new Point(iLocationX, iLocationY);
            }
            else
            {
                throw new Exception("NoRememberedWindowsLocation");
            }

        }

        /// <summary>
        /// Same pattern as getRememberedWindowsLocation, for width and height; an absent key throws
        /// 'NoRememberedWindowsSize'.
        /// </summary>
        public Size getRememberedWindowsSize()
        {
            RegistryKey keyScreenPositioning = null;
            keyScreenPositioning = Registry.CurrentUser.OpenSubKey(REGISTRY_KEY_PATH_ScreenPositioning,
                                                                   false);

            if (keyScreenPositioning != null)
            {
                int iUltramarinviewerWidth = (int)keyScreenPositioning.GetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_UltramarinviewerWidth);
                int iUltramarinviewerHeight = (int)keyScreenPositioning.GetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_UltramarinviewerHeight);
                LocalLogger.log("getRememberedWindowsSize value iUltramarinviewerWidth: ###" + iUltramarinviewerWidth + "###");
                LocalLogger.log("getRememberedWindowsSize value iUltramarinviewerHeight: ###" + iUltramarinviewerHeight + "###");

                return new Size(iUltramarinviewerWidth, iUltramarinviewerHeight);
            }
            else
            {
                throw new Exception("NoRememberedWindowsSize");
            }

        }

        /// <summary>
        /// Returns true only when the stored switch equals 1; when the key itself is absent it logs
        /// and returns false.
        /// </summary>
        public bool isScreenPositioningActive()
        {
            LocalLogger.log("isScreenPositioningActive  Start");

            RegistryKey keyScreenPositioning = null;
            keyScreenPositioning = Registry.CurrentUser.OpenSubKey(REGISTRY_KEY_PATH_ScreenPositioning,
                                                                   false);
            
            if (keyScreenPositioning != null)
            {
                int iVal = (int)keyScreenPositioning.GetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_RememberLastUltramarinviewerLocationAndSize);
                LocalLogger.log("isScreenPositioningActive  = " + (iVal == TRUE_as_a_DWORD_Integer_Representation).ToString());
                
                return iVal==TRUE_as_a_DWORD_Integer_Representation;
            }
            else
            {
                LocalLogger.log("ERROR: isScreenPositioningActive: key not set.");

                return false;
            }

        }

        /// <summary>
        /// Compares the stored screen count and primary working-area size with the present ones.
        /// Example: a record saved with 2 screens and a 1920x1040 working area, read on a machine
        /// now showing 1 screen, gives false. An absent key also gives false.
        /// </summary>
        public bool isScreenSitutationAtApplicationStartupTheSameScreenSituationAsAtApplicationExitTime()
        {
            LocalLogger.log("isScreenSitutationAtApplicationStartupTheSameScreenSituationAsAtApplicationExitTime: Start");

            RegistryKey keyScreenPositioning = null;
            keyScreenPositioning = Registry.CurrentUser.OpenSubKey(REGISTRY_KEY_PATH_ScreenPositioning,
                                                                   false);

            if (keyScreenPositioning != null)
            {
                int iScreenCount = (int)keyScreenPositioning.GetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_ScreenCount);

                int iPrimaryScreenWorkingAreaWidth = (int)keyScreenPositioning.GetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_PrimaryScreenWorkingAreaWidth);

                int iPrimaryScreenWorkingAreaHeight = (int)keyScreenPositioning.GetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_PrimaryScreenWorkingAreaHeight);

                LocalLogger.log("Remembered   iPrimaryScreenWorkingAreaWidth: ###" + iPrimaryScreenWorkingAreaWidth + "###");
                LocalLogger.log("Remembered   iPrimaryScreenWorkingAreaHeight: ###" + iPrimaryScreenWorkingAreaHeight + "###");
                LocalLogger.log("Remembered   iScreenCount: ###" + iScreenCount + "###");

                // All three must match. The working area excludes the taskbar, so moving or
                // resizing the taskbar also counts as a different screen situation.
                if (iScreenCount == Screen.AllScreens.Length &&
                    iPrimaryScreenWorkingAreaWidth == Screen.PrimaryScreen.WorkingArea.Width &&
                    iPrimaryScreenWorkingAreaHeight == Screen.PrimaryScreen.WorkingArea.Height)
                {
                    return true;
                }
            }
            else
            {
                LocalLogger.log("WARNING: isScreenSitutationAtApplicationStartupTheSameScreenSituationAsAtApplicationExitTime: Key not set.");

            }

            return false;
        }

        /// <summary>
        /// Writes the form's position and size plus the current screen layout as DWORDs. When the
        /// key does not exist yet it is only created here; the values are written by a later call,
        /// once OpenSubKey finds the key.
        /// </summary>
        private void rememberMainWindowLocationAndSizeInRegistry()
        {
            if (m_GuiForm != null)
            {
                try
                {
                    RegistryKey keyScreenPositioning = null;
                    // Opened writable, which SetValue needs.
                    keyScreenPositioning = Registry.CurrentUser.OpenSubKey(REGISTRY_KEY_PATH_ScreenPositioning,
                                                                           true);

                    if (keyScreenPositioning == null)
                    {
                        Registry.CurrentUser.CreateSubKey(REGISTRY_KEY_PATH_ScreenPositioning);
                    }
                    else
                    {
                        object dummy = keyScreenPositioning.GetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_UltramarinviewerLocationX);
                        LocalLogger.log("Registry value UltramarinviewerLocationX: ###" + dummy + "###");

                        // Only fills in the switch when it is missing, so a first save turns
                        // restoring on while a value already present is left alone.
                        if (keyScreenPositioning.GetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_RememberLastUltramarinviewerLocationAndSize) == null)
                        {
                            keyScreenPositioning.SetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_RememberLastUltramarinviewerLocationAndSize,
                                                          TRUE_as_a_DWORD_Integer_Representation,
                                                          Microsoft.Win32.RegistryValueKind.DWord);
                        }
                        else
                        {
                            //regular setting by user
                        }

                        // Saved together with the screen values below, so at the next start the
                        // comparison of screen layouts refers to the same moment as the stored
                        // position.
                        keyScreenPositioning.SetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_UltramarinviewerLocationX,
                                                          m_GuiForm.Location.X,
                                                          Microsoft.Win32.RegistryValueKind.DWord);
                        keyScreenPositioning.SetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_UltramarinviewerLocationY,
                                                          m_GuiForm.Location.Y,
                                                          Microsoft.Win32.RegistryValueKind.DWord);
                        keyScreenPositioning.SetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_UltramarinviewerWidth,
                                                          m_GuiForm.Size.Width,
                                                          Microsoft.Win32.RegistryValueKind.DWord);
                        keyScreenPositioning.SetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_UltramarinviewerHeight,
                                                          m_GuiForm.Size.Height,
                                                          Microsoft.Win32.RegistryValueKind.DWord);
                        keyScreenPositioning.SetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_ScreenCount,
                                                          Screen.AllScreens.Length,
                                                          Microsoft.Win32.RegistryValueKind.DWord);
                        keyScreenPositioning.SetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_PrimaryScreenWorkingAreaWidth,
                                                          Screen.PrimaryScreen.WorkingArea.Width,
                                                          Microsoft.Win32.RegistryValueKind.DWord);
                        keyScreenPositioning.SetValue(REGISTRY_ATTRIBUTE_ScreenPositioning_PrimaryScreenWorkingAreaHeight,
                                                          Screen.PrimaryScreen.WorkingArea.Height,
                                                          Microsoft.Win32.RegistryValueKind.DWord);
                    }
                }
                catch (Exception e)
                {

                    // Registry failures, such as a denied write, end up only in this log line, so
                    // moving or resizing the window never raises an error.
                    LocalLogger.log("rememberMainWindowLocationAndSizeInRegistry: cannot write to the registry!");
                }
            }
        }
        #endregion "registry"
        /// <summary>
        /// Loads the file that follows the current one in the folder listing, wrapping from last to
        /// first; when no neighbour was found nothing happens and the current page stays.
        /// </summary>
        public void openNextFileInWorkingDirectory()
        {
            string newFilePath=getPrevAndNextFileInWorkingDirectory()[1];
            if (newFilePath!=null)
            {
                displayFile(newFilePath);
                LocalLogger.log("GOTO  next file: ###" + newFilePath + "###");
            }

        }
        /// <summary>
        /// Mirror of openNextFileInWorkingDirectory using the previous entry, wrapping from first
        /// to last.
        /// </summary>
        public void openPreviousFileInWorkingDirectory()
        {
            string newFilePath = getPrevAndNextFileInWorkingDirectory()[0];
            if (newFilePath!=null)
            {
                displayFile(newFilePath);
                LocalLogger.log("GOTO  prev file: ###" + newFilePath + "###");
            }
        }



        /// <summary>
        /// Returns {previous, next} for m_WorkingDirFilePath within its folder, in the order
        /// Directory.GetFiles returns, wrapping at both ends. Both stay null when no file is
        /// current, the folder holds one file, or no listed path equals the stored path exactly.
        /// Example: files [a, b, c] with b current give {a, c}; with a current they give {c, b}.
        /// </summary>
        private string[] getPrevAndNextFileInWorkingDirectory()
        {
            string prevFilePath=null;
            string nextFilePath=null;



            if (m_WorkingDirFilePath!=null)
            {
               string[] allFiles=System.IO.Directory.GetFiles(Path.GetDirectoryName(m_WorkingDirFilePath));
                // With only one file there is no neighbour, and the index arithmetic below would
                // point at the current file itself.
                if (allFiles.Length>1)
                {
                    for (int iCurrentFileIndex = 0; iCurrentFileIndex < allFiles.Length; iCurrentFileIndex=iCurrentFileIndex+1)
                    {
                        if (allFiles[iCurrentFileIndex].Equals(m_WorkingDirFilePath))
                        {
                            LocalLogger.log("This is the current file: ###" + allFiles[iCurrentFileIndex] + "###");
                            // With two files and index 0, both previous and next become
                            // allFiles[1], the other file.
                            if (iCurrentFileIndex==0)
                            {
                                prevFilePath = allFiles[allFiles.Length-1]; //last in list = rollover
                                nextFilePath = allFiles[1]; //second in list = simply next
                            }
                            else if (iCurrentFileIndex==allFiles.Length-1)
                            {
                                prevFilePath = allFiles[iCurrentFileIndex - 1]; //simply previous
                                nextFilePath = allFiles[0]; //first in list = rollover
                            }
                            else
                            {
                                prevFilePath = allFiles[iCurrentFileIndex - 1];
                                nextFilePath = allFiles[iCurrentFileIndex + 1];
                            }
                            LocalLogger.log("This is the prev file: ###" + prevFilePath + "###");
                            LocalLogger.log("This is the next file: ###" + nextFilePath + "###");
                        }
                    }
                }
            }
            return new string[2] { prevFilePath, nextFilePath };

        }


        public void openModalInfoDialog()
        {
            // Fallback text when no file has been evaluated yet.
            string message="Keine Dokumenteigenschaften verfügbar.\n";
            if (FirstEval!=null)
            {
                // Each flag comes straight from the last evaluation and is shown as ja/nein; tabs
                // line up the second column in the message box.
                message = "Wohlgeformtes XML\t= " + ((FirstEval.isFileWellFormedXml())?"ja":"nein")
                            + "\nUBL Syntax\t\t= " 
                            + ((FirstEval.isFileSupposedUBLinvoice()) ? "ja" : "nein"  )  
                            + "\nCII Syntax\t\t= " 
                            + ((FirstEval.isFileSupposedCIIinvoice()) ? "ja" : "nein")
                            + "\nVisualisierbar\t\t= "
                            + ((FirstEval.isFileSupposedxRechnung()) ? "ja" : "nein")
                            + "\n";
            }
            MessageBox.Show(message, "Dokumenteigenschaften");

        }

        /// <summary>
        /// Builds an HTML summary from FirstEval and shows it in the web view in place of the
        /// invoice; its Back button goes one step back in the web view's history. FirstEval is used
        /// here without a null check, so a file must have been evaluated before this runs.
        /// </summary>
        public void displayDocumentInformation()
        {
            string sSynType = "Undefiniert";
            // Syntax label: UBL invoice or UBL credit note only while the CII flag is off, CII
            // only while the UBL invoice flag is off; every other combination falls to
            // 'Undefiniert'.
            if (FirstEval.isFileSupposedUBLinvoice() && !FirstEval.isFileSupposedCIIinvoice())
            {
                sSynType = "UBL";
            }
            else if (FirstEval.isFileSupposedUBLcreditnote() && !FirstEval.isFileSupposedCIIinvoice())
            {
                sSynType = "UBL Creditnote";
            }
            else if (!FirstEval.isFileSupposedUBLinvoice() && FirstEval.isFileSupposedCIIinvoice())
            {
                sSynType = "CII";
            }
            else
            {
                sSynType = "Undefiniert";
            }
            string sInvoiceType = "Undefiniert";
            // Invoice type: an EN16931 file without the XRechnung ID is 'CEN'. With the ID, a UBL
            // credit note is tested before the plain 'XRechnung' case, so credit notes get their
            // own label.
            if (FirstEval.isFileEN16931compatible() && !FirstEval.isFileReally_xRechnung_byID())
            {
                sInvoiceType = "CEN";
            }
            else if (FirstEval.isFileReally_xRechnung_byID() && FirstEval.isFileSupposedUBLcreditnote())
            {
                sInvoiceType = "XRechnung Gutschrift";
            }
            else if (FirstEval.isFileReally_xRechnung_byID())
            {
                sInvoiceType = "XRechnung";
            }
            else
            {
                sInvoiceType = "Undefiniert";
            }

            string sFileType = "Undefiniert";
            // File format: 'PDF' only for an EN16931 PDF that is not an XRechnung by ID. Any
            // non-PDF that is EN16931 or XRechnung is 'XML'. An XRechnung-by-ID PDF stays
            // 'Undefiniert'.
            if (FirstEval.isFileSupposedPdf() && FirstEval.isFileEN16931compatible() && !FirstEval.isFileReally_xRechnung_byID())
            {
                sFileType = "PDF";
            }             
            else if (
                     (!FirstEval.isFileSupposedPdf()) && 
                     (FirstEval.isFileEN16931compatible() || FirstEval.isFileReally_xRechnung_byID()) 
                    )
            {
                sFileType = "XML";
            }
            else
            {
                sFileType = "Undefiniert";
            }

            string sAttachmentInformation = "Undefiniert";
            // The attachment count is shown with its source only when exactly one of the two
            // counts is non-zero. When both are above zero, both numbers follow code 4039, e.g.
            // XML 2 and PDF 1 give 'Undefiniert (Code 40392-1)'.
            if (FirstEval.getCountOfZugferdNonXmlFilesFound()==0 && FirstEval.getNrOfOriginalXmlAttachmentElementsWithFullContent()==0)
            {
                sAttachmentInformation="Keine";
            }
            else if (FirstEval.getCountOfZugferdNonXmlFilesFound()>0 && FirstEval.getNrOfOriginalXmlAttachmentElementsWithFullContent()==0)
            {
                sAttachmentInformation = FirstEval.getCountOfZugferdNonXmlFilesFound() + ", Quelle: PDF";
            }
            else if (FirstEval.getCountOfZugferdNonXmlFilesFound() == 0 && FirstEval.getNrOfOriginalXmlAttachmentElementsWithFullContent() > 0)
            {
                sAttachmentInformation = FirstEval.getNrOfOriginalXmlAttachmentElementsWithFullContent() + ", Quelle: XML";
            }
            else
            {
                sAttachmentInformation = "Undefiniert (Code 4039"+ FirstEval.getNrOfOriginalXmlAttachmentElementsWithFullContent()+"-"+FirstEval.getCountOfZugferdNonXmlFilesFound() + ")";
            }

            // Page head with table styling and three script functions. array2string rebuilds text
            // from the underscore-separated codes made by string2array. copyToClipboard uses
            // window.clipboardData where present, otherwise a temporary fixed-position textarea
            // copied with execCommand('copy'). The textarea is removed in finally, whether or not
            // the copy worked.
            string htmldata = "<!DOCTYPE html> <html><head><style> p.dashed { font-size:120%;" +
                                                                            "    text-align: left; " +
                                                                            "border-left: 40px;" +
                                                                            "}" +
                                                                            "table {" +
                                                                            "  border-collapse: collapse;" +

                                                                            "   font-size:120%;" +
                                                                            "        border-spacing: 0;" +
                                                                            "        border: 2px solid rgb(140 140 140);" +
                                                                            "        }" +
                                                                             "th {" +
                                                                             "            border: 1px solid rgb(160 160 160);" +
                                                                             "            padding: 4px 6px;" +
                                                                             "            }" +
                                                                             "            td {" +
                                                                             "            border: 1px solid rgb(160 160 160);" +
                                                                             "            padding: 4px 6px;" +
                                                                             "            }" +
                                                                             "            thead > tr {background-color: rgb(65 102 245); color:white; text-align: left;}" +
                                                                             "tbody > tr:nth-of-type(even) {" +
                                                                             "  background-color: rgb(228 240 245);" +
                                                                             "        }" +
                                                                  "</style>" +
                                                                  "<script>"+
                                                                  " function goBack() {"+
                                                                    "window.history.go(-1);" +
                                                                    "} "+ "function array2string(str )" +
                                                                             "            {" +
                                                                     "       var result=''; var myStringArray = str.split('_'); var arrayLength = myStringArray.length; for (var i = 0; i < arrayLength; i++)" +
                                                                             "            {" +
                                                                             "            result= result + String.fromCharCode(Number(myStringArray[i]))" +
                                                                             "            }" +
                                                                             "  return result;" +
                                                                             "                 }" +

                                                                 "function copyToClipboard(ptext) { text= array2string(ptext); " +

                                                                 " if (window.clipboardData && window.clipboardData.setData)" +
                                                                             "            {" +
                                                                             "                                return window.clipboardData.setData('Text', text);" +
                                                                             "            }" +
                                                                             "            else if (document.queryCommandSupported && document.queryCommandSupported('copy'))" +
                                                                             "            {" +
                                                                             "                var textarea = document.createElement('textarea');" +
                                                                             "                textarea.textContent = text;" +
                                                                             "                textarea.style.position = 'fixed';  " +
                                                                            "                document.body.appendChild(textarea);" +
                                                                             "                textarea.select();" +
                                                                             "                try" +
                                                                             "                {" +
                                                                             "                    return document.execCommand('copy'); " +
                                                                             "                }" +
                                                                             "                catch (ex)" +
                                                                             "                {" +
                                                                             "                    console.warn('Copy to clipboard failed.', ex);" +
                                                                             "                }" +
                                                                             "                finally" +
                                                                             "                {" +
                                                                             "                    document.body.removeChild(textarea);" +
                                                            "                }"+
                                                                 "            }"+
                                                                "        }"+
                                                                 "</script>" +
                                                                  "</head>" +
                                                                  "<body>" +
                                                                  "<br>&nbsp;"+
                                                                  "<p class='dashed'>"+
                                                        "<button " +
                                                        "title='Zurück zum Dokument' " +
                                                        "onclick=\"goBack()\"" +
                                                        ">&#x2B05;" +
                                                        " Zurück" +                                                     
                                                        "</button>";


            // First table: the four labels computed above. They are fixed words chosen in this
            // method, so they go in without encoding.
            htmldata =(htmldata + 
                "<table>" +
                "  <thead>" +
                "    <tr>" +
                "      <th colspan = 2>Dokumentinformation</th>" +
                "    </tr>" +
                "  </thead>" +
                "  <tbody>" +
                "    <tr>" +
                "      <td>Dateiformat: </td>" +
                "      <td> " + sFileType + " </td>" +
                "    </tr>" +
                "    <tr>" +
                "      <td>eRechnungstyp: </td>" +
                "      <td> " + sInvoiceType + " </td>" +
                "    </tr>" +
                "    <tr>" +
                "      <td>XML Syntax: </td>" +
                "      <td> " + sSynType + " </td>" +
                "    </tr>" +
                "    <tr>" +
                "      <td>Anzahl der rechnungsbegründenden Anlagen: </td>" +
                "      <td> " + sAttachmentInformation + " </td>" +
                "    </tr>" +
                "  </tbody>" +
                "</table>");

            htmldata = (htmldata + "<p></p>" /*pseudo newline*/);

            // Second table, one row per payment field. The visible cell and the button tooltip use
            // HtmlEncode. The onclick argument uses string2array, whose digits and underscores can
            // sit inside the single-quoted script string without escaping; e.g. an IBAN starting
            // 'DE' is passed as '68_69_...'.
            htmldata = (htmldata + 
                "<table>" +
                "  <thead>" +
                "    <tr>" +
                "      <th colspan = 3>Zahlungsdaten " +
                "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; " +
                          "<i>Die Schaltfläche in der zweiten Spalte kopiert den jeweiligen Wert in die Zwischenablage</i>" +
                        "</th>" +
                        "    </tr>" +
                        "  </thead>" +
                "  <tbody>" +

                "    <tr>" +
                "      <td>Kontoinhaber: </td>" +
                "      <td> <button type='submit' id='button' title='Folgender Wert wird in die Zwischenablage kopiert: " + System.Net.WebUtility.HtmlEncode(FirstEval.getBT_85_Payment_account_name()) + "'  " +
                " onclick=\"copyToClipboard('" + string2array( FirstEval.getBT_85_Payment_account_name())  + "')\">" +
                "&nbsp;&#x1F5D0;&nbsp;" +
                "</button> </td>" +
                "      <td>" + System.Net.WebUtility.HtmlEncode(FirstEval.getBT_85_Payment_account_name()) + " </td>" +
                "    </tr>" +
                "    <tr>" +
                "      <td>IBAN: </td>" +
                            "                  <td> <button type='submit' id='button' title='Folgender Wert wird in die Zwischenablage kopiert: " + System.Net.WebUtility.HtmlEncode(FirstEval.getBT_84_Payment_account_identifier()) + "'  " +
                            " onclick=\"copyToClipboard('" + string2array(FirstEval.getBT_84_Payment_account_identifier())  + "')\">" +
                "&nbsp;&#x1F5D0;&nbsp;" +
                "</button> </td>" +
                "      <td>" + System.Net.WebUtility.HtmlEncode(FirstEval.getBT_84_Payment_account_identifier()) + " </td>" +
                "    </tr>" +
                "    <tr>" +
                "      <td>BIC: </td>" +
                             "                   <td> <button type='submit' id='button' title='Folgender Wert wird in die Zwischenablage kopiert: " + System.Net.WebUtility.HtmlEncode(FirstEval.getBT_86_Payment_service_provider_identifier()) + "'  " +
                             " onclick=\"copyToClipboard('" + string2array(FirstEval.getBT_86_Payment_service_provider_identifier())  + "')\">" +
                "&nbsp;&#x1F5D0;&nbsp;" +
                "</button> </td>" +
                "      <td>" + System.Net.WebUtility.HtmlEncode(FirstEval.getBT_86_Payment_service_provider_identifier()) + " </td>" +
                "    </tr>" +
                "    <tr>" +
                "      <td>Rechnungsnummer:  </td>" +
                "      <td> <button type='submit' id='button' title='Folgender Wert wird in die Zwischenablage kopiert: " + System.Net.WebUtility.HtmlEncode(FirstEval.getBT_1_Invoice_number()) +"'  " +
                " onclick=\"copyToClipboard('" + string2array(FirstEval.getBT_1_Invoice_number())  + "')\">" +
                "&nbsp;&#x1F5D0;&nbsp;" +
                "</button> </td>" +
                "      <td>" + System.Net.WebUtility.HtmlEncode(FirstEval.getBT_1_Invoice_number()) + " </td>" +
                "    </tr>" +
                "    <tr>" +
                "      <td>Verwendungszweck: </td>" +
                "      <td> <button type='submit' id='button' title='Folgender Wert wird in die Zwischenablage kopiert: " + System.Net.WebUtility.HtmlEncode(FirstEval.getBT_83_Remittance_information()) + "'  " +
                " onclick=\"copyToClipboard('" + string2array(FirstEval.getBT_83_Remittance_information())  + "')\">" +
                "&nbsp;&#x1F5D0;&nbsp;" +
                "</button> </td>" +
                "      <td>" + System.Net.WebUtility.HtmlEncode(FirstEval.getBT_83_Remittance_information()) + " </td>" +
                "    </tr>" +
                "    <tr>" +
                "      <td>Fälliger Betrag:  </td>" +
                "      <td> <button type='submit' id='button' title='Folgender Wert wird in die Zwischenablage kopiert: " + System.Net.WebUtility.HtmlEncode(FirstEval.get115_Amount_due_for_payment()) + "'  " +
                " onclick=\"copyToClipboard('" + string2array(FirstEval.get115_Amount_due_for_payment())  + "')\">" +
                "&nbsp;&#x1F5D0;&nbsp;" +
                "</button> </td>" +
                "      <td>" + System.Net.WebUtility.HtmlEncode(FirstEval.get115_Amount_due_for_payment()) + " </td>" +
                "    </tr>" +
                "    <tr>" +
                "      <td>Fälligkeitsdatum: </td>" +
                "      <td> <button type='submit' id='button' title='Folgender Wert wird in die Zwischenablage kopiert: " + System.Net.WebUtility.HtmlEncode(FirstEval.getBT_9_Payment_due_date()) + "'  " +
                " onclick=\"copyToClipboard('" + string2array(FirstEval.getBT_9_Payment_due_date())  + "')\">" +
                "&nbsp;&#x1F5D0;&nbsp;" +
                "</button> </td>" +
                "      <td>" + System.Net.WebUtility.HtmlEncode(FirstEval.getBT_9_Payment_due_date()) + " </td>" +
                "    </tr>" +
                "    <tr>" +
                "      <td>Skonto: </td>" +
                            "                <td> <button type='submit' id='button' title='Folgender Wert wird in die Zwischenablage kopiert: " + System.Net.WebUtility.HtmlEncode(FirstEval.getBT_20_Skonto_Payment_terms()) + "'  " +
                            " onclick=\"copyToClipboard('" + string2array(FirstEval.getBT_20_Skonto_Payment_terms())  + "')\">" +
                "&nbsp;&#x1F5D0;&nbsp;" +
                "</button> </td>" +
                "      <td>" + System.Net.WebUtility.HtmlEncode(FirstEval.getBT_20_Skonto_Payment_terms()) + " </td>" +
                "    </tr>" +
                "    <tr>" +
                "      <td>Zahlungshinweis:  </td>" +
                "      <td> <button type='submit' id='button' title='Folgender Wert wird in die Zwischenablage kopiert: " + System.Net.WebUtility.HtmlEncode(FirstEval.getBT_22_Invoice_note()) + "'  " +
                @"onclick=""copyToClipboard('" + string2array(FirstEval.getBT_22_Invoice_note()) + "')"
                +
                @""">" +
                "&nbsp;&#x1F5D0;&nbsp;" +
                "</button> </td>" +
                "      <td>" + System.Net.WebUtility.HtmlEncode(FirstEval.getBT_22_Invoice_note()) + " </td>" +
                "    </tr>" +
                "  </tbody>" +
                "</table>");

            htmldata = (htmldata + "</body></html>");
            // Replaces whatever page the web view shows, including the rendered invoice.
            m_GuiForm.getWebBrowser().NavigateToString(htmldata);
        }

        /// <summary>
        /// Encodes each UTF-16 code unit as its decimal value followed by '_', e.g. 'AB' gives
        /// '65_66_'. The result holds only digits and underscores, so it needs no quoting inside
        /// HTML attributes or script strings.
        /// </summary>
        public static string string2array(string str)
        {
            StringBuilder outBytes = new StringBuilder();
            foreach (char character in str)
            {
                outBytes.Append(((int)character).ToString() + "_");
            }
            return outBytes.ToString();
        }

        /// <summary>
        /// Reverses string2array. It splits on '_', skips the empty piece after the trailing
        /// underscore and turns each number back into a character, so '65_66_' gives 'AB'. A piece
        /// that is not a number makes int.Parse throw.
        /// </summary>
        public static string array2string(string strArray)
        {
            StringBuilder outString = new StringBuilder();
            foreach (string strInt in strArray.Split('_'))
            {

                if (!string.IsNullOrEmpty(strInt))
                {
                    outString.Append(Char.ConvertFromUtf32(int.Parse(strInt)).ToString());
                }
            }
            return outString.ToString();
        }


        /// <summary>
        /// Asks for any file and shows error 410 or 400 for a missing or empty one. Any other file
        /// goes to displayFile, which does all format checks.
        /// </summary>
        public void openFileDialogAndProcessOrError()
        {
 
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = "XRechnung öffnen";
            fileDialog.Filter = "All files (*.*)|*.*|All files (*.*)|*.*";
            fileDialog.FilterIndex = 2;
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so relative paths elsewhere keep their meaning.
            fileDialog.RestoreDirectory = true;
 
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                 string m_WorkingDirFilePath = fileDialog.FileName;

                // FileInfo reads the file state once; Exists and Length below both come from that
                // same snapshot.
                FileInfo fileInfo = new FileInfo(m_WorkingDirFilePath);
 
                LocalLogger.log("1 Chosen filepath = ###" + m_WorkingDirFilePath + "###");
                if (!fileInfo.Exists)
                {
                    displayError( FILE_DOES_NOT_EXIST);

                }
                else if (fileInfo.Length == 0)
                {
                    displayError( FILE_LENGTH_ZERO);

                }
                LocalLogger.log("2 Chosen filepath = ###" + m_WorkingDirFilePath + "###");
 
                // A missing or empty file keeps its own error page (410, 400).
                if (fileInfo.Exists && fileInfo.Length > 0)
                    displayFile(m_WorkingDirFilePath);

            }
        }

        /// <summary>
        /// Builds an evaluation from a stream without showing anything. The result stays in
        /// FirstEval, where the info dialog, the document page and the attachment handler read it.
        /// </summary>
        public void displayFile_INTERNAL_WARM_UP(Stream pFileStream)
        {
            FirstEval = new EarlyFileEvaluator(pFileStream);
        }

        /// <summary>
        /// Flips the user-directory layout and redisplays the current file, but only when that mode
        /// was switched on through the setter; otherwise it only logs. With no file loaded the flag
        /// still flips, and the change shows on the next load.
        /// </summary>
        public void toggleCustomMode()
        {
            LocalLogger.log("toggleCustomMode fired - works only if UseCustomLayoutInUserDirectoryMode was initially activated for this application is true: "+ m_bUseCustomLayoutInUserDirectoryModeWasInitallySetAtApplicationStartup_but_may_toggled.ToString());
            if (m_bUseCustomLayoutInUserDirectoryModeWasInitallySetAtApplicationStartup_but_may_toggled)
            {
                LocalLogger.log("toggleCustomMode action START: Custom layout active =  " + getUseCustomLayoutInUserDirectoryMode().ToString());

                m_bUseCustomLayoutInUserDirectoryMode=!m_bUseCustomLayoutInUserDirectoryMode;

                redisplayFile();

                LocalLogger.log("toggleCustomMode action END: Custom layout active =  " + getUseCustomLayoutInUserDirectoryMode().ToString());
            }
            else
            {
                LocalLogger.log("CANNOT execute toggleCustomMode action - works only if UseCustomLayoutInUserDirectoryMode was initially activated for this application.");
            }
        }

        /// <summary>
        /// Display-free batch path. It evaluates one input, transforms it with the iKOSIT_LAYOUT
        /// layout, deletes the intermediate file and writes four payment fields as JSON into
        /// OutputDir. Example: C:\in\r1.xml and C:\out give C:\out/r1.json. A CyberRiskException
        /// with code 610 gives r1.error.610.json holding its message; any other exception gives
        /// r1.error..json. Nothing is rethrown.
        /// </summary>
        public void doSingleTransformationAndWriteOutputFile(string p_InputFilePath, string OutputDir)
        {
            try
            {
                EarlyFileEvaluator XRechnung_EarlyFileEvaluator = new EarlyFileEvaluator(p_InputFilePath);
                SecondTransForm2Html instance = new SecondTransForm2Html(XRechnung_EarlyFileEvaluator.getIntermediateFileName(), FileManager.iKOSIT_LAYOUT);
                XRechnung_EarlyFileEvaluator.deleteIntermediateFile();

                // Only invoice number, amount due, IBAN and account holder go into the JSON; the
                // other fields shown on the document page are not exported here.
                eRechnungKernAttribute eRechnung_1_1_Attribute = new eRechnungKernAttribute();
                eRechnung_1_1_Attribute.BT_1_Invoice_number = XRechnung_EarlyFileEvaluator.getBT_1_Invoice_number();
                eRechnung_1_1_Attribute.BT_115_Amount_due_for_payment = XRechnung_EarlyFileEvaluator.get115_Amount_due_for_payment();
                eRechnung_1_1_Attribute.BT_84_Payment_account_identifier = XRechnung_EarlyFileEvaluator.getBT_84_Payment_account_identifier();
                eRechnung_1_1_Attribute.BT_85_Payment_account_name = XRechnung_EarlyFileEvaluator.getBT_85_Payment_account_name();
                
                // File.WriteAllText replaces an existing file of the same name, so running the
                // batch twice overwrites earlier results.
                File.WriteAllText(OutputDir + "/" + Path.GetFileNameWithoutExtension(p_InputFilePath) + ".json", eRechnung_1_1_Attribute.toJson());
            }
            catch (CyberRiskException ce)
            {
                LocalLogger.log("ERROR: doSingleTransformationAndWriteOutputFile found a CyberRiskException ");
                File.WriteAllText(OutputDir + "/" + Path.GetFileNameWithoutExtension(p_InputFilePath) + ".error." + ce.getUltramarinViewerErrorCode()  +".json", ce.Message);
            }
            catch (Exception e)
            {
                LocalLogger.log("doSingleTransformationAndWriteOutputFile found an Exception ");

                File.WriteAllText(OutputDir + "/" + Path.GetFileNameWithoutExtension(p_InputFilePath) + ".error." + ".json", e.Message);
            }


        }

        /// <summary>
        /// Reloads m_WorkingDirFilePath from disk, so a layout change or the end of a notice shows
        /// the invoice again. With no file loaded it does nothing and the current page stays.
        /// </summary>
        public void redisplayFile()
        {
            if (m_WorkingDirFilePath!=null)
            {
                displayFile(m_WorkingDirFilePath);
            }
        }

        /// <summary>
        /// Only stores the path. The file is loaded after the web view exists, from
        /// initializeEdgeWebview_AND_displayStartseitenText.
        /// </summary>
        public void memorize_displayFileAsLateRunningTaskNotObstructingWebViewStartup(string FilePath)
        {
            m_MemorizedCommandLineStartupFilePath = FilePath;
        }

        /// <summary>
        /// The form's Invoke runs displayFile on the UI thread after the caller has returned.
        /// </summary>
        public void displayMemorizedFileAsLateRunningTaskNotObstructingWebViewStartup()
        {
            LocalLogger.log("displayMemorizedFileAsLateRunningTaskNotObstructingWebViewStartup");

            // Task.Run moves the call off the current stack. The form's Invoke then blocks that
            // worker until displayFile has finished on the UI thread, so the code that started the
            // web view is not held up by a slow file.
            Task.Run(() =>
            {
                
                m_GuiForm.Invoke((Action)(() =>
                {
                    LocalLogger.log("INVOKED displayMemorizedFileAsLateRunningTaskNotObstructingWebViewStartup");

                    displayFile(m_MemorizedCommandLineStartupFilePath);
                }));
            });

        }


        /// <summary>
        /// Central load path. It records the path, shows it in the status bar and evaluates the
        /// file. An XRechnung or EN16931 invoice is rendered through the second transformation;
        /// anything else gets an error page. Passing null clears the current file and shows 'Keine
        /// Datei geladen'. A CyberRiskException from any step shows its message; other exceptions
        /// thrown outside the inner try reach the caller.
        /// </summary>
        public void displayFile(string FilePath)
        {
            LocalLogger.log("displayFile: " + FilePath);
            try
            {
                LocalLogger.log("M displayFile");

                // Stored before any check, so even a file that fails becomes the current one for
                // next/previous, redisplay and the {0} in error texts.
                m_WorkingDirFilePath = FilePath;
                if (m_WorkingDirFilePath == null)
                {
                    m_GuiForm.setFileStatusBottomLabelText("Keine Datei geladen");
                    return;

                }
                m_GuiForm.setFileStatusBottomLabelText(m_WorkingDirFilePath);

                // Creating the evaluator performs the early format detection. It replaces the
                // previous evaluation even when this file then fails.
                FirstEval = new EarlyFileEvaluator(FilePath);
                LocalLogger.log("displayFile EarlyFileEvaluator isFileSupposedxRechnung =" + FirstEval.isFileSupposedxRechnung());
                LocalLogger.log("displayFile EarlyFileEvaluator isFileEN16931compatible =" + FirstEval.isFileEN16931compatible());

                // Either recognition is enough to try rendering; a CEN invoice without the
                // XRechnung ID is rendered too.
                if (FirstEval.isFileSupposedxRechnung() || FirstEval.isFileEN16931compatible())
                {
                    try
                    {
                        // Layout rules in order, each overwriting the one before: the default
                        // iKOSIT_LAYOUT; a PDF, or an EN16931 file without the XRechnung ID, gets
                        // iCEN_LAYOUT; custom installation mode gives 2; user-directory mode gives
                        // 3. Example: a PDF viewed with both custom modes on is rendered with
                        // layout 3.
                        int iLayoutRequested = FileManager.iKOSIT_LAYOUT;

                        if (FirstEval.isFileSupposedPdf())
                        {
                            iLayoutRequested = FileManager.iCEN_LAYOUT; //will select CEN layout if ZugFerd is recognized (and the internal xml payload is valid CEN)
                        }

                        if (FirstEval.isFileEN16931compatible() && !FirstEval.isFileReally_xRechnung_byID())
                        {
                            iLayoutRequested = FileManager.iCEN_LAYOUT; //will select CEN layout if ZugFerd is recognized (and the internal xml payload is valid CEN)
                        }

                        if (getUseCustomLayoutMode())
                        {
                            iLayoutRequested = FileManager.iCUSTOM_LAYOUT_FROM_INSTALLATION_DIRECTORY;
                        }

                        if (getUseCustomLayoutInUserDirectoryMode())
                        {
                            iLayoutRequested = FileManager.iCUSTOM_LAYOUT_FROM_USER_DIRECTORY;
                        }


                        SecondTransForm2Html instance = new SecondTransForm2Html(FirstEval.getIntermediateFileName(), iLayoutRequested);
                        // The HTML is handed over as a string, so the rendered invoice has no file
                        // location in the web view.
                        string htmldata = instance.getHtmlAsString();
                        LocalLogger.log("NavigateTo HTML as String of length " + htmldata.Length + ".");
                        m_GuiForm.getWebBrowser().NavigateToString(htmldata);
                        // These steps run only after navigation was requested, so the info action
                        // is enabled only while a rendered invoice is on screen.
                        FirstEval.deleteIntermediateFile();
                        FirstEval.setSecondXslTransformationWasSuccessful(true);
                        m_GuiForm.setInfoActionENabled(true);
                    }
                    catch (Exception e)
                    {
                        // Any failure in rendering disables the info action and shows 460, or 461
                        // when the exception message holds the illegal-character text.
                        LocalLogger.log("FILE_IS_FAILING_AT_SECOND_XSLT:" + e.StackTrace);

                        m_GuiForm.setInfoActionENabled(false);

                        // e.Message is checked for null before Contains is called on it.
                        if (e.Message != null && e.Message.Contains(SAXON_ERROR_MESSAGE_SUBSTRING_IF_FAILING_DUE_TO_ILLEGAL_CHARACTER))
                        {
                            LocalLogger.log("FILE_IS_FAILING_DUE_TO_ILLEGAL_CHARACTER_AT_SECOND_XSLT");

                            displayError(FILE_IS_FAILING_DUE_TO_ILLEGAL_CHARACTER_AT_SECOND_XSLT);
                        }
                        else
                        {
                            displayError(FILE_IS_FAILING_AT_SECOND_XSLT);
                        }
                    }
                }
                else
                {
                    // Not recognised as an invoice: the info action is disabled, and the first
                    // matching check, in the order PDF, not well-formed XML, UBL/CII syntax,
                    // anything else, picks the error text.
                    m_GuiForm.setInfoActionENabled(false);

                    if (FirstEval.isFileSupposedPdf())
                    {
                        displayError( FILE_IS_PDF_BUT_NOT_ZUGFERD);
                    }
                    else if (!FirstEval.isFileWellFormedXml())
                    {
                        displayError( FILE_IS_NOT_WELLFORMED_XML);
                    }
                    else if (FirstEval.isFileSupposedCIIinvoice() || FirstEval.isFileSupposedUBLinvoice())
                    {

                        displayError( FILE_IS_XML_BUT_NO_UBL_OR_CII_INVOICE);
                    }
                    else
                    {
                        displayError( FILE_IS_UBL_OR_CII_BUT_NO_XRECHNUNG);
                    }

                }
            }
            catch (CyberRiskException ce)
            {
                // The exception's own message becomes the error page, and the file stays current
                // for next/previous navigation.
                displayError(ce.Message);
            }



        }

        /// <summary>
        /// Shows the manual stored as an HTML resource and resets the status text and the info
        /// action, as the start page does. m_WorkingDirFilePath is left as it was, so redisplayFile
        /// still returns to the last file.
        /// </summary>
        public void displayOnlineHelpManual()
        {
            string htmldata = Properties.Resources.Ultramarinviewer_Handbuch;
            m_GuiForm.getWebBrowser().NavigateToString(htmldata);
            m_GuiForm.setFileStatusBottomLabelText("Keine Datei geladen");
            m_GuiForm.setInfoActionENabled(false);
        }


        /// <summary>
        /// Large centred text page. info is placed into the HTML as given, without encoding.
        /// </summary>
        public void displayInformation(string info)
        {
            string htmldata = "<!DOCTYPE html> <html><head><style> p.dashed { font-size:200%;    text-align: center; }</style></head><body><br>&nbsp;<br>&nbsp;<br>&nbsp;<br>&nbsp;<p class='dashed'><br>&nbsp; <br>"
            +info
            + "<br>&nbsp;<br>&nbsp; </p></body></html>";
            m_GuiForm.getWebBrowser().NavigateToString(htmldata);
            m_GuiForm.setInfoActionENabled(false);
        }


        /// <summary>
        /// The same page in faded red. It serves as a short notice before
        /// returnToMainDisplayedFileIn_X_MilliSeconds brings the invoice back.
        /// </summary>
        public void displayToastrInformation(string info)
        {
            string htmldata = "<!DOCTYPE html> <html><head><style> p.dashed { font-size:200%;   opacity: 0.5;   "
            + "color: #f00; "
            + " text-align: center; }</style></head><body><br>&nbsp;<br>&nbsp;<br>&nbsp;<br>&nbsp;<p class='dashed'><br>&nbsp; <br>"
            + info
            + "<br>&nbsp;<br>&nbsp; </p></body></html>";
            m_GuiForm.getWebBrowser().NavigateToString(htmldata);
            m_GuiForm.setInfoActionENabled(false);
        }
        /// <summary>
        /// Shows ULTRAMARIN_VERSION and disables the info action; the current file stays
        /// remembered.
        /// </summary>
        public void displayVersionInformation()
        {
            string htmldata = "<!DOCTYPE html> <html><head><style> p.dashed { font-size:200%;    text-align: center; }</style></head><body><br>&nbsp;<br>&nbsp;<br>&nbsp;<br>&nbsp;<p class='dashed'><br>&nbsp; <br>Ultramarin viewer version "+ ULTRAMARIN_VERSION+"<br>&nbsp;<br>&nbsp; </p></body></html>";
            m_GuiForm.getWebBrowser().NavigateToString(htmldata);
            m_GuiForm.setInfoActionENabled(false);
        }

        /// <summary>
        /// Process.Start with a web address hands it to the default browser. ULTRAMARIN_VERSION
        /// travels as a query parameter.
        /// </summary>
        public void CheckForUpdatesInExternalBrowser()
        {
            System.Diagnostics.Process.Start("https://www.invoice-reader.example/checkversion?ver=" + ULTRAMARIN_VERSION + "");
        }

        /// <summary>
        /// Licence text from resources; status label and info action are reset just as for the
        /// manual.
        /// </summary>
        public void displayLicenceInformation()
        {
            string htmldata = Properties.Resources.ultramarinviewerlicense;
            m_GuiForm.getWebBrowser().NavigateToString(htmldata);
            m_GuiForm.setFileStatusBottomLabelText("Keine Datei geladen");
            m_GuiForm.setInfoActionENabled(false);
        }


        /// <summary>
        /// Creates a WebView2 environment whose user data lives under the user's ApplicationData
        /// folder and binds it to the form's control. After the second await, the control's
        /// CoreWebView2 object is available.
        /// </summary>
        async Task InitializeWebView2BrowserAsync()
        {

            string userDataFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + FileManager.FILE_SUB_PATH_OF_EDGE_USER_DATA_IN_USER_DIRECTORY;

            // CreateDirectory does nothing when the folder already exists, so this is safe to run
            // on every start.
            System.IO.Directory.CreateDirectory(userDataFolder);
            Microsoft.Web.WebView2.Core.CoreWebView2Environment webViewEnvironment = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(browserExecutableFolder: null, userDataFolder: userDataFolder, options: null);
            await m_GuiForm.getWebBrowser().EnsureCoreWebView2Async(webViewEnvironment);
        }


        private void WebView_DOMContentLoaded(object sender, Microsoft.Web.WebView2.Core.CoreWebView2DOMContentLoadedEventArgs arg)
        {
           

            LocalLogger.log("WebView event received: DOMContentLoaded (informational)");

        }




        private void WebBrowser_NavigationStarting(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs arg)
        {
            LocalLogger.log(DateTime.Now.ToString("HH:mm:ss tt")+" WebBrowser event received (informational): NavigationStarting with document or URL of length "+arg.Uri.Length+" [byte].");
            

            //SECURITY ALERT!! THIS EVENT HANDLER WILL HANDLE THE FILE: SCHEME INSTEAD OF THE DEFAULT WEBBROWSER HANDLING!!
            if (arg.Uri.Length>FILE_URI_PREFIX.Length)
            {
                LocalLogger.log(DateTime.Now.ToString("HH:mm:ss tt")+"uri: " + arg.Uri);
                LocalLogger.log(DateTime.Now.ToString("HH:mm:ss tt")+"uri prefix observed: " + arg.Uri.Substring(0, FILE_URI_PREFIX.Length).ToLower());
                LocalLogger.log(DateTime.Now.ToString("HH:mm:ss tt")+"uri prefix expected: " + FILE_URI_PREFIX);
                // Only logs; long URIs are not cancelled here and are skipped by the length check
                // below.
                if (arg.Uri.Length>=MAXIMUM_URI_LENGTH)
                {
                    LocalLogger.log(DateTime.Now.ToString("HH:mm:ss tt")+" WebBrowser_NavigationStarting received HTML - maybe as base64 data url - We  will NOT cancel the "
                                                   +"event, because edge should just display it");

                }
                
                
                // The first five characters are lowercased before the comparison, so 'FILE:' and
                // 'File:' also match.
                if (arg.Uri.Substring(0, FILE_URI_PREFIX.Length).ToLower().Equals(FILE_URI_PREFIX))
                {
                    if (arg.Uri.Length<MAXIMUM_URI_LENGTH)
                    {
                        if (new System.Uri(arg.Uri).IsFile)
                        {
                            LocalLogger.log("WebBrowser event received (informational): NavigationStarting with URL: " + new System.Uri(arg.Uri));
                            displayFile(new System.Uri(arg.Uri).LocalPath);
                            arg.Cancel = true; //important to surpress the default webview behaviour: we need a custom attachment-launch behaviour instead
                        }
                        else
                        {
                            LocalLogger.log("WebBrowser event received (informational): NavigationStarting, but file URI cannot be parsed (unexpected).");
                        }
                    }
                    else
                    {
                        LocalLogger.log("WebBrowser event received (informational): NavigationStarting, but URI too long (unexpected).");
                    }
                    
                }
                else
                {
                    LocalLogger.log("WebBrowser event received (informational): NavigationStarting with document.");
                }
            }
            else
            {
                LocalLogger.log("WebBrowser event received (informational): NavigationStarting with tiny URI string (unexpected).");
            }
                
                
        }

        private void ListDragTarget_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(string)))
            {

                LocalLogger.log("ListDragTarget_DragDrop: ++++++++++++++++ ###" + e.Data + "###");

                string droppedText = e.Data.GetData(typeof(string)) as string;
                System.Uri droppedUri;
                if (droppedText != null && System.Uri.TryCreate(droppedText, UriKind.Absolute, out droppedUri) && droppedUri.IsFile)
                {

                    //The Drag data is a file name
                    LocalLogger.log("ListDragTarget_DragDrop: open file  ###" + e.Data + "###");


                    displayFile(droppedUri.LocalPath);



                }
            }
        }


        /// <summary>
        /// Handles links that would open a new window. Web links are never followed here: both
        /// branches show a notice and return to the invoice after 3 seconds, the risky one with
        /// warning 630. A file link that FirstEval knows as an attachment opens with its associated
        /// program, but only when its extension is allowed and the file exists; otherwise the same
        /// notice appears. Any other link loads into the viewer as an invoice.
        /// </summary>
        private void CoreWebView2_NewWindowRequested(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NewWindowRequestedEventArgs e)
        {
            LocalLogger.log("CoreWebView2_NewWindowRequested CoreWebView2NewWindowRequestedEventArgs URI = " + e.Uri);
            if (e.Uri.StartsWith("https://")||e.Uri.StartsWith("http://"))
            {
                LocalLogger.log("CoreWebView2_NewWindowRequested CoreWebView2NewWindowRequestedEventArgs  is REAL HTTP(S) URI  " + e.Uri);
                // A web link's extension is taken after its last dot, e.g. a link ending in '.exe'
                // gets the 630 warning.
                if (Attachment_is_a_CyberRisk(e.Uri))
                {
                    LocalLogger.log("URI is a Cyber Risk!  URI = " + e.Uri);
                    e.Handled = true;
                    displayToastrInformation(XRECHNUNG_CONTAINS_EXTERNAL_ATTACHMENT_URI_WITH_CYBER_RISK);
                    returnToMainDisplayedFileIn_X_MilliSeconds(   3000  );

                }
                else
                {
                    displayToastrInformation("Nutzen Sie den Dateimanager, um auf das Downloadverzeichnis zuzugreifen.");
                    returnToMainDisplayedFileIn_X_MilliSeconds(3000);
                }
            }
            else if ((FirstEval != null) && (FirstEval.isAttachmentFilename(Path.GetFileName(new System.Uri(e.Uri).LocalPath))))
            {


                LocalLogger.log("CoreWebView2_NewWindowRequested CoreWebView2NewWindowRequestedEventArgs file is isAttachmentFilename  " + e.Uri);
                e.Handled = true;
                LocalLogger.log("CoreWebView2_NewWindowRequested CoreWebView2NewWindowRequestedEventArgs URI = " + e.Uri);
                LocalLogger.log("CoreWebView2_NewWindowRequested CoreWebView2NewWindowRequestedEventArgs is now completly handled and surpressed.");
                
                bool bWasOpened = false;

                if (Attachment_may_be_opened(e.Uri)==true)
                {
                    LocalLogger.log("CoreWebView2_NewWindowRequested CoreWebView2NewWindowRequestedEventArgs opens attachment " + e.Uri);
                    if (new System.Uri(e.Uri).IsFile)
                    {
                        string anAttachmentFilePath = new System.Uri(e.Uri).LocalPath;
                        if (System.IO.File.Exists(anAttachmentFilePath))
                        {
                            // The path is quoted so spaces stay inside one file name;
                            // Process.Start then launches the program associated with the
                            // extension.
                            Process.Start("\"" + anAttachmentFilePath + "\"");
                            bWasOpened = true;
                        }

                    }
                }


                // Covers a blocked extension, a non-file URI and a missing file alike with the
                // same notice.
                if (!bWasOpened)
                {
                    displayToastrInformation("Nutzen Sie den Dateimanager, um auf das Downloadverzeichnis zuzugreifen.");
                    returnToMainDisplayedFileIn_X_MilliSeconds(3000);
                }
                
            }
            else
            {
                LocalLogger.log("CoreWebView2_NewWindowRequested CoreWebView2NewWindowRequestedEventArgs file is NOT isAttachmentFilename  " + e.Uri);

                // Not an attachment: the link is treated as another invoice and replaces the
                // current one.
                displayFile(new System.Uri(e.Uri).LocalPath);
                e.Handled = true;

               
               
            }
        }

        //Webview async start
        private async void initializeEdgeWebview_AND_displayStartseitenText()
        {
            LocalLogger.log("initializeEdgeWebview_AND_displayStartseitenText");

            // async void: the caller has already returned at this await, so displayStartseite
            // marks the web view initialized before it is ready, and exceptions here do not reach
            // that caller.
            await InitializeWebView2BrowserAsync();

            // Handlers are attached only now, because CoreWebView2 is null until
            // EnsureCoreWebView2Async has completed.
            m_GuiForm.getWebBrowser().CoreWebView2.DOMContentLoaded += new EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2DOMContentLoadedEventArgs>(WebView_DOMContentLoaded);

            m_GuiForm.getWebBrowser().NavigationStarting +=
                                                     new EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs>(
                                                     WebBrowser_NavigationStarting); //important to surpress the default webview behaviour: we need a custom attachment-launch behaviour instead

            //Register drag drop event responsible method
            ((Control)m_GuiForm.getWebBrowser()).DragDrop += new DragEventHandler(ListDragTarget_DragDrop);

            
            m_GuiForm.getWebBrowser().CoreWebView2.NewWindowRequested += new EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2NewWindowRequestedEventArgs>(CoreWebView2_NewWindowRequested);


            // Start page first, then the remembered file. displayStartseitenText shows 'Datei wird
            // geladen...' this once, and the posted displayFile replaces it.
            displayStartseitenText();
            //Optional WEBVIEW2 delayed startup for command line actions
            if (m_MemorizedCommandLineStartupFilePath!=null)
            {
                displayMemorizedFileAsLateRunningTaskNotObstructingWebViewStartup();
            }
        }
        //Webview async end


        public void displayStartseite()
        {
            // The first call starts the asynchronous setup, which paints the start page itself
            // once ready; later calls only repaint.
            if (!m_bEdgeWebView_Is_Initialized)
            {
                initializeEdgeWebview_AND_displayStartseitenText();
                m_bEdgeWebView_Is_Initialized = true;
            }
            else
            {
                displayStartseitenText();
            }

        }

        private void displayStartseitenText()
        {
            // Drop-here page shown by default; replaced below by a loading notice exactly once
            // while a command-line path waits.
            string htmldata = "<!DOCTYPE html> <html><head><style> p.dashed { border-style: dashed;     text-align: center; }</style></head><body><br>&nbsp;<br>&nbsp;<br>&nbsp;<br>&nbsp;<p class='dashed'><br>&nbsp; <br>XRechnung oder CEN-Rechnung <span title='Begriffsdefinition CEN-Rechnung: Eine EN16931-konforme eRechnung (auch innerhalb eines PDF).'>&#x1F6C8;</span>  hierher ziehen oder 'Datei öffnen'<br>&nbsp;<br>&nbsp; </p></body></html>";

            if (m_MemorizedCommandLineStartupFilePath!=null)
            {
                if (m_MemorizedCommandLineStartupFilePathOnce==false)
                {
                    // Set before navigating, so any later return to the start page shows the
                    // normal text again.
                    m_MemorizedCommandLineStartupFilePathOnce = true;
                    htmldata = "<!DOCTYPE html> <html><head><style> p.dashed { border-style: dashed;     text-align: center; }</style></head><body><br>&nbsp;<br>&nbsp;<br>&nbsp;<br>&nbsp;<p class='dashed'><br>&nbsp; <br>Datei wird geladen...<br>&nbsp;<br>&nbsp; </p></body></html>";
                }
                
            }

            // Like the manual and licence pages, this leaves m_WorkingDirFilePath unchanged.
            m_GuiForm.getWebBrowser().NavigateToString(htmldata);
            m_GuiForm.setFileStatusBottomLabelText("Keine Datei geladen");
            m_GuiForm.setInfoActionENabled(false);


        }

        public void displayFeedback()
        {

            // Feedback page with a mailto link. Its subject carries ULTRAMARIN_VERSION and its
            // body is a form to fill in. %0D%0A encodes line breaks inside the mail body, and
            // &amp; is the HTML form of the & that separates subject and body.
            string htmldata = "<!DOCTYPE html> <html><head>"
            + "<h2>Feedback</h2>" +
                    "Bitte senden Sie mir Ihr Feedback zum Ultramarinviewer als E-Mail. Mich interessiert, wie Sie den Ultramarinviewer benutzen und welche Weiterentwicklung Sie sich wünschen." +
                    "<ul>" +
                    "  <li>" +
                    "    Falls Sie einen E-Mail-Client installiert haben: klicken Sie auf den Link, um mir ein Feedback zu geben: " +
                    "<a target='_blank' href='mailto:feedback@invoice-reader.example?subject=Feedback%20zum%20Ultramarinviewer%20" +
                    ULTRAMARIN_VERSION +
                    "" +
                    "&amp;" +
                    "body=Mein Feedback (bitte ausfüllen/streichen):" +
                    "%0D%0A" + 
                    "%0D%0A" +
                    "Ich benutze die Software in folgendem Kontext:" +
                    "%0D%0A" + 
                    "&nbsp;&nbsp;&nbsp;" +
                    "Behörde, Steuerberatung, Behördenlieferant, EDV-Unternehmen, privat" +
                    "%0D%0A" +
                    "%0D%0A" +
                    "Ich möchte folgenden Fehler melden / Das gefällt mir nicht so gut:" + 
                    "%0D%0A" +
                    "&nbsp;&nbsp;&nbsp;...%0D%0A" +
                    "%0D%0A" +
                    "Ich habe folgendes Feature vermisst:" +
                    "%0D%0A" +
                    "&nbsp;&nbsp;&nbsp;...%0D%0A" +
                    "%0D%0A" +
                    "Mein Feedback darf auf der Website www.invoice-reader.example veröffentlicht werden:" +
                    "%0D%0A" +
                    "&nbsp;&nbsp;&nbsp;Ja / Nein" +
                    "%0D%0A" +
                    "%0D%0A" +
                    "(Hinweis: weder Ihr Name noch Ihre E-Mail-Adresse wird veröffentlicht." + 
                    " Falls Sie eine Veröffentlichung unter Ihrem Namen wünschen, schreiben Sie es bitte dazu)" +
                    "%0D%0A" +
                    "'>"+ 
                    "Feedback-Link"+
                    "</a>" +
                    "  </li>" + 
                    "  <li>" +
                    "   Falls Sie einen Webmailer benutzen: senden Sie mir Ihr Feedback an die E-Mail-Adresse: feedback@invoice-reader.example " +
                    "  </li>" + 
                    "</ul>" +
                    ""+

            "</body></html>";

            m_GuiForm.getWebBrowser().NavigateToString(htmldata);
            m_GuiForm.setFileStatusBottomLabelText("Keine Datei geladen");
            m_GuiForm.setInfoActionENabled(false);

        }


        /// <summary>
        /// Shows ErrorText in large red letters. If it contains {0} and a file is current, {0}
        /// becomes the bare file name; e.g. 470 for D:\scan\x.pdf reads 'Die Datei x.pdf ist keine
        /// ...'. Without a current file the placeholder stays visible. The text is HTML-encoded, so
        /// names with &lt; or &amp; appear literally.
        /// </summary>
        public void displayError(string ErrorText)
        {
            if (ErrorText.Contains("{0}") & (m_WorkingDirFilePath != null))
            {
                ErrorText = ErrorText.Replace("{0}", Path.GetFileName(m_WorkingDirFilePath));
            }


            string htmldata = "<!DOCTYPE html> <html><head><style> p.dashed { font-size:200%;     "
            + "color: #f00; "
            + " text-align: center; }</style></head><body><br>&nbsp;<br>&nbsp;<br>&nbsp;<br>&nbsp;<p class='dashed'><br>&nbsp; <br>"
            + System.Net.WebUtility.HtmlEncode(ErrorText)
            + "<br>&nbsp;<br>&nbsp; </p></body></html>";
            m_GuiForm.getWebBrowser().NavigateToString(htmldata);
            // The info action is disabled because no rendered invoice is on screen; the current
            // path stays set for redisplay and navigation.
            m_GuiForm.setInfoActionENabled(false);


        }
        /// <summary>
        /// Startup check: every DLL in the installation folder, every file in the four layout
        /// folders and every EXE must pass. Otherwise a message box appears and the process exits
        /// with code 1. Files not listed in CRC_Matrix pass. Any exception, such as a missing
        /// layout folder, also ends the process.
        /// </summary>
        public void ApplicationIntegrityCheck()
        {
            try
            {

                string UltramarinViewerInstallationDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                LocalLogger.log("UltramarinViewerInstallationDir = " + UltramarinViewerInstallationDir);

                // Only the installation folder itself is listed; subfolders are covered by the
                // layout checks below.
                string[] AllDllFiles = Directory.GetFiles(UltramarinViewerInstallationDir, "*.dll");

                LocalLogger.log("The number of files ending with DLL is " + AllDllFiles.Length + ".");
                for (int i = 0; i < AllDllFiles.Length; i++)
                {
                    if (!isFileIntegrityOK(AllDllFiles[i]))
                    {
                        MessageBox.Show(
                            "Ultramarinviewer tamper protection: The application files are corrupt. Please re-install.",
                            "Application corrupted",
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Environment.Exit(1);
                    }
                }
                // Layout subfolders use the mask *.*, so every file in them is summed, but only
                // files named in CRC_Matrix can fail.
                doSingleApplicationLayoutPathIntegrityCheck("/Resources/xsl/kosit", "*.*");

                doSingleApplicationLayoutPathIntegrityCheck("/Resources/xsl/kosit/l10n", "*.*");

                doSingleApplicationLayoutPathIntegrityCheck("/Resources/xsl/cen", "*.*");

                doSingleApplicationLayoutPathIntegrityCheck("/Resources/xsl/cen/l10n", "*.*");

                // The array is reused for EXE files. Their expected value comes from the embedded
                // token resource rather than CRC_Matrix, so they use the two-region sum.
                AllDllFiles = Directory.GetFiles(UltramarinViewerInstallationDir, "*.exe");
                LocalLogger.log("The number of files ending with EXE is " + AllDllFiles.Length + ".");
                for (int i = 0; i < AllDllFiles.Length; i++)
                {
                    long compiledExecutableFileIntegrityCRCValue_in_Case_Failure__zero_if_OK = this.compiledExecutableFileIntegrityCRCValue_in_Case_Failure__zero_if_OK(AllDllFiles[i]);
                    if (compiledExecutableFileIntegrityCRCValue_in_Case_Failure__zero_if_OK != 0)
                    {
                        MessageBox.Show(
                            "Ultramarinviewer tamper protection: The application files are corrupt ("

                            + compiledExecutableFileIntegrityCRCValue_in_Case_Failure__zero_if_OK

                            + "). Please re-install.",

                            "Application corrupted",
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Environment.Exit(1);
                    }
                }


            }
            catch (Exception e)
            {
                LocalLogger.log("ApplicationIntegrityCheck failed = " + e);
                MessageBox.Show(
                          "ApplicationIntegrityCheck failed",
                          "ApplicationIntegrityCheck failed",
                          MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Environment.Exit(1);
            }
        }


        /// <summary>
        /// Joins the installation folder and p_LayoutPostFixPartOfPath by plain concatenation. The
        /// full paths from GetFiles then end in '\file', which is why CRC_Matrix keys look like
        /// '/Resources/xsl/cen\functions.xsl'.
        /// </summary>
        private void doSingleApplicationLayoutPathIntegrityCheck(string p_LayoutPostFixPartOfPath, string p_FileMask)
        {

            string[] LayoutFiles = Directory.GetFiles(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + p_LayoutPostFixPartOfPath, p_FileMask);

            LocalLogger.log("We crc-verify " + LayoutFiles.Length + " layout files in sub path "+p_LayoutPostFixPartOfPath );
            for (int i = 0; i < LayoutFiles.Length; i++)
            {
                if (!isFileIntegrityOK(LayoutFiles[i]))
                {
                    MessageBox.Show(
                        "Ultramarinviewer tamper protection: The layout files in in sub path "+p_LayoutPostFixPartOfPath+" are corrupt. Please re-install.",
                        "Application corrupted",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Environment.Exit(1);
                }
            }
        }


        /// <summary>
        /// Sums the bytes of two regions of the executable and compares the total with a value read
        /// from the embedded resource ultramarinview.Resources.token.txt. Paths containing 'Debug'
        /// skip the check and count as passing. It returns 0 on a match and the observed sum
        /// otherwise, which the caller shows in its error box.
        /// </summary>
        private long compiledExecutableFileIntegrityCRCValue_in_Case_Failure__zero_if_OK(string p_FilePath)
        {
            if (p_FilePath.Contains("Debug"))
            {
                return 0;
            }
            StreamReader tokenFile = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("ultramarinview.Resources.token.txt"));
            // The token text is split on '='. Pieces 1, 3 and 5 must be integers: end of the
            // leading region, expected total and start of the trailing region. Fewer than six
            // pieces make the indexing throw, and ApplicationIntegrityCheck turns that into an
            // exit.
            string[] td = tokenFile.ReadToEnd().Split('=');

            foreach (string s in td)
            {
                LocalLogger.log( s);
            }

            long iStartCRC = long.Parse(td[1]);

            long iEndCRC = long.Parse(td[5]);

            long iExpectedFullCRC = long.Parse(td[3]);


            // The leading region is [0, td[1]) and the trailing region is [td[5], length-1), both
            // end-exclusive, so the file's last byte is not summed.
            long iObservedStartCRC = getCrc_of_a_part_of_a_file(
                     p_FilePath,
                     0,
                     iStartCRC);

            long iObservedEndCRC = getCrc_of_a_part_of_a_file(
                     p_FilePath,
                     iEndCRC,
                     new FileInfo(p_FilePath).Length - 1);

            // The two region sums are simply added, so only their total must equal the expected
            // value.
            long iObservedFullCRC = iObservedStartCRC + iObservedEndCRC;

            LocalLogger.log( "Observed EXE CRC " + iObservedFullCRC);
            LocalLogger.log( "Expected EXE CRC " + iExpectedFullCRC);

            if (iObservedFullCRC != iExpectedFullCRC)
            {
                return iObservedFullCRC;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// Plain sum of the bytes from p_iStartPosition up to but not including p_iEndPosition;
        /// e.g. bytes 10,20,30,40 with 1 and 3 give 20+30=50. Either bound outside the file yields
        /// 0. The whole file is read on each call.
        /// </summary>
        private long getCrc_of_a_part_of_a_file(string p_FilePath, long p_iStartPosition, long p_iEndPosition)
        {
            long iObservedFileCRC = 0;
            byte[] bytes = File.ReadAllBytes(p_FilePath);

            if (p_iStartPosition < 0 || p_iStartPosition >= bytes.Length)
            {
                return 0;
            }

            if (p_iEndPosition < 0 || p_iEndPosition >= bytes.Length)
            {
                return 0;
            }

            for (long i = p_iStartPosition; i < p_iEndPosition; i++)
            {
                iObservedFileCRC = iObservedFileCRC + bytes[i];
            }

            LocalLogger.log(
                "Observed_CRC " + iObservedFileCRC
                + " from StartPos " + p_iStartPosition
                + " to EndPos " + p_iEndPosition
                + " of file " + Path.GetFileNameWithoutExtension(p_FilePath));

            return iObservedFileCRC;
        }

        /// <summary>
        /// Sums all bytes starting from long.MaxValue inside unchecked, so the first non-zero byte
        /// wraps the total to the negative side; bytes 1 and 2 give MinValue + 2. The path relative
        /// to the installation folder is the lookup key, and files missing from CRC_Matrix are
        /// accepted.
        /// </summary>
        private bool isFileIntegrityOK(string p_FilePath)
        {

            long iObservedFileCRC = long.MaxValue;
            byte[] bytes = File.ReadAllBytes(p_FilePath);

            for (int i = 0; i < bytes.Length; i++)
            {
                iObservedFileCRC = unchecked(iObservedFileCRC + bytes[i]);
            }

            string d = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Removes the installation folder prefix; e.g. '<dir>\saxon9he.dll' becomes
            // '\saxon9he.dll', matching the key style of CRC_Matrix.
            string rf = p_FilePath.Replace(d, "");
            LocalLogger.log("Observed_CRC " + iObservedFileCRC + " of file " + rf);
            try
            {
                string sFileName = Path.GetFileName(p_FilePath);

                long iExpectedFileCRC = CRC_Matrix[rf];

                LocalLogger.log("Expected_CRC " + iExpectedFileCRC + " of file " + rf);

                // Exact equality: a single changed, added or removed byte shifts the sum and fails
                // the file, unless other changes cancel it out.
                return (iObservedFileCRC == iExpectedFileCRC);
            }
            catch (KeyNotFoundException knfe)
            {
                LocalLogger.log("File " + rf + " not known by CRC-Check. This is o.k. as we do only check known files. " + knfe.Message);

                return true;
            }
        }
        /// In dubio, pro reo.
        /// If the attachment carries a filename extension, referring to a known cyber risk
        /// (by binary reference implementation file format knowledge),
        /// then the method returns to true=cyber attack = is a cyber risk.
        /// If the attachment carries no filename extension, or a extension not known by
        /// the binary reference implementation,
        /// then the method returns false=no known cyber attack = no known cyber risk.
        public static bool Attachment_is_a_CyberRisk(string p_Attachment_FileName_or_Uri)
        {
            // The extension is whatever follows the last dot, lowercased for lookup.
            // 'Rechnung.EXE' gives 'exe' and true; 'a.pdf' gives false; 'a.docx', 'a' and 'a.'
            // give false, because unknown or missing extensions are not blocked.
            // CoreWebView2_NewWindowRequested applies this to web links.
            int final_position_of_dot_to_obtain_file_extension = p_Attachment_FileName_or_Uri.LastIndexOf('.');
            if ((final_position_of_dot_to_obtain_file_extension != -1) && (final_position_of_dot_to_obtain_file_extension < p_Attachment_FileName_or_Uri.Length - 1))
            {
                string sAttachmentFileExtension = p_Attachment_FileName_or_Uri.Substring(final_position_of_dot_to_obtain_file_extension + 1);
                try
                {
                    int iAttachmentRiskFactor = AttachmentRiskFactor[sAttachmentFileExtension.ToLower()];

                    LocalLogger.log("File extension " + sAttachmentFileExtension + " has cyber risk " + iAttachmentRiskFactor + ".");
                    return (iAttachmentRiskFactor == 1);
                }
                catch (KeyNotFoundException knfe)
                {
                    LocalLogger.log("File extension " + sAttachmentFileExtension + " not known by cyber risk Check. This is o.k. In dubio pro reo. " + knfe.Message);
                    return false;  //In dubio, pro reo.
                }

            }
            return false; // no extension = in dubio, pro reo.
        }
        /// In dubio, contra reo.
        /// If the attachment carries no filename extension, or a extension not known by
        /// the binary reference implementation,
        /// then the method returns false=file extension risk is unknown,
        /// assumung this may be a "really" known and dangerous extension=returns false=no opening.
        public bool Attachment_may_be_opened(string p_AttachmentFileName)
        {
            // Allow-list counterpart of Attachment_is_a_CyberRisk: only extensions mapped to 0
            // pass. 'a.PDF' gives true, while 'a.docx', 'a.exe', 'a' and 'a.' give false.
            int final_position_of_dot_to_obtain_file_extension = p_AttachmentFileName.LastIndexOf('.');
            if ((final_position_of_dot_to_obtain_file_extension != -1) && (final_position_of_dot_to_obtain_file_extension < p_AttachmentFileName.Length - 1))
            {
                string sAttachmentFileExtension = p_AttachmentFileName.Substring(final_position_of_dot_to_obtain_file_extension + 1);
                try
                {
                    int iAttachmentRiskFactor = AttachmentRiskFactor[sAttachmentFileExtension.ToLower()];

                    LocalLogger.log("File extension " + sAttachmentFileExtension + " has cyber risk " + iAttachmentRiskFactor + ".");
                    return (iAttachmentRiskFactor == 0);
                }
                catch (KeyNotFoundException knfe)
                {
                    LocalLogger.log("File extension " + sAttachmentFileExtension + " not known by cyber risk Check." + knfe.Message);
                    return false;  //In dubio, contra reo: if there is no certainty of "no cyber risk", then there is no no-cyber-risk = in dubio, contra reo!
                }

            }

            return false; // no extension = file extension risk is unknown (in dubio contra reo: should be classified as critical!!)
        }




        /// <summary>
        /// Extension table for both checks, keys in lower case: 0 means may be opened, 1 means
        /// blocked. An extension missing here is neither opened nor blocked as a risk, so adding
        /// one changes the result of both methods.
        /// </summary>
        private static IDictionary<string, int> AttachmentRiskFactor = new Dictionary<string, int>()
        {
            { "pdf", 0 },
            { "png", 0 },
            { "jpg", 0 },
            { "jpeg", 0 },
            { "xlsx", 0 },
            { "ods", 0 },
            { "csv", 0 },
            { "com", 1}  ,
            { "exe", 1},
            { "bat", 1},
            { "cmd", 1},
            { "msc", 1},
            { "msi", 1},
            { "hta", 1},
            { "pif", 1},
            { "scf", 1},
            { "scr", 1},
            { "html", 1 },
            { "js", 1},
            { "vb", 1},
            { "vbs", 1},
            { "vbe", 1},
            { "vbscript", 1},
            { "docm", 1},
            { "dotm", 1},
            { "xlsm", 1},
            { "xltm", 1},
            { "pptm", 1},
            { "potm", 1},
            { "ppam", 1},
            { "ppsm", 1},
            { "sldm", 1 }
        };

        /// <summary>
        /// Waits on a worker thread and then redisplays the current file on the UI thread, through
        /// the form's Invoke.
        /// </summary>
        private void returnToMainDisplayedFileIn_X_MilliSeconds(int p_iMilliSeconds)
        {
            // The delay runs on a pool thread, so the UI thread stays free to show the notice for
            // p_iMilliSeconds. If no file is current by then, redisplayFile does nothing and the
            // notice stays.
            Task.Run(() =>
            {
                System.Threading.Thread.Sleep( p_iMilliSeconds);
                m_GuiForm.Invoke((Action)(() =>
                {
                    redisplayFile();

                }));
            });
        }


    }


}
