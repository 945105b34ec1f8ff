using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Geometry.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry.Line
{
    /// <summary>
    /// Toolbox entry that creates a line in the geometry category.
    /// </summary>
    public class MimicLineToolDescriptor : GenericMimicToolDescriptor<MimicLineToolDescriptor>
    {
        public MimicLineToolDescriptor()
            : base("MimicLine") { }


        #region INamedDescriptor Members

        public override string Text => Properties.Resources.MimicLineToolLabel;

        #endregion

        #region IMimicToolDescriptor Members

        public override IMimicCategoryDescriptor Category
                 => GenericBaseMimicCategoryDescriptor<MimicGeometryCategoryDescriptor>.Instance;

        public override Type GetComponentType()
        {
            // The designer creates this control type when the tool is used.
            return typeof(MimicLineControl);
        }

        #endregion

        public override Image Icon => Properties.Resources.IconLine;
    }
}
