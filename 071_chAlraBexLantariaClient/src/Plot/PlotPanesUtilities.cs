using System;
using ch.AlraBex.Lantaria.Client.Chart;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public static class PlotPanesUtilities
    {
        public static void FillBaselineModeComboBox(ImageComboBoxEdit comboBox)
        {
            comboBox.Properties.Items.Clear();
            foreach (BaselineMode baselineMode in Enum.GetValues(typeof(BaselineMode)))
            {
                comboBox.Properties.Items.Add(new ImageComboBoxItem(BaselineModeExtension.ToString(baselineMode), baselineMode));
            }
        }

        public static void FillDataQualityFilterComboBox(ImageComboBoxEdit comboBox)
        {
            comboBox.Properties.Items.Clear();
            foreach (DataQualityFilter dataQualityFilter in Enum.GetValues(typeof(DataQualityFilter)))
            {
                comboBox.Properties.Items.Add(new ImageComboBoxItem(dataQualityFilter.ToLocalizedString(), dataQualityFilter));
            }
        }

        public static void FillGroupingComboBox(ImageComboBoxEdit comboBox)
        {
            comboBox.Properties.Items.Clear();
            foreach (GroupingType groupingType in new[] { GroupingType.GroupAll, GroupingType.UngroupAll })
            {
                comboBox.Properties.Items.Add(new ImageComboBoxItem(groupingType.Name, groupingType));
            }
        }

        public static void FillRowsPerPageComboBox(ImageComboBoxEdit comboBox)
        {
            FillNumbers(comboBox, 1, ChartPageLayout.MAX_ROWS_PER_PAGE);
        }

        public static void FillColumnsComboBox(ImageComboBoxEdit comboBox)
        {
            FillNumbers(comboBox, 1, ChartPageLayout.MAX_COLUMN_COUNT);
        }

        public static void FillShaftCenterlinePlotOriginComboBox(ImageComboBoxEdit comboBox)
        {
            comboBox.Properties.Items.Clear();
            foreach (ShaftCenterlinePlotOrigin origin in Enum.GetValues(typeof(ShaftCenterlinePlotOrigin)))
            {
                comboBox.Properties.Items.Add(new ImageComboBoxItem(origin.ToString(), origin));
            }
        }

        private static void FillNumbers(ImageComboBoxEdit comboBox, int first, int last)
        {
            comboBox.Properties.Items.Clear();
            for (int value = first; value <= last; value++)
            {
                comboBox.Properties.Items.Add(new ImageComboBoxItem(value.ToString(), value));
            }
        }
    }
}
