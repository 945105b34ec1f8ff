namespace ch.AlraBex.Lantaria.Common.Configuration.DataPoints
{
    public enum MeasurementValueDataPointProperty
    {
        Value,
        Unit
    }
}
