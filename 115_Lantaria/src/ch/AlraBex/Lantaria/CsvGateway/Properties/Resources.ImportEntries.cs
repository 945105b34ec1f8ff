namespace ch.AlraBex.Lantaria.CsvGateway.Properties {
    internal partial class Resources {
        
        internal static string Import_DataEntityNameWasAlreadyExisting {
            get {
                return ResourceManager.GetString("Import_DataEntityNameWasAlreadyExisting", resourceCulture);
            }
        }
    }
}
