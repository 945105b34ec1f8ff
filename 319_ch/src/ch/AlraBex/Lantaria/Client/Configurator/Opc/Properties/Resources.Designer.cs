namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.Configurator.Opc.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string BrowseOpcServer_MessageBox_Message_UnknownError
        {
            get { return ResourceManager.GetString("BrowseOpcServer_MessageBox_Message_UnknownError", resourceCulture); }
        }

        internal static string HarwareEntityPane_m_lblOffsetUnit
        {
            get { return ResourceManager.GetString("HarwareEntityPane_m_lblOffsetUnit", resourceCulture); }
        }

        internal static string ListLantariaServer_MessageBox_Message_UnknownError
        {
            get { return ResourceManager.GetString("ListLantariaServer_MessageBox_Message_UnknownError", resourceCulture); }
        }

        internal static string Msg_None
        {
            get { return ResourceManager.GetString("Msg_None", resourceCulture); }
        }

        internal static string OpcItemAccessRightsColumnTitle
        {
            get { return ResourceManager.GetString("OpcItemAccessRightsColumnTitle", resourceCulture); }
        }

        internal static string OpcItemCanonicalDataTypeColumnTitle
        {
            get { return ResourceManager.GetString("OpcItemCanonicalDataTypeColumnTitle", resourceCulture); }
        }

        internal static string OpcItemEngineeringUnitInfoColumnTitle
        {
            get { return ResourceManager.GetString("OpcItemEngineeringUnitInfoColumnTitle", resourceCulture); }
        }

        internal static string OpcItemEngineeringUnitTypeColumnTitle
        {
            get { return ResourceManager.GetString("OpcItemEngineeringUnitTypeColumnTitle", resourceCulture); }
        }

        internal static string OpcItemNameColumnTitle
        {
            get { return ResourceManager.GetString("OpcItemNameColumnTitle", resourceCulture); }
        }

        internal static string OpcItemServerScanRateColumnTitle
        {
            get { return ResourceManager.GetString("OpcItemServerScanRateColumnTitle", resourceCulture); }
        }

        internal static string TestHostConection_Testing
        {
            get { return ResourceManager.GetString("TestHostConection_Testing", resourceCulture); }
        }

        internal static string TestHostConnection_MessageBox_Message_Failed
        {
            get { return ResourceManager.GetString("TestHostConnection_MessageBox_Message_Failed", resourceCulture); }
        }

        internal static string TestHostConnection_MessageBox_Message_Succeeded
        {
            get { return ResourceManager.GetString("TestHostConnection_MessageBox_Message_Succeeded", resourceCulture); }
        }

        internal static string TestHostConnection_MessageBox_Message_UnableToBrowseNetwork
        {
            get { return ResourceManager.GetString("TestHostConnection_MessageBox_Message_UnableToBrowseNetwork", resourceCulture); }
        }

        internal static string TestHostConnection_MessageBox_Message_UnknowError
        {
            get { return ResourceManager.GetString("TestHostConnection_MessageBox_Message_UnknowError", resourceCulture); }
        }

        internal static string TestOpcServerConnection_MessageBox_Message_Failed
        {
            get { return ResourceManager.GetString("TestOpcServerConnection_MessageBox_Message_Failed", resourceCulture); }
        }

        internal static string TestOpcServerConnection_MessageBox_Message_Succeeded
        {
            get { return ResourceManager.GetString("TestOpcServerConnection_MessageBox_Message_Succeeded", resourceCulture); }
        }

        internal static string TestOpcServerConnection_MessageBox_Message_UnknowError
        {
            get { return ResourceManager.GetString("TestOpcServerConnection_MessageBox_Message_UnknowError", resourceCulture); }
        }

        internal static string TestOpcServerConnection_Testing
        {
            get { return ResourceManager.GetString("TestOpcServerConnection_Testing", resourceCulture); }
        }

        internal static string pastenode
        {
            get { return ResourceManager.GetString("pastenode", resourceCulture); }
        }

        internal static string patdenode
        {
            get { return ResourceManager.GetString("patdenode", resourceCulture); }
        }

        internal static string patopbunode
        {
            get { return ResourceManager.GetString("patopbunode", resourceCulture); }
        }

        internal static string BrowseProcessingBlockTreeNodeAction_Text
        {
            get { return ResourceManager.GetString("BrowseProcessingBlockTreeNodeAction_Text", resourceCulture); }
        }

        internal static string BrowseProcessingBlockDataEntityTreeNodeAction_Text
        {
            get { return ResourceManager.GetString("BrowseProcessingBlockDataEntityTreeNodeAction_Text", resourceCulture); }
        }
    }
}
