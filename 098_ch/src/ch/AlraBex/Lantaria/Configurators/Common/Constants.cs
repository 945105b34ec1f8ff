using System;

namespace ch.AlraBex.Lantaria.Configurators.Common
{
    /// <summary>
    /// Defines common presentation constants
    /// </summary>
    public static class Constants
    {
        #region Presentation dimensions
        /// <summary>
        /// Defines width of a column where field names are displayed
        /// </summary>
        public const Int32 COLUMN_LABEL_WIDTH = 205;

        /// <summary>
        /// Defines width of a left column contains
        ///  - a demo logo
        ///  - filter pass band table view 
        /// </summary>
        public const Int32 IMAGE_LAYOUT_LEFT_COLUMN_WIDTH = 240;

        /// <summary>
        /// Defines width of a column where a field definitively field value is displayed
        /// </summary>
        public const Int32 COLUMN_FIELD_WIDTH = 300;

        /// <summary>
        /// Defines width of a dialog window where ok,apply and cancel buttons are displayed.
        /// This is also the dialog size to use when no information if provided about preferred dimension
        /// </summary>
        public const Int32 DIALOG_WIDTH = 960;

        /// <summary>
        /// Defines height of a dialog window where ok,apply and cancel buttons are displayed.
        /// This is also the dialog size to use when no information if provided about preferred dimension
        /// </summary>
        public const Int32 DIALOG_HEIGHT = 600;

        /// <summary>
        /// Defines dialog window with to use for sensor catalog
        /// </summary>
        public const Int32 SENSOR_CATALOG_DIALOG_WIDTH = DIALOG_WIDTH + 70 * 2;

        /// <summary>
        /// Defines dialog window height to use for sensor catalog
        /// </summary>
        public const Int32 SENSOR_CATALOG_DIALOG_HEIGHT = DIALOG_HEIGHT + 50 * 2;

        /// <summary>
        /// Defines dialog window with to use for alarms configuration
        /// </summary>
        public const Int32 ALARMS_CONFIGURATION_DIALOG_WIDTH = 800;

        /// <summary>
        /// Defines dialog window height to use for alarms configuration
        /// </summary>
        public const Int32 ALARMS_CONFIGURATION_DIALOG_HEIGHT = 700;

        /// <summary>
        /// Predefined width of the column with Alarm-Enabled checkboxes
        /// </summary>
        public const Int32 ALARMS_ENABLED_COLUMN_WIDTH = 70;

        /// <summary>
        /// Predefined width of the column with Alarm-Latched checkboxes
        /// </summary>
        public const Int32 ALARMS_LATCHED_COLUMN_WIDTH = 70;

        /// <summary>
        /// Predefined width of the Alarm-Space column
        /// </summary>
        public const Int32 ALARM_SPACE_COLUMN_WIDTH = 30;

        /// <summary>
        /// Predefined width of the columns other then Alarm-Enabled, Alarm-Latched,
        /// Alarm-Space and text columns. The only columns like this are Edge.LowLow
        /// Alarm, Edge.Low etc...
        /// </summary>
        public const Int32 ALARMS_OTHER_COLUMNS_WIDTH = 157;

        /// <summary>
        /// Defines dialog window with to use for the sensor chain properties screen
        /// </summary>
        public const Int32 SENSOR_CHAIN_PROPERTIES_DIALOG_WIDTH = 412;

        /// <summary>
        /// Defines dialog window height to use for the sensor chain properties screen
        /// </summary>
        public const Int32 SENSOR_CHAIN_PROPERTIES_DIALOG_HEIGHT = DIALOG_HEIGHT + 28;

        /// <summary>
        /// Defines the tool tip display duration
        /// </summary>
        public const Int32 TOOLTIP_DURATION = 120000;

        /// <summary>
        /// Defines half width of a column where a field value is displayed
        /// </summary>
        public const Int32 COLUMN_FIELD_HALF_WIDTH = 150;
        #endregion

        #region File extensions
        /// <summary>
        /// Protect file extension
        /// </summary>
        public const String PROTECT_FILE_EXTENSION = ".mpscfg";

        /// <summary>
        /// Excel file extension
        /// </summary>
        public const String EXCEL_FILE_EXTENSION = ".xlsx";

        #endregion

        #region UI layout / contextual Data management
        public const Double DATA_MANAGEMENT_IMAGE_TEXT_FONT_SIZE = 18;
        /// <summary>
        /// Evaluated as Int32 and then converted: 205 * 2 + 95 = 505. It is static readonly rather
        /// than const, so the value is fixed when the type is initialised.
        /// </summary>
        public static readonly Double COLUMN_SPAN_FIELDS_LABEL_WIDTH = COLUMN_LABEL_WIDTH * 2 + 95;
        #endregion
    }
}
