/*
 * Toolbox category for layout components. Its text comes from resources and its key mimic_layout
 * is handed to the generic base; the panel and table layout tool descriptors reach it through the
 * shared Instance.
 */
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Others.Descriptors
{
    public class MimicLayoutCategoryDescriptor : GenericBaseMimicCategoryDescriptor<MimicLayoutCategoryDescriptor>
    {
        public override string Text
        {
            get { return Properties.Resources.MimicCategoryLayout; }
        }


        public MimicLayoutCategoryDescriptor() : base("mimic_layout")
        {
        }
    }
}
