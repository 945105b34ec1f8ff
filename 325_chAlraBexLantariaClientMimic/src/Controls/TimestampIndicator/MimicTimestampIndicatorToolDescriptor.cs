/*
 * Registers the timestamp indicator as a tool in the controls category and filters the properties
 * it shows. MimicTimestampIndicatorToolDescriptor supplies the label, icon and sort position, and
 * names MimicTimestampIndicator as the type to create. MimicTimestampIndicatorTypeDescriptor wraps
 * one indicator instance and returns a reduced property set for it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.TimestampIndicator
{
	public class MimicTimestampIndicatorToolDescriptor :
		GenericMimicToolDescriptor<MimicTimestampIndicatorToolDescriptor>
	{
		public override string Text
		{
			get { return Properties.Resources.MimicTimestampIndicatorToolLabel; }
		}

		public override IMimicCategoryDescriptor Category
		{
			get { return GenericBaseMimicCategoryDescriptor<MimicControlsCategoryDescriptor>.Instance; }
		}

		public override Image Icon
		{
			get { return Properties.Resources.IconTimestamp; }
		}

		public override int SortIndex
		{
			// A fixed value; the text box tool returns 10.
			get { return 90; }
		}

		/// <summary>
		/// The base receives the full type name of MimicTimestampIndicator, the same type that
		/// GetComponentType returns.
		/// </summary>
		public MimicTimestampIndicatorToolDescriptor()
			: base(typeof(MimicTimestampIndicator).FullName)
		{
		}

		public override Type GetComponentType()
		{
			return typeof(MimicTimestampIndicator);
		}
	}

	public class MimicTimestampIndicatorTypeDescriptor : BaseMimicTypeDescriptor
	{
		private readonly MimicTimestampIndicator m_control;

		public MimicTimestampIndicatorTypeDescriptor(MimicTimestampIndicator control)
			: base(control)
		{
			m_control = control;
		}

		/// <summary>
		/// Returns the indicator passed to the constructor, unchanged.
		/// </summary>
		public MimicTimestampIndicator Control
		{
			get { return m_control; }
		}

		public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// Filters the same way as the text box descriptor: common control properties, then
			// mimic properties, then MappedData only when present. The returned collection keeps
			// that order.
			var properties = TypeDescriptor.GetProperties(m_control, attributes);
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
