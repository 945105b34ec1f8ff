namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm
{
    internal static class DrCmStrings
    {
        public const string DATA_ORIGIN_NAME = "DataRepository.Hd.Cm";
    }
}
