namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility
{
    public static class MachineComponentProcessingBlockCompatibilityProvider
    {
        public static void RegisterMachineComponentProcessingBlockCompatibility()
        {
        }
    }
}
