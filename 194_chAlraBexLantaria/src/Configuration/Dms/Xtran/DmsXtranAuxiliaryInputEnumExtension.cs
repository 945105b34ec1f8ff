/*
 * Maps each sensor power supply setting to its localized display text from the resources. Any
 * value outside the three known members throws NotSupportedException.
 */
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    using System;

    using ch.AlraBex.Lantaria.Properties;

    public static class DmsXtranAuxiliaryInputEnumExtension
    {
        #region Methods

        public static String ToLocalizedString(this DmsXtranAuxiliaryInputSensorPowerSupply sensorPowerSupply)
        {
            switch (sensorPowerSupply)
            {
                case DmsXtranAuxiliaryInputSensorPowerSupply.Disabled:
                    return Properties.Resources.DmsXtranAuxiliaryInputSensorPowerSupply_Disabled;

                case DmsXtranAuxiliaryInputSensorPowerSupply.VoltagePlus24V:
                    return Properties.Resources.DmsXtranAuxiliaryInputSensorPowerSupply_VoltagePlus24V;

                case DmsXtranAuxiliaryInputSensorPowerSupply.VoltageMinus24V:
                    return Properties.Resources.DmsXtranAuxiliaryInputSensorPowerSupply_VoltageMinus24V;

                // Undefined or newly added enum values end up here, so a new member needs its own
                // case.
                default:
                    throw new NotSupportedException();
            }
        }

        #endregion Methods
    }
}
