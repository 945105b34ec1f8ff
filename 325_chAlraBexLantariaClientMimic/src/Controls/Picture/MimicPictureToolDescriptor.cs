/*
 * Registers the picture control as a designer tool. It supplies the label, icon, controls category
 * and sort position shown for the tool, and names MimicPictureControl as the component type it
 * creates. The base class receives the control's type name.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.Picture
{
    public class MimicPictureToolDescriptor : GenericMimicToolDescriptor<MimicPictureToolDescriptor>
    {
        public MimicPictureToolDescriptor(): base(nameof(MimicPictureControl)) { }

        public override string Text => Properties.Resources.MimicPictureToolLabel;

        public override IMimicCategoryDescriptor Category => MimicControlsCategoryDescriptor.Instance;

        public override Image Icon => Properties.Resources.IconPicture;

        public override int SortIndex => 50;

        public override Type GetComponentType()
        {
            return typeof(MimicPictureControl);
        }
    }
}
