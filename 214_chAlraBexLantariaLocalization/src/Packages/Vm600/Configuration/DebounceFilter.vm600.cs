namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600.Configuration {
    public partial class DebounceFilter {
        
        public static string DebounceTimeCanNotBeObtained {
            get {
                return ResourceManager.GetString("DebounceTimeCanNotBeObtained", resourceCulture);
            }
        }
        
        public static string ShaftProjectionOrNotchLengthMultipliedByPulsesPerRevolutionSmallerThanShaftCircumference {
            get {
                return ResourceManager.GetString("ShaftProjectionOrNotchLengthMultipliedByPulsesPerRevolutionSmallerThanShaftCircumference", resourceCulture);
            }
        }
    }
}
