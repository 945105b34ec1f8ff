/*
 * Hooks into the mobile application's config build. After Init has run, each
 * CustomizeApplicationConfig event customizes the map list views and then copies the maps module's
 * Google API key into the config.
 */
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.MobileModel;

namespace DevExpress.ExpressApp.Maps.Mobile.Helpers {
    public class MobileConfigCustomizer {
        private MobileApplication mobileApplication;
        private MapViewCustomizer mapViewCustomizer;

        public MobileConfigCustomizer(MobileApplication mobileApplication) {
            this.mobileApplication = mobileApplication;
        }

        /// <summary>
        /// Must be called before the config is built, because it creates the MapViewCustomizer that
        /// CustomizeMapsViews uses.
        /// </summary>
        public virtual void Init() {
            mapViewCustomizer = new MapViewCustomizer();
            mobileApplication.CustomizeApplicationConfig += MobileApplication_CustomizeApplicationConfig;
        }

        private void MobileApplication_CustomizeApplicationConfig(object sender, CustomizeApplicationConfigEventArgs e) {
            var appConfig = e.ApplicationConfig;

            CustomizeMapsViews(appConfig);
            SetGoogleApiKey(appConfig);
        }

        protected virtual void CustomizeMapsViews(ApplicationConfig appConfig) {
            mapViewCustomizer.Customize(mobileApplication, appConfig);
        }

        protected virtual void SetGoogleApiKey(ApplicationConfig appConfig) {
            // When no MapsMobileModule is registered, the config's key is left unchanged.
            var mapsModule = ((XafApplication)mobileApplication).Modules.FindModule<MapsMobileModule>();
            if(mapsModule != null) {
                appConfig.GoogleApiKey = mapsModule.GoogleApiKey;
            }
        }
    }
}
