// Stand-in for the Nevron colour picker and file lookup controls: a tab control whose first page is a grid of colours to
// pick from, and a text box with a browse button that opens a file dialog
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
	public enum CommandLayout
	{
		Default,
		Grid
	}

	public class NColorPane : Control
	{
		private const int COLUMNS = 8;

		private readonly Color[] m_colors = typeof(Color).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
			.Where(p => p.PropertyType == typeof(Color))
			.Select(p => (Color)p.GetValue(null, null))
			.Where(c => c.A == 255)
			.ToArray();

		private int m_selectedIndex = -1;

		public NColorPane()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
		}

		public event EventHandler SelectedIndexChanged;

		public BackgroundType BackgroundType { get; set; }

		public CommandLayout CommandLayout { get; set; }

		public bool Selectable { get; set; }

		public int SelectedIndex
		{
			get { return m_selectedIndex; }
			set
			{
				m_selectedIndex = value >= 0 && value < m_colors.Length ? value : -1;
				Invalidate();
				SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public Color SelectedColor => m_selectedIndex >= 0 ? m_colors[m_selectedIndex] : Color.Empty;

		public void SelectColor(Color color)
		{
			int index = Array.FindIndex(m_colors, c => c.ToArgb() == color.ToArgb());
			m_selectedIndex = index;
			Invalidate();
		}

		private Rectangle GetCell(int index)
		{
			int size = Math.Max(1, ClientSize.Width / COLUMNS);
			return new Rectangle(index % COLUMNS * size, index / COLUMNS * size, size, size);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (int i = 0; i < m_colors.Length; i++)
			{
				Rectangle cell = GetCell(i);
				cell.Inflate(-2, -2);
				using (var brush = new SolidBrush(m_colors[i]))
				{
					e.Graphics.FillRectangle(brush, cell);
				}
				e.Graphics.DrawRectangle(i == m_selectedIndex ? Pens.Black : Pens.Gray, cell);
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (!Selectable)
			{
				return;
			}
			for (int i = 0; i < m_colors.Length; i++)
			{
				if (GetCell(i).Contains(e.Location))
				{
					SelectedIndex = i;
					return;
				}
			}
		}
	}

	public class NColorPicker : UserControl
	{
		private readonly NTabControl m_tabControl = new NTabControl { Dock = DockStyle.Fill };

		private Color m_color;

		public NColorPicker()
		{
			ColorPane = new NColorPane();
			ColorPane.SelectedIndexChanged += (sender, args) =>
			{
				if (ColorPane.SelectedIndex >= 0)
				{
					m_color = ColorPane.SelectedColor;
				}
			};
			var palettePage = new NTabPage { Text = "Palette" };
			palettePage.Controls.Add(ColorPane);
			m_tabControl.TabPages.Add(palettePage);
			m_tabControl.TabPages.Add(new NTabPage { Text = "Custom" });
			m_tabControl.TabPages.Add(new NTabPage { Text = "Recent" });
			Controls.Add(m_tabControl);
		}

		public NColorPane ColorPane { get; }

		public bool CanEditAlpha { get; set; } = true;

		public Color Color
		{
			get { return m_color; }
			set
			{
				m_color = CanEditAlpha ? value : Color.FromArgb(255, value);
				ColorPane.SelectColor(m_color);
			}
		}
	}

	public class NFileLookup : UserControl
	{
		private readonly TextBox m_textBox = new TextBox { Dock = DockStyle.Fill };

		private readonly Button m_browseButton = new Button { Dock = DockStyle.Right, Text = "...", Width = 24 };

		public NFileLookup()
		{
			m_browseButton.Click += OnBrowseClick;
			Controls.Add(m_textBox);
			Controls.Add(m_browseButton);
		}

		public override string Text
		{
			get { return m_textBox.Text; }
			set { m_textBox.Text = value; }
		}

		private void OnBrowseClick(object sender, EventArgs e)
		{
			using (var dialog = new OpenFileDialog { FileName = m_textBox.Text })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					m_textBox.Text = dialog.FileName;
				}
			}
		}
	}
}
