/*
 * Toolbox entry for the simple panel. It supplies the label and icon from resources, files the
 * panel under the shared layout category, and names MimicSimplePanelControl as the component type
 * it stands for. The key SimplePanel is handed to the generic base.
 */
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Client.Mimic.Others.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using System;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Mimic.Others.SimplePanel
{
    public class MimicSimplePanelToolDescriptor : GenericMimicToolDescriptor<MimicSimplePanelToolDescriptor>
    {
        public override string Text
        {
            get { return Properties.Resources.MimicSimplePanelToolLabel; }
        }

        public override IMimicCategoryDescriptor Category
        {
            // Shared instance, so this tool and the table layout tool fall in the same category.
            get { return MimicLayoutCategoryDescriptor.Instance; }
        }

        public override Image Icon
        {
            get { return Properties.Resources.IconPanel; }
        }


        public MimicSimplePanelToolDescriptor() : base("SimplePanel")
        {
        }

        #region IToolboxItemDescriptor members

        public override Type GetComponentType()
        {
            return typeof(MimicSimplePanelControl);
        }

        #endregion
    }
}
