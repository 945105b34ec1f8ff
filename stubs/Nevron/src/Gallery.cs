// Stand-in for Nevron UI gallery items: a gallery tile whose label element holds its image, text and tooltip
using System.ComponentModel;
using System.Drawing;
using Nevron.GraphicsCore;

namespace Nevron.UI.WinForm.Controls
{
	public class NLabelElement
	{
		private int m_suspendCount;

		private string m_text = string.Empty;

		internal NGalleryItem Owner { get; set; }

		public string Text
		{
			get
			{
				return m_text;
			}
			set
			{
				m_text = value ?? string.Empty;
				Update();
			}
		}

		public string TooltipText { get; set; }

		public Image Image { get; set; }

		public NSize ImageSize { get; set; }

		public ContentAlignment ContentAlign { get; set; }

		public ContentAlignment ImageAlign { get; set; }

		public ContentAlignment TextAlign { get; set; }

		public bool TreatAsOneEntity { get; set; } = true;

		public void Suspend()
		{
			m_suspendCount++;
		}

		public void Resume(bool update)
		{
			if (m_suspendCount > 0)
			{
				m_suspendCount--;
			}
			if (update)
			{
				Update();
			}
		}

		private void Update()
		{
			if (m_suspendCount == 0)
			{
				Owner?.Invalidate();
			}
		}
	}

	public class NGalleryItem : Component
	{
		public NGalleryItem()
		{
			Label = new NLabelElement
			{
				Owner = this
			};
		}

		public NLabelElement Label { get; }

		public object Tag { get; set; }

		public event System.EventHandler Invalidated;

		public void Invalidate()
		{
			Invalidated?.Invoke(this, System.EventArgs.Empty);
		}
	}
}
