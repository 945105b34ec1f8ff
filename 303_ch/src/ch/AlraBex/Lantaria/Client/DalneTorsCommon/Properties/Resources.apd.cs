namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Properties {
    internal partial class Resources {
        internal static string TreeViewNodeEdit_CopyPasteErrorMessage {
            get {
                return ResourceManager.GetString("TreeViewNodeEdit_CopyPasteErrorMessage", resourceCulture);
            }
        }
    }
}
