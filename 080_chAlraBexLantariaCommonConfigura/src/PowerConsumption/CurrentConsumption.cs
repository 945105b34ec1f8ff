namespace ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption
{
    public class CurrentConsumption
    {
        public float Current1 { get; }
        public float TemperatureCoefficient1 { get; }
        public float ReferenceTemperature1 { get; }
        public float Current2 { get; }
        public float TemperatureCoefficient2 { get; }
        public float ReferenceTemperature2 { get; }
        public float Current3 { get; }
        public float TemperatureCoefficient3 { get; }
        public float ReferenceTemperature3 { get; }

        public CurrentConsumption(float current1 = 0f, float temperatureCoefficient1 = 0f, float referenceTemperature1 = 25f, float current2 = 0f, float temperatureCoefficient2 = 0f, float referenceTemperature2 = 25f, float current3 = 0f, float temperatureCoefficient3 = 0f, float referenceTemperature3 = 25f)
        {
            Current1 = current1;
            TemperatureCoefficient1 = temperatureCoefficient1;
            ReferenceTemperature1 = referenceTemperature1;
            Current2 = current2;
            TemperatureCoefficient2 = temperatureCoefficient2;
            ReferenceTemperature2 = referenceTemperature2;
            Current3 = current3;
            TemperatureCoefficient3 = temperatureCoefficient3;
            ReferenceTemperature3 = referenceTemperature3;
        }
    }
}
