namespace ch.AlraBex.Lantaria.CsvGateway
{
    public static class IconsLibrary
    {
        public const string FileDelimited = @"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/File.png";
    }
}
