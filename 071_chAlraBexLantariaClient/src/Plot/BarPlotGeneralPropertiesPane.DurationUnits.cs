namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class BarPlotGeneralPropertiesPane
    {
        private void InitializeAvailableDurationUnits()
        {
            m_durationControlValidityTimeout.AvailableDurationUnits = new[] { DurationUnit.Second, DurationUnit.Minute };
        }
    }
}
