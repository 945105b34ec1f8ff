namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public abstract partial class Mpc4g2DifferentialHousingExpansionProcessingBlock
    {
        public Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection Protection
        {
            get => GetValue<Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection>("Protection");
            set => SetValue(value, "Protection");
        }
    }
}
