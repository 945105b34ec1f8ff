/*
 * Names the two network interfaces whose IP settings are handled, with explicit values 0 and 1,
 * and maps each one to localized display text from the project resources; any other value throws
 * NotSupportedException.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.SysConfig
{
    public static class TelvodexIpConfiguration
    {
        #region Types

        public enum InterfaceName
        {
            TelvoDex = 0,
            IocR = 1,
        }

        #endregion

        #region Methods

        public static string ToLocalizedString(this InterfaceName name)
        {
            switch (name)
            {
                case InterfaceName.TelvoDex:
                    return Properties.Resources.TelvoDexIpConfiguration_InterfaceName_TelvoDex;
                case InterfaceName.IocR:
                    return Properties.Resources.TelvoDexIpConfiguration_InterfaceName_IocR;

                default:
                    throw new NotSupportedException();
            }
        }

        #endregion
    }
}
