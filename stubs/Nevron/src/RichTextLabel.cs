// Stand-in for Nevron's rich text label: a Label that shows its marked-up text without the markup, with its image item and fill, shadow and stroke settings kept as plain values
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Nevron.GraphicsCore;

namespace Nevron.UI.WinForm.Controls
{
	public enum ShadowStyle
	{
		BottomRight,
		Style3D
	}

	public class NShadowInfo
	{
		public bool Draw { get; set; } = true;

		public ShadowStyle Style { get; set; }
	}

	public class NStrokeInfo
	{
		public bool Draw { get; set; } = true;
	}

	public class NRichTextLabelItem
	{
		public Image Image { get; set; }

		public NSize ImageSize { get; set; }
	}

	public class NRichTextLabel : Label, ISupportInitialize
	{
		private string m_text = string.Empty;

		public NFillInfo FillInfo { get; } = new NFillInfo();

		public NShadowInfo ShadowInfo { get; } = new NShadowInfo();

		public NStrokeInfo StrokeInfo { get; } = new NStrokeInfo();

		public NRichTextLabelItem Item { get; } = new NRichTextLabelItem();

		public override string Text
		{
			get
			{
				return m_text;
			}
			set
			{
				m_text = value ?? string.Empty;
				base.Text = Regex.Replace(m_text, "<[^>]*>", string.Empty);
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
