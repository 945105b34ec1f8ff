namespace DevExpress.DashboardWpf.Design {
    using System;
    using System.Reflection;

    static class ImageUriHelper {
        public const string NewDashboard = "NewDashboard";
        public const string LoadDashboard = "LoadDashboard";

        public static Uri GetImageUri(string image) {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string assemblyName = assembly.GetName().Name;
            // Builds a pack URI to a PNG compiled into this assembly, e.g. NewDashboard maps to
            // Images/NewDashboard.png.
            string path = string.Format("pack://application:,,,/{0};component/Images/{1}.png", assemblyName, image);
            return new Uri(path);
        }
    }
}
