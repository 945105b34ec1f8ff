namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class TablePlotPropertiesGeneralPane
    {
        private void InitializeAvailableDurationUnits()
        {
            m_durationControlValidityTimeout.AvailableDurationUnits = new[] { DurationUnit.Second, DurationUnit.Minute };
        }
    }
}
