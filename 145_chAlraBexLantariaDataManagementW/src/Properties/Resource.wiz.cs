namespace ch.AlraBex.Lantaria.DataManagement.Winform.Properties
{
    internal partial class Resource
    {
        internal static string OptionsControlItem_OutputFilePattern
        {
            get { return ResourceManager.GetString("OptionsControlItem_OutputFilePattern", resourceCulture); }
        }

        internal static string TimeRangeSelection_ImageComboBoxEditItem_Hour
        {
            get { return ResourceManager.GetString("TimeRangeSelection_ImageComboBoxEditItem_Hour", resourceCulture); }
        }

        internal static string TimeRangeSelection_ImageComboBoxEditItem_Day
        {
            get { return ResourceManager.GetString("TimeRangeSelection_ImageComboBoxEditItem_Day", resourceCulture); }
        }

        internal static string TimeRangeSelection_ImageComboBoxEditItem_Week
        {
            get { return ResourceManager.GetString("TimeRangeSelection_ImageComboBoxEditItem_Week", resourceCulture); }
        }

        internal static string TimeRangeSelection_ImageComboBoxEditItem_Month
        {
            get { return ResourceManager.GetString("TimeRangeSelection_ImageComboBoxEditItem_Month", resourceCulture); }
        }

        internal static string TimeRangeSelection_ImageComboBoxEditItem_Year
        {
            get { return ResourceManager.GetString("TimeRangeSelection_ImageComboBoxEditItem_Year", resourceCulture); }
        }
    }
}
