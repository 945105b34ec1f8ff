namespace ch.AlraBex.Lantaria.Client
{
    using System;

    /// <summary>
    /// Common constants used over the entire Client.
    /// </summary>
    public sealed class CommonConstants
    {
        /// <summary>
        /// Path to the CymeDor settings registry key.
        /// </summary>
        public const string SETTINGS_REGISTRY_LOCATION = @"Software\Obvidor\CymeDor\CymeDor_Settings";

        /// <summary>
        /// Path to the Data Analyser settings registry key.
        /// </summary>
        public const string DATA_ANALYSER_REGISTRY_LOCATION = @"Software\Obvidor\CymeDor\CymeDor_Data_Analyser";

        /// <summary>
        /// Path and key for recent projects.
        /// </summary>
        public const string RECENT_PROJECTS_KEY = @"Projects\Recent Projects";

        #region Projects

        /// <summary>
        /// Temporary location of exported files.
        /// </summary>
        public static readonly string ExportedFileTemporaryLocation = Environment.GetEnvironmentVariables()["TEMP"].ToString();

        /// <summary>
        /// The lantaria project file extension.
        /// </summary>
        public const string VISION_PROJECT_FILE_EXT = "vsvision";

        /// <summary>
        /// The fileextension file filter of a TWS project file.
        /// </summary>
        public const string VISION_PROJECT_FILE_EXT_FILTER = "Project (*." + VISION_PROJECT_FILE_EXT + ")|*." + VISION_PROJECT_FILE_EXT;

        /// <summary>
        /// The Vision temporary file name.
        /// </summary>
        public const string VISION_TEMPORARY_FILE_NAME = @"\TEMP_CymeDorVision{0}.rtf";

        /// <summary>
        /// The default projects location registry key.
        /// </summary>
        public const string VISION_DEFAULT_PROJECTS_LOCATION_KEY = @"Projects\Project location";

        /// <summary>
        /// The default projects location registry value key.
        /// </summary>
        public const string VISION_DEFAULT_PROJECTS_LOCATION_VALUE_KEY = "Default Project Location";

        /// <summary>
        /// The default projects plot location settings.
        /// </summary>
        public const string VISION_DEFAULT_PROJECTS_PLOT_PROPERTIES_SETTINGS_LOCATION = @"{0}\Vision\Plot Settings\";

        /// <summary>
        /// The default backup plot properties settings path.
        /// </summary>
        public const string PLOT_PROPERTIES_BACK_UP_FOLDER = @"{0}\Vision\Plot Settings\Backup\";

        /// <summary>
        /// The default projects plot properties file name.
        /// </summary>
        public const string VISION_DEFAULT_PROJECTS_PLOT_PROPERTIES_FILE_NAME = @"\PlotSettings.xml";

        /// <summary>
        /// The default plot settings file.
        /// </summary>
        public const string PLOT_SETTINGS_BACKUP_FILE = @"\PlotSettings";

        /// <summary>
        /// The default plot settings schema file;
        /// </summary>
        public const string PLOT_SETTINGS_XSD_FILE = @"\PlotSettings.xsd";

        /// <summary>
        /// The plot settings schema file name.
        /// </summary>
        public const string VISION_DEFAULT_PLOT_SETTINGS_SCHEMA_FILE_NAME = @"\PlotSettings.xsd";

        /// <summary>
        /// Default plot factory.
        /// </summary>
        public const string PLOT_FACTORY_DEFAULT = " Factory Default";

        #endregion

        #region Logging

        /// <summary>
        /// The log enter stage.
        /// </summary>
        public const string LOG_ENTER = "ENTER";

        /// <summary>
        /// The log leave stage.
        /// </summary>
        public const string LOG_LEAVE = "LEAVE";

        #endregion

        #region GUI

        /// <summary>
        /// Navigation pane button small image size (CymeDor 5.2.6)
        /// </summary>
        
        public const int NAVIAGATION_PANE_BUTTON_SMALL_IMAGE_SIZE = 16;

        /// <summary>
        /// Navigation pane button large image size (CymeDor 5.2.6)
        /// </summary>
        public const int NAVIAGATION_PANE_BUTTON_LARGE_IMAGE_SIZE = 24;

        #endregion
        #region XML_Constants

        //  new data basket format
        public const string XML_DATA_BASKET_ELEMENT_NAME = "XmlDataBasket";
        /// <summary>
        /// These XML names are read and written by other code, so changing a value breaks existing
        /// data basket files.
        /// </summary>
        public const string XML_DATA_BASKET_ELEMENT_NAME_ATTRIBUTE = "Name";

        //  data entity (and data item for classic data basket version)
        public const string XML_DATA_BASKET_XML_ENTITY_ELEMENT_NAME = "XmlDataEntity";
        /// <summary>
        /// Element names for the classic data basket format, kept beside the entity format.
        /// </summary>
        public const string XML_DATA_BASKET_XML_DATA_ITEM_ELEMENT_NAME = "XmlDataItem";
        public const string XML_DATA_BASKET_XML_EVENT_ITEM_ELEMENT_NAME = "XmlEventItem";

        public const string XML_DATA_BASKET_DATA_ENTITY_CURVE_ID_ATTRIBUTE_NAME = "CurveID";
        /// <summary>
        /// The value is spelled "EntityIdentifer"; stored files use that spelling, so correcting it
        /// would stop them matching.
        /// </summary>
        public const string XML_DATA_BASKET_DATA_ENTITY_IDENTIFIER_NAME = "EntityIdentifer";
        public const string XML_DATA_BASKET_DATA_ENTITY_FILTER_ID_ATTRIBUTE_NAME = "Filter";
        public const string XML_DATA_BASKET_DATA_ENTITY_MACHINE_ATTRIBUTE_NAME = "Machine";
        public const string XML_DATA_BASKET_DATA_ENTITY_CHANNEL_ATTRIBUTE_NAME = "Channel";
        public const string XML_DATA_BASKET_DATA_ENTITY_CHANNEL_ID_ATTRIBUTE_NAME = "ChannelId";
        public const string XML_DATA_BASKET_DATA_ENTITY_TYPE_ATTRIBUTE_NAME = "EntityType";
        public const string XML_DATA_BASKET_DATA_ENTITY_MEASUREMENT_MODE_ATTRIBUTE_NAME = "MeasurementMode";
        public const string XML_DATA_BASKET_DATA_ENTITY_ITEMCONFIGURATIONNAME_ATTRIBUTE = "DataItemConfigurationName";
        public const string XML_DATA_BASKET_DATA_ENTITY_TIMESTAMP_ATTRIBUTE_NAME = "TimeStamp";
        public const string XML_DATA_BASKET_DATA_ENTITY_IS_LIVE_DATA_ATTRIBUTE_NAME = "IsLiveDataLoading";

        //  data item
        public const string XML_DATA_BASKET_DATA_ITEM_VALUE_ATTRIBUTE_NAME = "Value";  

        /// <summary>
        /// Default dataset name.
        /// </summary>
        public const string DEFAULT_DATASET = @"Dataset 1";
        /// <summary>
        /// Display format of entities
        /// </summary>
        public const string ENTITY_DISPLAY_PATTERN = "{0} {1} ({2})";

        #endregion
        #region Event viewer consatnts
        /// <summary>
        /// The count for the user to check the acknowledge event settings.
        /// </summary>
        public const string EVENT_ACKNOWLEDGE_USERNAME = "eventacknowledgeevent.dat";
        /// <summary>
        /// Fixed approximations for day-based periods, not calendar month lengths; e.g. 2 months
        /// count as 60 days.
        /// </summary>
        public const int AVERAGE_DAYS_IN_MONTH = 30;
        public const int DAYS_IN_WEEK = 7;
        /// <summary>
        /// The Event viewer project file extension.
        /// </summary>
        public const string EVENT_VIEWER_PROJECT_FILE_EXT = "xmsevent";
        /// <summary>
        /// The fileextension file filter of an event viewer project file.
        /// </summary>
        public const string EVENT_VIEWER_PROJECT_FILE_EXT_FILTER = "Project (*." + EVENT_VIEWER_PROJECT_FILE_EXT + ")|*." + EVENT_VIEWER_PROJECT_FILE_EXT;
        #endregion
    }
}
