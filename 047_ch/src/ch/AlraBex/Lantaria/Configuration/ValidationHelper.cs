namespace ch.AlraBex.Lantaria.Configuration
{
    internal static class ValidationHelper
    {
        public const string VariableLabel = "Variables";
    }
}
