using ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Messaging
{
    public class MimicSelectDimensionMessage : MimicMessage
    {
        public PhysicalDimension Dimension { get; }

        public MimicSelectDimensionMessage(IMimicComponent sender, PhysicalDimension dimension)
            : base(sender)
        {
            Dimension = dimension;
        }
    }
}
