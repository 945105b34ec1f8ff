namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources {
    public partial class AnalysisParameter {
        public static string UnsupportedAnalysisParameterType {
            get {
                return ResourceManager.GetString("UnsupportedAnalysisParameterType", resourceCulture);
            }
        }
    }
}
