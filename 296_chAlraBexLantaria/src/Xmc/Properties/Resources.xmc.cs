namespace ch.AlraBex.Lantaria.Xmc.Properties {
    internal partial class Resources {
        internal static string WrongDataEntityType {
            get {
                return ResourceManager.GetString(nameof(WrongDataEntityType), resourceCulture);
            }
        }

        internal static string Sensitivity_Format {
            get {
                return ResourceManager.GetString(nameof(Sensitivity_Format), resourceCulture);
            }
        }

        internal static string SMaxRectifierNotNull {
            get {
                return ResourceManager.GetString(nameof(SMaxRectifierNotNull), resourceCulture);
            }
        }

        internal static string AveragingParameterMustBeAtLeastOne {
            get {
                return ResourceManager.GetString(nameof(AveragingParameterMustBeAtLeastOne), resourceCulture);
            }
        }

        internal static string DataItemNotOfCorrectType {
            get {
                return ResourceManager.GetString(nameof(DataItemNotOfCorrectType), resourceCulture);
            }
        }

        internal static string PhysicalValueUnitGroupDoesNotMatchDataEntity {
            get {
                return ResourceManager.GetString(nameof(PhysicalValueUnitGroupDoesNotMatchDataEntity), resourceCulture);
            }
        }

        internal static string Exception_RequestedWrongDataItem {
            get {
                return ResourceManager.GetString(nameof(Exception_RequestedWrongDataItem), resourceCulture);
            }
        }
    }
}
