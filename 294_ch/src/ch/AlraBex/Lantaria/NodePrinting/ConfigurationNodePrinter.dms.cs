namespace ch.AlraBex.Lantaria.NodePrinting
{
    public abstract partial class ConfigurationNodePrinter
    {
        protected const float AutoRowHeight = -1f;
    }
}
