namespace LantariaConfigurator.Dms { internal class ConfigTooltipMap {} internal class TooltipMapPaintEventArgs {} }
