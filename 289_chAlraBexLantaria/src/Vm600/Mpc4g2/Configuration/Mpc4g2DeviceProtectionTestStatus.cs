namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    public enum Mpc4g2DeviceProtectionTestStatus : byte
    {
        PowerSupply = 1,
        SensorPowerSupply = 2,
        SignalConditioning = 3,
        Relays = 4,
        OutputSignalsGenerator = 5,
        LearningTimeout = 6,
        Abortion = 7
    }

    public static class Mpc4g2DeviceProtectionTestStatusExtension
    {
        public static string GetLocalizedString(this Mpc4g2DeviceProtectionTestStatus status)
        {
            return ch.AlraBex.Lantaria.Localization.Packages.Vm600.Base.ResourceManager.GetString(nameof(Mpc4g2DeviceProtectionTestStatus) + "_" + status);
        }
    }
}
