namespace Calrito.Opc.Ua.Server
{
    public static class License
    {
        private static readonly object m_lock = new object();
        private static readonly System.Collections.Generic.Dictionary<LicenseFeature, LicensingStatus> m_status = new System.Collections.Generic.Dictionary<LicenseFeature, LicensingStatus>();

        public static bool ActivateLicense(LicenseFeature feature, string licenseKey)
        {
            lock (m_lock)
            {
                LicensingStatus status = string.IsNullOrEmpty(licenseKey) ? LicensingStatus.Expired : LicensingStatus.Invalid;
                m_status[feature] = status;
                return status == LicensingStatus.Ok;
            }
        }

        public static LicensingStatus GetLicensingStatus(LicenseFeature feature)
        {
            lock (m_lock)
            {
                return m_status.TryGetValue(feature, out LicensingStatus status) ? status : LicensingStatus.Expired;
            }
        }

        public static bool IsLicensed(LicenseFeature feature)
        {
            return GetLicensingStatus(feature) == LicensingStatus.Ok;
        }
    }
}
