using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes.DmsNodes
{
    internal class ConfigTooltipMap
    {
        public event EventHandler<TooltipMapPaintEventArgs> OnPaint;
    }

    internal class ConfigTooltipData
    {
        public string Text { get; set; }
    }

    internal class TooltipMapPaintEventArgs : EventArgs
    {
        public string PropertyName { get; }

        public ConfigTooltipData ConfigTooltipData { get; }

        public IConfigurationNode Model { get; }

        public TooltipMapPaintEventArgs(string propertyName, ConfigTooltipData configTooltipData, IConfigurationNode model)
        {
            PropertyName = propertyName;
            ConfigTooltipData = configTooltipData;
            Model = model;
        }
    }
}
