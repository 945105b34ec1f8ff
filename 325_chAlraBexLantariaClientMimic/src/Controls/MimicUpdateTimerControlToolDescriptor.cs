/*
 * Registers the update timer as a tool in the mimic designer. It supplies the tool's localized
 * label and icon, puts it in the shared controls category, and gives its sort position. It also
 * names MimicUpdateTimerControl as the component type the tool creates.
 */
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.Descriptors;
using System;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls
{
    public class MimicUpdateTimerControlToolDescriptor : GenericMimicToolDescriptor<MimicUpdateTimerControlToolDescriptor>
    {
        public MimicUpdateTimerControlToolDescriptor()
            : base(nameof(MimicUpdateTimerControlToolDescriptor))
        {
        }

        public override string Text
        {
            get
            {
                return Properties.Resources.MimicUpdateTimerControlToolLabel;
            }
        }

        public override IMimicCategoryDescriptor Category
        {
            get
            {
                // This uses the shared singleton instance, so this tool is grouped with the other
                // tools that return the same category instance.
                return GenericBaseMimicCategoryDescriptor<MimicControlsCategoryDescriptor>.Instance;
            }
        }

        public override Image Icon
        {
            get
            {
                return Properties.Resources.IconUpdateTimer;
            }
        }

        public override int SortIndex
        {
            get
            {
                // This is a fixed position used to order this tool against the others in its
                // category.
                return 50;
            }
        }

        public override Type GetComponentType()
        {
            return typeof(MimicUpdateTimerControl);
        }
    }
}
