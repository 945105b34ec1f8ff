/*
 * Tool descriptor for the plain rectangle shape. It takes its label and icon from resources,
 * places the tool in the geometry category and reports MimicRectangleControl as the type to
 * create.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Geometry.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry.RectangleControl
{
    public class MimicRectangleToolDescriptor : GenericMimicToolDescriptor<MimicRectangleToolDescriptor>
    {
        public MimicRectangleToolDescriptor()
            : base("MimicRectangle") { }


        #region INamedDescriptor Members

        public override string Text => Properties.Resources.MimicRectangleToolLabel;

        #endregion

        #region IMimicToolDescriptor Members

        /// <summary>
        /// Same category expression as the other geometry tool descriptors in this document.
        /// </summary>
        public override IMimicCategoryDescriptor Category => GenericBaseMimicCategoryDescriptor<MimicGeometryCategoryDescriptor>.Instance;

        /// <summary>
        /// Returns the type itself, not an instance.
        /// </summary>
        public override Type GetComponentType()
        {
            return typeof(MimicRectangleControl);
        }

        #endregion

        public override Image Icon => Properties.Resources.IconRectangle;
    }
}
