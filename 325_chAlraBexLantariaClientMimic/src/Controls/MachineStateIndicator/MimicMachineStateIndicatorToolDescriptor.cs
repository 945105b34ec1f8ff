/*
 * Registers the machine state indicator as a toolbox tool. It supplies the tool's label, category,
 * icon and sort index, passes the key "MimicMachineStateIndicator" to its base, and maps the tool
 * to the MimicMachineStateIndicator type it creates.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.Descriptors;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.MachineStateIndicator
{
    public class MimicMachineStateIndicatorToolDescriptor : GenericMimicToolDescriptor<MimicMachineStateIndicatorToolDescriptor>
    {
        public override string Text => Properties.Resources.MimicMachineStateIndicatorToolLabel;

        public override IMimicCategoryDescriptor Category => MimicControlsCategoryDescriptor.Instance;

        public override Image Icon => Properties.Resources.IconMachineStateIndicator;

        public override int SortIndex => 50;

        public MimicMachineStateIndicatorToolDescriptor() : base("MimicMachineStateIndicator")
        {
        }

        public override Type GetComponentType()
        {
            return typeof(MimicMachineStateIndicator);
        }
    }
}
