using System.Drawing;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
	public class LantariaComboBoxItem : NListBoxItem
	{
		/// <summary>
		/// A disabled item is drawn gray by LantariaComboBoxRenderer. Nothing in this class blocks
		/// selecting it.
		/// </summary>
		private bool m_enabled = true;

		public bool Enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; }
		}

		public LantariaComboBoxItem(string text, int imageIndex, bool isChecked, int preferredHeight, Size imageSize)
			: base(text, imageIndex, isChecked, preferredHeight, imageSize)
		{
		}

		public LantariaComboBoxItem()
		{
		}

		/// <summary>
		/// Color.Empty means the renderer falls back to its default color.
		/// </summary>
		public Color TextColor { get; set; }
	}
}
