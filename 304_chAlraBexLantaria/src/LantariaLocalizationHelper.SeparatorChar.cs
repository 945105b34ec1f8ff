namespace ch.AlraBex.Lantaria
{
    public static partial class LantariaLocalizationHelper
    {
        public const char SeparatorChar = '.';
    }
}
