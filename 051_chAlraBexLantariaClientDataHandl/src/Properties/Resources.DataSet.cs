namespace ch.AlraBex.Lantaria.Client.DataHandling.Properties {
    internal partial class Resources {
        internal static string AcceptedLantariaItems {
            get {
                return ResourceManager.GetString("AcceptedLantariaItems", resourceCulture);
            }
        }
        
        internal static string DataEntityAndEntityAreTheSame {
            get {
                return ResourceManager.GetString("DataEntityAndEntityAreTheSame", resourceCulture);
            }
        }
        
        internal static string DataEntityIdentifierIsNull {
            get {
                return ResourceManager.GetString("DataEntityIdentifierIsNull", resourceCulture);
            }
        }
        
        internal static string ErrorWhileFlaggingADataItem {
            get {
                return ResourceManager.GetString("ErrorWhileFlaggingADataItem", resourceCulture);
            }
        }
        
        internal static string ErrorWhileFlushingFlaggedForDeletiondata {
            get {
                return ResourceManager.GetString("ErrorWhileFlushingFlaggedForDeletiondata", resourceCulture);
            }
        }
        
        internal static string ErrorWhileSettingTheValueOfSomedata {
            get {
                return ResourceManager.GetString("ErrorWhileSettingTheValueOfSomedata", resourceCulture);
            }
        }
        
        internal static string lantariaItemsContainsNullItems {
            get {
                return ResourceManager.GetString("lantariaItemsContainsNullItems", resourceCulture);
            }
        }
        
        internal static string StartDroppingLantariaItems {
            get {
                return ResourceManager.GetString("StartDroppingLantariaItems", resourceCulture);
            }
        }
    }
}
