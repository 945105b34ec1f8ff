namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal static class DatabaseArguments
    {
        public const string ARG_DATA_ITEM = "dataItem";
    }
}
