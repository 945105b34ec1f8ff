namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public partial class GoosePublishedMeasurementsControl
    {
        private const string GridColumnAddressFieldName = "Address";

        private const string GridColumnMeasurementFieldName = "Measurement";

        private const string GridColumnUnitFieldName = "Unit";

        private const string GridColumnQualifierFieldName = "Qualifier";

        private const string GridColumnDeadBandFieldName = "DeadBand";

        private const string GridColumnDefaultDeadBandFieldName = "UseDefaultDeadbandValue";

        private const string SortIdName = "SortId";
    }
}
