namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl
{
    public static class RegularExpressions
    {
        public const string NUMBER = @"[-+]?\d+([.,]\d+)?([eE][-+]?\d+)?";
    }
}
