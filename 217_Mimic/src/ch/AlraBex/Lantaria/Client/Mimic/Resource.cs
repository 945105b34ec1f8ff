namespace ch.AlraBex.Lantaria.Client.Mimic
{
    internal static class Resource
    {
        public const string Nevron_Presentation_3_Workgroup_2010_User_License_8A643_LicenseKey = "NEVRON_LICENSE_KEY_1";

        public const string Nevron_System_2_Professional_LicenseKey = "NEVRON_LICENSE_KEY_2";
    }
}
