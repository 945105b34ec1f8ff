/*
 * Exposes fill and border colour, border style and width, and the item's control points;
 * GetPropertyDescriptor maps a given control point to a MemberDescriptor.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry
{
	/// <summary>
	/// Simple geometry elements including control points.
	/// </summary>
	public interface IMimicGeometryItem
	{
		Color Color { get; set; }

		Color BorderColor { get; set; }

		MimicGeometryComponentBorderStyle BorderLineStyle { get; set; }

		int BorderWidth { get; set; }

		List<ControlPoint> GetControlPoints();

		MemberDescriptor GetPropertyDescriptor(ControlPoint cp);
	}
}
