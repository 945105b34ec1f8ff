using System.Drawing;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
	public class LantariaComboBoxRenderer : NComboBoxRenderer
	{
		public LantariaComboBoxRenderer(NComboBoxList list)
			: base(list)
		{
			list.ColumnOnLeft = false;
		}

		protected override Color GetTextColor(NListBoxItem item)
		{
			LantariaComboBoxItem lantariaComboBoxItem = item as LantariaComboBoxItem;

			if (lantariaComboBoxItem != null)
			{
				// For an LantariaComboBoxItem, the order is: gray when disabled, then its own color,
				// then the base color. DesiredTextColor is used only for other item types.
				if (lantariaComboBoxItem.Enabled)
				{
					if (lantariaComboBoxItem.TextColor != Color.Empty)
					{
						return lantariaComboBoxItem.TextColor;
					}
					return base.GetTextColor(item);
				}
				return Color.Gray;
			}

			if (DesiredTextColor != Color.Empty)
			{
				return DesiredTextColor;
			}
			return base.GetTextColor(item);
		}

		public Color DesiredTextColor
		{
			get; 
			set;
		}
	}
}
