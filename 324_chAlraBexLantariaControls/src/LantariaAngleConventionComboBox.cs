using System;
using System.ComponentModel;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Controls
{
	/// <summary>
	/// Class which represents a combo box to display all the AngleConventions.
	/// </summary>
	public class LantariaAngleConventionComboBox : NComboBox
	{
		/// <summary>
		/// Shared array; callers get the same instance and can change its entries.
		/// </summary>
		private static readonly AngleConvention[] m_defaultAngleConventions = new[]
		{
			SystemUnitsProvider.AngleConventions.American,
			SystemUnitsProvider.AngleConventions.European,
			SystemUnitsProvider.AngleConventions.Mathematical
		};

		/// <summary>
		/// Provides easy way of accessing the selected item without care of what text is 
		/// displayed for it.
		/// </summary>
		public AngleConvention AngleConvention
		{
			get
			{
				// Nothing selected maps to null.
				if (this.SelectedIndex == -1)
					return null;
				return this.Items[this.SelectedIndex].Tag as AngleConvention;
			}
			set
			{
				// Null clears the selection.
				if (value == null)
				{
					this.SelectedIndex = -1;
					return;
				}

				foreach (NListBoxItem item in this.Items)
					if (value == item.Tag as AngleConvention)
					{
						this.SelectedIndex = item.Index;
						return;
					}
			}
		}

		/// <summary>
		/// Gets the default angle conventions
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static AngleConvention[] DefaultAngleConventions
		{
			get { return m_defaultAngleConventions; }
		}

		/// <summary>
		/// Add a angle convention to the combobox
		/// </summary>
		/// <param name="angleConvention"></param>
		public void Add(AngleConvention angleConvention)
		{
			// The name is shown and the convention is kept in Tag so the getter can return it
			// whatever the display text.
			this.Items.Add(angleConvention.Name);
			this.Items[this.Items.Count - 1].Tag = angleConvention;
		}

		/// <summary>
		/// Add a range of angle convention to the combobox
		/// </summary>
		/// <param name="angleConventions"></param>
		public void AddRange(AngleConvention[] angleConventions)
		{
			foreach (AngleConvention convention in angleConventions)
			{
				Add(convention);
			}
		}
	}
}
