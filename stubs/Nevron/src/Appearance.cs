// Stand-in for Nevron UI appearance: palettes, frames and skins kept as plain values
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Nevron.UI.WinForm.Controls
{
	public enum ColorScheme
	{
		Default,
		WindowsDefault,
		Blue,
		Olive,
		Silver,
		Black,
		Custom,
		Windows7,
		Cherry,
		Office,
		Office12
	}

	public enum PredefinedFrame
	{
		Classic,
		Office2003,
		Office2007,
		Custom
	}

	public partial class NPalette
	{
		public ColorScheme Scheme { get; set; }

		public Color CheckedDark { get; set; }

		public Color CheckedLight { get; set; }

		public Color ControlBorder { get; set; }

		public Color ControlDark { get; set; }

		public Color ControlLight { get; set; }

		public Color Control { get; set; }

		public Color ControlText { get; set; }

		public Color Highlight { get; set; }

		public Color HighlightDark { get; set; }

		public Color HighlightLight { get; set; }

		public Color HighlightText { get; set; }

		public Color Menu { get; set; }

		public Color PressedLight { get; set; }

		public Color PressedDark { get; set; }

		public Color SecondaryBorder { get; set; }

		public Color SelectedBorder { get; set; }

		public Color Window { get; set; }

		public Color WindowText { get; set; }

		public void Copy(NPalette palette)
		{
			if (palette == null)
			{
				return;
			}
			Scheme = palette.Scheme;
			CheckedDark = palette.CheckedDark;
			CheckedLight = palette.CheckedLight;
			ControlBorder = palette.ControlBorder;
			ControlDark = palette.ControlDark;
			ControlLight = palette.ControlLight;
			Control = palette.Control;
			ControlText = palette.ControlText;
			Highlight = palette.Highlight;
			HighlightDark = palette.HighlightDark;
			HighlightLight = palette.HighlightLight;
			HighlightText = palette.HighlightText;
			Menu = palette.Menu;
			PressedLight = palette.PressedLight;
			PressedDark = palette.PressedDark;
			SecondaryBorder = palette.SecondaryBorder;
			SelectedBorder = palette.SelectedBorder;
			Window = palette.Window;
			WindowText = palette.WindowText;
		}
	}

	public class NFrameAppearance
	{
		public NFrameAppearance(PredefinedFrame frame)
		{
			Frame = frame;
		}

		public PredefinedFrame Frame { get; }
	}

	public static class NUIManager
	{
		private static readonly NPalette s_palette = new NPalette();

		public static NPalette Palette => s_palette;

		public static NFrameAppearance FrameAppearance { get; set; } = new NFrameAppearance(PredefinedFrame.Classic);

		public static event EventHandler GlobalPaletteChange;

		public static NFrameAppearance GetPredefinedFrame(PredefinedFrame frame)
		{
			return new NFrameAppearance(frame);
		}

		public static void ApplyPalette()
		{
			GlobalPaletteChange?.Invoke(null, EventArgs.Empty);
		}
	}

	public partial class NSkin : IComparable
	{
		public NSkin(string name)
		{
			Name = name;
		}

		public string Name { get; set; }

		public int CompareTo(object obj)
		{
			return string.Compare(Name, (obj as NSkin)?.Name, StringComparison.CurrentCulture);
		}

		public override string ToString()
		{
			return Name;
		}
	}

	public partial class NSkinPainter
	{
		public void PaintCheckControl(NCheckBox checkBox, NButtonProperties properties, Graphics g, NSkin skin)
		{
			System.Windows.Forms.CheckBoxRenderer.DrawCheckBox(g, new Point(properties.BorderOffset, properties.BorderOffset), checkBox.Checked ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
		}
	}

	public class NSkinManager
	{
		private static readonly NSkinManager s_instance = new NSkinManager();

		public static NSkinManager Instance => s_instance;

		public bool Enabled { get; set; }

		public bool IsEnabled => Enabled && Skin != null;

		public NSkinPainter Painter { get; } = new NSkinPainter();

		public NSkin Skin { get; set; }

		public NSkin[] LoadResourceSkins(Assembly assembly)
		{
			List<NSkin> list = new List<NSkin>();
			foreach (string name in assembly.GetManifestResourceNames())
			{
				if (name.EndsWith(".nsk", StringComparison.OrdinalIgnoreCase))
				{
					string text = Path.GetFileNameWithoutExtension(name);
					int num = text.LastIndexOf('.');
					list.Add(new NSkin(num >= 0 ? text.Substring(num + 1) : text));
				}
			}
			return list.ToArray();
		}
	}
}

namespace Nevron.UI.WinForm
{
	public static class NSystemImages
	{
		public static Image Error => SystemIcons.Error.ToBitmap();

		public static Image Warning => SystemIcons.Warning.ToBitmap();

		public static Image Information => SystemIcons.Information.ToBitmap();

		public static Image Question => SystemIcons.Question.ToBitmap();

		public static Image Application => SystemIcons.Application.ToBitmap();
	}
}
