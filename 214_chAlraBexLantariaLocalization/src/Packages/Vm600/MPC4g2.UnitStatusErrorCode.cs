namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600 {
    public partial class Mpc4g2 {
        
        public static string UnitStatus_ErrorCode {
            get {
                return ResourceManager.GetString("UnitStatus_ErrorCode", resourceCulture);
            }
        }
    }
}
