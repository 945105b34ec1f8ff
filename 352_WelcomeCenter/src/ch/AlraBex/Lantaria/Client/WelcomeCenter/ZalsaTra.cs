/*
 * Sets up the welcome center form, which is a browser showing local HTML pages, and fills the
 * lookup tables its event handlers read. The constructor navigates to the home page, then fills
 * static tables keyed by element id: field objects for the four application links, launch entries
 * for the fixed installation and documentation links, and launch entries for data example projects
 * found on disk. When a page loads, the register methods look up elements by id, either in the
 * main document or in each frame, and bind click and hover handlers. The Getting Started page also
 * has its data example links generated from the table, or has that section removed when the table
 * is empty.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

using Nevron.UI.WinForm.Controls;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.WelcomeCenter
{
    public partial class ZalsaTra : NForm
    {
        #region Private_Const

        /// <summary>
        /// These ids must match the HTML pages; the marker ids only show which page loaded, and the
        /// other ids name clickable elements or areas.
        /// </summary>
        private const string HOMEPAGE_ID = "homepage_marker";
        private const string MAINMENU_ID = "mainmenu";
        private const string VISION_ID = "data_analyser_app";
        private const string EVENT_VIEWER_ID = "event_viewer_app";
        private const string CONFIGURATOR_ID = "configurator_app";
        private const string DEVICE_UTILITY_ID = "device_utility_app";
        private const string RECENTPROJECTAREA_ID = "recentProjectArea";
        private const string DESCRIPTION_TEXT_ID = "descriptionText";
        private const string SP_GETTINGSTARTED_ID = "support_gettingstarted_marker";
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(ZalsaTra));

        private const string SP_GS_INSTALLATION_ID = "gs_installation";
        private const string SP_GS_DATAEXAMPLESSECTION_ID = "gs_data_examples_section";
        private const string SP_GS_DATAEXAMPLES_ID = "gs_data_examples";
        private const string SP_DOCUMENTATION_ID = "support_documentation_marker";
        private const string SP_DOC_ONLINE_HELP_ID = "documentation_onlinehelp";
        private const string SP_DOC_DS_INSIGHT_SOFTWARE_ID = "documentation_ds_insight_software";
        private const string SP_DOC_DS_XMV16_ID = "documentation_ds_xmv16";
        private const string SP_DOC_DS_XMC16_ID = "documentation_ds_xmc16";

        #endregion

        #region Private_Members

        /// <summary>
        /// These reference elements of the loaded home page and are looked up again each time it is
        /// registered; they stay null until then, and the handlers check them before use.
        /// </summary>
        private HtmlElement m_vision = null;
        private HtmlElement m_eventViewer = null;
        private HtmlElement m_configurator = null;
        private HtmlElement m_deviceUtility = null;
        private HtmlElement m_recentProjectArea = null;
        private HtmlElement m_descriptionText = null;
        private HtmlElement m_mainMenu = null;
        /// <summary>
        /// The tables are static, so every instance of the form shares them; entries are assigned
        /// by key, so filling them again overwrites existing entries instead of adding duplicates.
        /// </summary>
        private static readonly Dictionary<string, IApplicationField> m_appInfo = new Dictionary<string, IApplicationField>();
        private static readonly Dictionary<string, ApplicationInfo> m_filePaths = new Dictionary<string, ApplicationInfo>();
        /// <summary>
        /// Kept sorted by key, which fixes the order in which BuildDataExampleLinks creates the
        /// data example links.
        /// </summary>
        private static readonly SortedDictionary<string, ApplicationInfo> m_dataExamplePaths = new SortedDictionary<string, ApplicationInfo>();
        private string m_selectedId = String.Empty;


        #endregion

        public ZalsaTra()
        {
            // Init components
            this.InitializeComponent();

            // Set Icon
            this.Icon = Properties.Resources.ZalsaTra;

            // Apply current palette colors
            this.ApplyPalette(NUIManager.Palette);

            // Translate "Welcome Center"
            this.Text = Properties.Resources.Welcome_Center_Title;

            //Navigate to HomePage.html
            string homepage = (Application.StartupPath + @"\zalsaTraData\Web APP\HomePage.html");
            // Navigation completes asynchronously and DocumentCompleted is raised later on the UI
            // thread, so the tables filled below are ready before any page handler reads them.
            m_webBrowser.Navigate(homepage);

            InitAppInformationTable();

            InitFilePathTable();
        }

        #region Navigate and register event handlers for each page.

        /// <summary>
        /// Looks up home page elements in the top-level document only; an element that is not found
        /// stays null, and the register helpers skip null links.
        /// </summary>
        private void RegisterHomePage()
        {
            //Register event handlers for MainMenu links.
            m_mainMenu = m_webBrowser.Document.GetElementById(MAINMENU_ID);
            RegisterMainMenuLinkEvent(m_mainMenu);

            //Register event handlers for AppLinks.
            m_vision = m_webBrowser.Document.GetElementById(VISION_ID);
            m_eventViewer = m_webBrowser.Document.GetElementById(EVENT_VIEWER_ID);
            m_configurator = m_webBrowser.Document.GetElementById(CONFIGURATOR_ID);
            m_deviceUtility = m_webBrowser.Document.GetElementById(DEVICE_UTILITY_ID);

            RegisterAppLinkEvent(m_vision);
            RegisterAppLinkEvent(m_eventViewer);
            RegisterAppLinkEvent(m_configurator);
            RegisterAppLinkEvent(m_deviceUtility);

            //Get the RecentProjectArea and DescriptionText Area
            m_recentProjectArea = m_webBrowser.Document.GetElementById(RECENTPROJECTAREA_ID);
            // These two areas are fetched last; the application handlers do nothing while the
            // description area is null, and a click also needs the recent project area.
            m_descriptionText = m_webBrowser.Document.GetElementById(DESCRIPTION_TEXT_ID);
        }

        private void RegisterGettingStartedPage()
        {
            HtmlElement fileLink = null;

            // The Getting Started content is in frames, so each frame's document is searched; a
            // frame without the elements only yields null lookups.
            foreach (HtmlWindow frame in m_webBrowser.Document.Window.Frames)
            {
                if (frame != null)
                {
                    //Register event for 'Installing Lantaria'
                    fileLink = frame.Document.GetElementById(SP_GS_INSTALLATION_ID);
                    // RegisterFileLinkEvent returns early on null, so no check is needed here.
                    RegisterFileLinkEvent(fileLink);

                    //Register the 'Data Examples' of WelcomeCenter.
                    if (m_dataExamplePaths.Count > 0)
                    {
                        fileLink = frame.Document.GetElementById(SP_GS_DATAEXAMPLESSECTION_ID);
                        if (fileLink != null)
                        {
                            BuildDataExampleLinks(fileLink);
                        }
                    }
                    else
                    {
                        fileLink = frame.Document.GetElementById(SP_GS_DATAEXAMPLES_ID);
                        if (fileLink != null)
                        {
                            fileLink.OuterHtml = "";
                        }
                    }
                }

            }
        }

        private void RegisterDocumentationPage()
        {
            HtmlElement fileLink = null;


            // Uses the same frame search as the Getting Started page; each of the four
            // documentation links is bound only in the frame where it is found.
            foreach (HtmlWindow frame in m_webBrowser.Document.Window.Frames)
            {
                if (frame != null)
                {
                    fileLink = frame.Document.GetElementById(SP_DOC_ONLINE_HELP_ID);
                    if (fileLink != null)
                    {
                        RegisterFileLinkEvent(fileLink);
                    }

                    fileLink = frame.Document.GetElementById(SP_DOC_DS_INSIGHT_SOFTWARE_ID);
                    if (fileLink != null)
                    {
                        RegisterFileLinkEvent(fileLink);
                    }

                    fileLink = frame.Document.GetElementById(SP_DOC_DS_XMV16_ID);
                    if (fileLink != null)
                    {
                        RegisterFileLinkEvent(fileLink);
                    }

                    fileLink = frame.Document.GetElementById(SP_DOC_DS_XMC16_ID);
                    if (fileLink != null)
                    {
                        RegisterFileLinkEvent(fileLink);
                    }
                }
            }
        }
        #endregion

        #region Init tables for WelcomeCenter reopen last opened project
        /// <summary>
        /// Maps each application link id to the object that supplies its description, program file
        /// name and recent project area; the device utility id is given a SystemManagerField.
        /// </summary>
        private void InitAppInformationTable()
        {
            //Init information for VisionApp
            m_appInfo[VISION_ID] = new VisionField();

            //Init information for EventViewerApp
            m_appInfo[EVENT_VIEWER_ID] = new EventViewerField();

            //Init information for ConfiguratorApp
            m_appInfo[CONFIGURATOR_ID] = new ConfiguratorField();

            //Init information for DeviceUtilityApp
            m_appInfo[DEVICE_UTILITY_ID] = new SystemManagerField();
        }
        #endregion

        #region Register EventHandler and Attribute changing for WelcomeCenter AppLinks: Vision, EventViewer, Configurator and DeviceUtility.
        /// <summary>
        /// Removing each handler before adding it keeps exactly one subscription per element,
        /// because a page can complete and be registered more than once. Returns false only for a
        /// null link.
        /// </summary>
        private bool RegisterAppLinkEvent(HtmlElement link)
        {
            if (link == null)
            {
                return false;
            }

            link.Click -= OnAppLinkClick;
            link.Click += OnAppLinkClick;

            link.MouseOver -= OnAppLinkMouseOver;
            link.MouseOver += OnAppLinkMouseOver;

            link.MouseLeave -= OnAppLinkMouseLeave;
            link.MouseLeave += OnAppLinkMouseLeave;

            return true;
        }

        /// <summary>
        /// Acts on the link's first child, and only if it is an img element. It writes a
        /// currentHeight attribute made of the prefix, the image's originalHeight attribute and a
        /// trailing plus, so an originalHeight of 40 gives -4px40+. It then replaces the inline
        /// style so the image fills its box.
        /// </summary>
        private void GrowAppLinkImage(HtmlElement link)
        {
            if (link == null)
            {
                return;
            }

            const string ORIHEIGHT = "originalHeight";
            const string CURHEIGHT = "currentHeight";
            const string INCREMENTALVALUE = "-4px";
            const string SCALINGSTYLE = "width:auto; height:auto;object-fit:fill;";
            const string INLINEIMAGEHTML = "img";

            HtmlElement img = link.Children[0];
            if (img != null && img.TagName == INLINEIMAGEHTML)
            {
                string originalHeight = img.GetAttribute(ORIHEIGHT);
                string curHeight = INCREMENTALVALUE + originalHeight + "+";
                img.SetAttribute(CURHEIGHT, curHeight);
                img.SetAttribute("style", SCALINGSTYLE);
            }
        }



        /// <summary>
        /// Mirrors GrowAppLinkImage with the prefix 0px and object-fit none, so an originalHeight
        /// of 40 gives 0px40+.
        /// </summary>
        private void ShrinkAppLinkImage(HtmlElement link)
        {
            if (link == null)
            {
                return;
            }

            const string ORIHEIGHT = "originalHeight";
            const string CURHEIGHT = "currentHeight";
            const string INCREMENTALVALUE = "0px";
            const string SCALINGSTYLE = "width:auto; height:auto;object-fit:none;";
            const string INLINEIMAGEHTML = "img";

            HtmlElement img = link.Children[0];
            if (img != null && img.TagName == INLINEIMAGEHTML)
            {
                string originalHeight = img.GetAttribute(ORIHEIGHT);
                string curHeight = INCREMENTALVALUE + originalHeight + "+";
                img.SetAttribute(CURHEIGHT, curHeight);
                img.SetAttribute("style", SCALINGSTYLE);
            }
        }

        /// <summary>
        /// Resets all four home page application images; a link that was not found on the page is
        /// null and is skipped.
        /// </summary>
        private void ShrinkAllAppLinkImage()
        {
            ShrinkAppLinkImage(m_vision);
            ShrinkAppLinkImage(m_eventViewer);
            ShrinkAppLinkImage(m_configurator);
            ShrinkAppLinkImage(m_deviceUtility);
        }
        #endregion

        #region Register EventHandler and Attribute changing for MainMenu Links.
        /// <summary>
        /// Binds the menu hover handlers to every anchor under the menu element; returns false when
        /// the menu or its anchor collection is null.
        /// </summary>
        private bool RegisterMainMenuLinkEvent(HtmlElement link)
        {
            if (link == null)
            {
                return false;
            }

            //Get all hyperlinks in MainMenu.
            const string HYPERLINK = "a";
            HtmlElementCollection linkColl = link.GetElementsByTagName(HYPERLINK);

            if (linkColl == null)
            {
                return false;
            }

            //Register event for each hyperlinks. There are one mouseOver event and one mouseLeave event for each link.
            foreach (HtmlElement mainBtn in linkColl)
            {
                //Bind event
                mainBtn.MouseOver -= OnMenuLinkMouseOver;
                mainBtn.MouseOver += OnMenuLinkMouseOver;

                mainBtn.MouseLeave -= OnMenuLinkMouseLeave;
                mainBtn.MouseLeave += OnMenuLinkMouseLeave;
            }

            return true;
        }
        #endregion

        #region Init tables for Getting Started and Documentation
        /// <summary>
        /// Fills m_filePaths with paths resolved against the installation folder, taken from
        /// settings or, for the data sheet, from the environment's special file, and then builds
        /// the data example table.
        /// </summary>
        private void InitFilePathTable()
        {
            #region Tables for Getting Started

            //Installation Files
            m_filePaths[SP_GS_INSTALLATION_ID] = new ApplicationInfo(
                ApplicationHelper.GetFullApplicationPath(LantariaEnvironment.SpecialFolder.Installation, Properties.Settings.Default.VideoPath_SP_GS_InstallingLantaria)
                );

            //Lantaria3 technical data sheet
            m_filePaths[SP_DOC_DS_INSIGHT_SOFTWARE_ID] = new ApplicationInfo(
                    ApplicationHelper.GetFullApplicationPath(
                    LantariaEnvironment.SpecialFolder.Installation,
                    LantariaEnvironment.Instance.GetFilePath(LantariaEnvironment.SpecialFile.DataSheetPdf))
                );

            #endregion

            #region Tables for Documentation
            //Documentation - Online help
            m_filePaths[SP_DOC_ONLINE_HELP_ID] = new ApplicationInfo(
                   ApplicationHelper.GetFullApplicationPath(LantariaEnvironment.SpecialFolder.Installation, Properties.Settings.Default.FilePath_SP_DOC_Datasheet)
                );

            //Documentation - Datasheets: XMV16
            m_filePaths[SP_DOC_DS_XMV16_ID] = new ApplicationInfo(
                    ApplicationHelper.GetFullApplicationPath(LantariaEnvironment.SpecialFolder.Installation, Properties.Settings.Default.FilePath_SP_DOC_DS_XMV16)
                );

            //Documentation - Datasheets: XMC16
            m_filePaths[SP_DOC_DS_XMC16_ID] = new ApplicationInfo(
                    ApplicationHelper.GetFullApplicationPath(LantariaEnvironment.SpecialFolder.Installation, Properties.Settings.Default.FilePath_SP_DOC_DS_XMC16)
                );

            #endregion

            #region Tables for Dataexamples
            InitDataExamplesPathTable();
            #endregion
        }

        /// <summary>
        /// Adds nothing and returns false unless the installation folder is known and both server
        /// programs exist in the bin folder; it also returns false when the data examples directory
        /// is unset or does not exist.
        /// </summary>
        private bool InitDataExamplesPathTable()
        {
            //Get Full Rack Simulator Application file path
            string serverWithRack = ApplicationHelper.GetFullApplicationPath(LantariaEnvironment.SpecialFolder.Bin, Properties.Settings.Default.AppFileName_ServerWithRack);
            string serverWithoutRack = ApplicationHelper.GetFullApplicationPath(LantariaEnvironment.SpecialFolder.Bin, Properties.Settings.Default.AppFileName_ServerWithoutRack);

            //File resource files exist or not.
            if ((string.IsNullOrEmpty(LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.Installation)))
                || !System.IO.File.Exists(serverWithRack)
                || !System.IO.File.Exists(serverWithoutRack)
                )
            {
                return false;
            }

            string dataExamplesDir = ApplicationHelper.DataExamplesDir;
            if (!string.IsNullOrEmpty(dataExamplesDir))
            {
                DirectoryInfo dir = new DirectoryInfo(dataExamplesDir);
                if (dir.Exists)
                {
                    DirectoryInfo[] dirs = dir.GetDirectories();
                    string appName = string.Empty;

                    // Each subdirectory is one example; only folders with exactly one
                    // Server_Config_*.xml file contribute, and all others are skipped without
                    // notice.
                    foreach (DirectoryInfo di in dirs)
                    {
                        if (di.Exists)
                        {
                            //Get server configuration file.
                            FileInfo[] scf = di.GetFiles(@"Server_Config_*.xml");
                            if (scf.Length == 1)
                            {
                                FileInfo dataExampleServerConfigFile = scf[0];

                                // Format、trim the application name for WelcomeCenter page elements naming.
                                appName = dataExampleServerConfigFile.Name.Replace(dataExampleServerConfigFile.Extension, "");
                                // Strips the extension and then the seven-character prefix:
                                // Server_Config_Demo.xml becomes Server_Config_Demo and then
                                // Config_Demo, which is used as the key and the element id.
                                appName = appName.Substring(7);

                                // Add files path for a server project with rack.
                                FileInfo[] simConfigFiles = di.GetFiles(@"Simulator_Config_*.xml");
                                // Simulator config files mark a rack project and give one entry
                                // per simulator file; otherwise one server-only entry is keyed by
                                // the trimmed server config name.
                                if (simConfigFiles.Length > 0)
                                {
                                    AddConfigFilesWithRackSimulator(serverWithRack, dataExampleServerConfigFile, simConfigFiles);
                                }
                                // Add files path for a server project only.
                                else
                                {
                                    AddConfigFilesWithoutRackSimulator(serverWithoutRack, dataExampleServerConfigFile, appName);
                                }
                            }
                        }
                    }
                    // Returns true once the directory has been scanned, even if no example
                    // qualified.
                    return true;
                }
            }
            return false;
        }

        private void AddConfigFilesWithoutRackSimulator(string serverWithoutRack, FileInfo serverConfigFile, string serverConfigFileName)
        {
            // If any input is missing, nothing is added.
            if (string.IsNullOrEmpty(serverWithoutRack) || serverConfigFile == null || string.IsNullOrEmpty(serverConfigFileName))
            {
                return;
            }

            // An entry with the same key is replaced. The server program runs from the bin folder,
            // with the config path quoted inside its arguments.
            m_dataExamplePaths[serverConfigFileName] =
                    new ApplicationInfo(
                    serverWithoutRack,
                    "-configurationpath=\"" + serverConfigFile.FullName + "\" -password=YOUR_PASSWORD -autoStartServer -bPortableConfiguration=true",
                    LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.Bin)
                );
        }

        private void AddConfigFilesWithRackSimulator(string serverWithRack, FileInfo serverConfigFile, FileInfo[] simConfigFiles)
        {
            if (string.IsNullOrEmpty(serverWithRack) || serverConfigFile == null || simConfigFiles == null)
            {
                return;
            }

            string appName = string.Empty;
            foreach (FileInfo simConfigFile in simConfigFiles)
            {
                if (simConfigFile == null || simConfigFile.Exists)
                {
                    //Format、trim the application name for WelcomeCenter page elements naming.
                    appName = simConfigFile.Name.Replace(simConfigFile.Extension, "");
                    // Drops the ten-character prefix, so Simulator_Config_Demo.xml gives
                    // Config_Demo; the key comes from the simulator file name, not from the server
                    // config name.
                    appName = appName.Substring(10);

                    //Get the full path and quote
                    m_dataExamplePaths[appName] =
                        new ApplicationInfo(
                        serverWithRack,
                        @"""" + simConfigFile.FullName + @""" -describePath=""" + serverConfigFile.FullName + @"""",
                        LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.Bin)
                    );
                }
            }
        }

        /// <summary>
        /// Clears the section and adds one anchor per table entry, in sorted key order. Each anchor
        /// holds an image whose id is the entry key, so OnDataExampleLinkClick can find its launch
        /// entry.
        /// </summary>
        private void BuildDataExampleLinks(HtmlElement link)
        {
            if (link == null || m_dataExamplePaths == null)
            {
                return;
            }

            link.InnerHtml = String.Empty;

            foreach (KeyValuePair<string, ApplicationInfo> count in m_dataExamplePaths)
            {
                HtmlElement aTag = link.Document.CreateElement("a");
                HtmlElement imgTag = aTag.Document.CreateElement("img");

                imgTag.SetAttribute("id", count.Key);
                imgTag.SetAttribute("src", "ZalsaTraData/Images/Buttons/DataExamples2/Active.png");
                // The visible caption is the key made readable by AddSpaces.
                imgTag.InnerText = AddSpaces(count.Key);

                aTag.AppendChild(imgTag);

                // The click is bound on the image itself, because the image carries the id that
                // the handler looks up.
                RegisterDataExampleLinksEvent(imgTag);

                link.AppendChild(aTag);
            }
        }

        /// <summary>
        /// Returns null for null. Scanning from the second character, it inserts a space before an
        /// uppercase letter that follows a non-uppercase one, and before a digit that follows a
        /// non-digit. An underscore turns every underscore in the string into a space at once.
        /// Example: DemoRack2 becomes Demo Rack2 at index 4, then Demo Rack 2 at index 9.
        /// </summary>
        private string AddSpaces(string name)
        {
            string formatString = name;

            if (formatString != null)
            {
                for (int i = 1; i < formatString.Length; i++)
                {
                    if (formatString[i] == '_')
                    {
                        formatString = formatString.Replace("_", " ");
                    }
                    else if ((Char.IsUpper(formatString[i]) && !Char.IsUpper(formatString[i - 1]))
                        || (Char.IsDigit(formatString[i]) && !Char.IsDigit(formatString[i - 1])))
                    {
                        formatString = formatString.Insert(i, " ");
                        // Moves past the inserted space so the character that triggered the insert
                        // is not tested again.
                        ++i;
                    }
                }
            }

            return formatString;
        }

        #endregion

        #region Register EventHandler for Application Links of Getting Started and Documentation
        /// <summary>
        /// Uses the same remove-then-add pattern as RegisterAppLinkEvent, binding only the click
        /// handler for file links.
        /// </summary>
        private bool RegisterFileLinkEvent(HtmlElement link)
        {
            if (link == null)
            {
                return false;
            }

            link.Click -= OnFileLinkClick;
            link.Click += OnFileLinkClick;


            return true;
        }

        private bool RegisterDataExampleLinksEvent(HtmlElement link)
        {
            if (link == null)
            {
                return false;
            }

            link.Click -= OnDataExampleLinkClick;
            link.Click += OnDataExampleLinkClick;

            return true;
        }
        #endregion
    }
}
