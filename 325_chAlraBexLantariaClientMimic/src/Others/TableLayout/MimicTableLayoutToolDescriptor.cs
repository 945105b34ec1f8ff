/*
 * Toolbox entry for the table layout. It takes its label and icon from resources, uses the shared
 * layout category and the key TableLayout, and names MimicTableLayoutControl as the component type
 * it stands for.
 */
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Client.Mimic.Others.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using System;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Mimic.Others.TableLayout
{
    public class MimicTableLayoutToolDescriptor : GenericMimicToolDescriptor<MimicTableLayoutToolDescriptor>
    {
        public override string Text
        {
            get { return Properties.Resources.MimicTableLayoutToolLabel; }
        }

        public override IMimicCategoryDescriptor Category
        {
            get { return MimicLayoutCategoryDescriptor.Instance; }
        }

        public override Image Icon
        {
            get { return Properties.Resources.IconTableLayout; }
        }

        public override bool IsVisible
        {
            // Reports true explicitly; the simple panel tool does not override this and keeps the
            // base value.
            get { return true; }
        }


        public MimicTableLayoutToolDescriptor() : base("TableLayout")
        {
        }

        #region IToolboxItemDescriptor members

        public override Type GetComponentType()
        {
            return typeof(MimicTableLayoutControl);
        }

        #endregion
    }
}
