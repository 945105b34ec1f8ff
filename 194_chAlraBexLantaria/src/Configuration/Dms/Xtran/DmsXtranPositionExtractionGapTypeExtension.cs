/*
 * Maps each gap type to its localized display text from the resources; any value other than
 * ElectricalValue and PhysicalValue, such as an integer cast to the enum, throws
 * NotSupportedException.
 */
using System;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public static class DmsXtranPositionExtractionGapTypeExtension
    {
        public static string ToLocalizedString(this DmsXtranPositionExtractionGapType mode)
        {
            switch (mode)
            {
                case DmsXtranPositionExtractionGapType.ElectricalValue:
                    return Properties.Resources.DmsXtranPositionExtractionGapType_ElectricalValue;

                case DmsXtranPositionExtractionGapType.PhysicalValue:
                    return Properties.Resources.DmsXtranPositionExtractionGapType_PhysicalValue;

                default:
                    throw new NotSupportedException();
            }
        }
    }
}
