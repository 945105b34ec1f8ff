namespace ch.AlraBex.Lantaria.Configuration
{
    public static class LantariaConfigurationVariables
    {
        public static readonly string PrintPreviewFilename = Path.DirectorySeparatorChar + "PrintPreviewHeaderFooter.xml";
    }
}
