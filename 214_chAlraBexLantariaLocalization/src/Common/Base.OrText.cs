namespace ch.AlraBex.Lantaria.Localization.Common {
    public partial class Base {
        
        public static string Or {
            get {
                return ResourceManager.GetString("Or", Culture);
            }
        }
    }
}
