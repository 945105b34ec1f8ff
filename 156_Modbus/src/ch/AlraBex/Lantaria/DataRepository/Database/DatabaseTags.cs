namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal static class DatabaseTags
    {
        internal static class SharedResources
        {
            public const string UnexpectedErrorDuringWrite = "An unexpected error occurred while writing the data item";

            public const string EntityIdInvalidForActiveConfiguration = "The entity id is not valid for the active configuration";
        }
    }
}
