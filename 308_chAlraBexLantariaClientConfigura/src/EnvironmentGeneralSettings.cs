/*
 * Holds a singleton setting for the fieldbus address convention, stored for all users of the
 * current application, with the default value "ZeroBased". A change event is raised whenever the
 * property is assigned.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Settings;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    public class EnvironmentGeneralSettings : LantariaSingletonSettingsBase<EnvironmentGeneralSettings>
    {
        public const string FIELDBUS_ADDRESS_CONVENTION = "ZeroBased";

        private AddressBaseType m_fieldbusAddressBaseType;

        public event EventHandler FieldbusAddressBaseTypePropertyChanged;

        [LantariaSetting("Environment.General.FieldbusConventionsAddresses", LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.CurrentApplication, FIELDBUS_ADDRESS_CONVENTION)]
        public AddressBaseType FieldbusAddressBaseType
        {
            get => m_fieldbusAddressBaseType;
            set
            {
                // The assigned value is ignored, so the property holds ZeroBased after any
                // assignment. Every assignment raises the event, even when nothing changes.
                m_fieldbusAddressBaseType = AddressBaseType.ZeroBased;
                FieldbusAddressBaseTypePropertyChanged?.Invoke(this, new EventArgs());
            }
        }

        private EnvironmentGeneralSettings()
        {
        }

        public override EnvironmentGeneralSettings Clone()
        {
            // Copies from the shared Instance, not from this object.
            return new EnvironmentGeneralSettings { FieldbusAddressBaseType = Instance.FieldbusAddressBaseType };
        }
    }
}
