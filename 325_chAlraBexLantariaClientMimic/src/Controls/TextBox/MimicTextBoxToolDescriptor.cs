/*
 * Registers the text box as a placeable tool and filters the properties it shows.
 * MimicTextBoxToolDescriptor supplies the label, icon, controls category and sort position, and
 * names MimicTextBoxControl as the type to create. MimicTextBoxTypeDescriptor is the custom type
 * descriptor that each text box control hands out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.TextBox
{
	public class MimicTextBoxToolDescriptor : GenericMimicToolDescriptor<MimicTextBoxToolDescriptor>
	{
		public override string Text
		{
			get { return Properties.Resources.MimicTextBoxToolLabel; }
		}

		public override IMimicCategoryDescriptor Category
		{
			get { return GenericBaseMimicCategoryDescriptor<MimicControlsCategoryDescriptor>.Instance; }
		}

		public override Image Icon
		{
			get { return Properties.Resources.IconTextBox; }
		}

		public override int SortIndex
		{
			// A fixed value; the timestamp indicator tool uses 90.
			get { return 10; }
		}

		public MimicTextBoxToolDescriptor()
			: base(typeof(MimicTextBoxControl).FullName)
		{
		}

		public override Type GetComponentType()
		{
			return typeof(MimicTextBoxControl);
		}
	}

	public class MimicTextBoxTypeDescriptor : BaseMimicTypeDescriptor
	{
		private readonly MimicTextBoxControl m_textBox;

		public MimicTextBoxTypeDescriptor(MimicTextBoxControl textBox)
			: base(textBox)
		{
			m_textBox = textBox;
		}

		public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// The list is built from the standard property set in this order:
			// GetCommonControlsProperties, then GetMimicProperties, then MappedData. MappedData is
			// added only when the control actually has that property, so its absence simply leaves
			// it out.
			var properties = TypeDescriptor.GetProperties(m_textBox, attributes);

			List<PropertyDescriptor> filteredList = this.GetCommonControlsProperties(properties);
			filteredList.AddRange(GetMimicProperties(properties));
			if (properties["MappedData"] != null)
			{
				filteredList.Add(properties["MappedData"]);
			}
			return new PropertyDescriptorCollection(filteredList.ToArray());
		}
	}
}
