// Stand-in for DevExpress XtraEditors: a track bar editor hosting a Windows Forms TrackBar, with its labels
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class TrackBarControl : BaseEdit
	{
		private readonly TrackBar m_trackBar;
		private bool m_syncing;

		public TrackBarControl()
		{
			m_trackBar = new TrackBar { Dock = DockStyle.Fill };
			m_trackBar.ValueChanged += OnTrackBarValueChanged;
			m_trackBar.MouseDown += delegate(object sender, MouseEventArgs e) { Properties.RaiseMouseDown(this, e); };
			m_trackBar.MouseUp += delegate(object sender, MouseEventArgs e) { Properties.RaiseMouseUp(this, e); };
			SetInnerControl(m_trackBar);
			Properties.PropertiesChanged += delegate { ApplyProperties(); };
			ApplyProperties();
		}

		public override string EditorTypeName => "TrackBarControl";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemTrackBar Properties => (RepositoryItemTrackBar)base.Properties;

		public int Value
		{
			get { return m_trackBar.Value; }
			set { EditValue = value; }
		}

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemTrackBar();
		}

		public void MoveBegin()
		{
			Value = Properties.Minimum;
		}

		public void MoveEnd()
		{
			Value = Properties.Maximum;
		}

		protected override void OnEditValueChanged()
		{
			int value = EditValue == null ? Properties.Minimum : Convert.ToInt32(EditValue);
			value = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value));
			if (m_trackBar.Value != value)
			{
				m_syncing = true;
				m_trackBar.Value = value;
				m_syncing = false;
				Properties.RaiseValueChanged(this);
			}
			base.OnEditValueChanged();
		}

		private void OnTrackBarValueChanged(object sender, EventArgs e)
		{
			if (m_syncing)
			{
				return;
			}
			Properties.RaiseValueChanged(this);
			EditValue = m_trackBar.Value;
		}

		private void ApplyProperties()
		{
			if (m_trackBar == null)
			{
				return;
			}
			m_trackBar.Minimum = Properties.Minimum;
			m_trackBar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
			m_trackBar.LargeChange = Properties.LargeChange;
			m_trackBar.SmallChange = Properties.SmallChange;
			m_trackBar.TickStyle = Properties.TickStyle;
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public class TrackBarLabel
	{
		public TrackBarLabel()
		{
		}

		public TrackBarLabel(string label, int value)
		{
			Label = label;
			Value = value;
		}

		public string Label { get; set; }

		public int Value { get; set; }

		public bool Visible { get; set; } = true;
	}

	public class TrackBarLabelCollection : List<TrackBarLabel>
	{
	}

	public partial class RepositoryItemTrackBar : RepositoryItem
	{
		private int m_minimum;
		private int m_maximum = 10;
		private int m_largeChange = 5;
		private int m_smallChange = 1;
		private TickStyle m_tickStyle = TickStyle.BottomRight;

		public event EventHandler ValueChanged;

		public event MouseEventHandler MouseDown;

		public event MouseEventHandler MouseUp;

		public override string EditorTypeName => "TrackBarControl";

		public int Minimum
		{
			get { return m_minimum; }
			set { m_minimum = value; OnPropertiesChanged(); }
		}

		public int Maximum
		{
			get { return m_maximum; }
			set { m_maximum = value; OnPropertiesChanged(); }
		}

		public int LargeChange
		{
			get { return m_largeChange; }
			set { m_largeChange = value; OnPropertiesChanged(); }
		}

		public int SmallChange
		{
			get { return m_smallChange; }
			set { m_smallChange = value; OnPropertiesChanged(); }
		}

		public TickStyle TickStyle
		{
			get { return m_tickStyle; }
			set { m_tickStyle = value; OnPropertiesChanged(); }
		}

		public bool ShowLabels { get; set; }

		public TrackBarLabelCollection Labels { get; } = new TrackBarLabelCollection();

		public AppearanceObject LabelAppearance { get; } = new AppearanceObject();

		public override BaseEdit CreateEditor()
		{
			return new TrackBarControl();
		}

		internal void RaiseValueChanged(object edit)
		{
			ValueChanged?.Invoke(edit, EventArgs.Empty);
		}

		internal void RaiseMouseDown(object edit, MouseEventArgs e)
		{
			MouseDown?.Invoke(edit, e);
		}

		internal void RaiseMouseUp(object edit, MouseEventArgs e)
		{
			MouseUp?.Invoke(edit, e);
		}
	}
}
