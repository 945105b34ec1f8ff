using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Controls
{
	/// <summary>
	/// TimeSpanBox control provides a way for the user to choose a time span
	/// </summary>
	public class LantariaTimeSpanBox : UserControl, IBindable
	{
		#region Enums

		/// <summary>
		/// Values start at 1 and rise with the size of the unit; ParseValue and SetUsage sort and
		/// compare units by this numeric order.
		/// </summary>
		public enum Unit
		{
			Milliseconds = 1,
			Seconds,
			Minutes,
			Hours,
			Days,
			Weeks,
			Months,
			Years
		}

		#endregion

		#region Contants

		/// <summary>
		/// Fixed approximations, not calendar lengths: 1 Months is always 30 days and 1 Years 365
		/// days.
		/// </summary>
		private const int DAYS_IN_WEEK = 7;
		private const int DAYS_IN_MONTH = 30;
		private const int DAYS_IN_YEAR = 365;

		#endregion

		#region Static members

		/// <summary>
		/// Weeks, months and years are left out, matching DefaultValue(false) on their Use
		/// properties.
		/// </summary>
		private static readonly Unit[] m_defaultUnits =
		{
			Unit.Milliseconds,
			Unit.Seconds,
			Unit.Minutes,
			Unit.Hours,
			Unit.Days
		};

		private static readonly ResourceManager m_resourceManager = new ResourceManager(
			typeof(ch.AlraBex.Lantaria.Controls.Properties.Resources));

		#endregion

		#region Members

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.SplitContainer m_splitContainer;
		private Nevron.UI.WinForm.Controls.NComboBox m_cmbUnit;
		private LantariaNumericTextBox m_txtValue;

		#endregion

		#region Events

		public event BindableValueChangedHandler ValueChanged;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the value
		/// </summary>
		[Category("Data")]
		[Description("Gets or sets the value")]
		public TimeSpan Value
		{
			get
			{
				return ComputeValue();
			}
			set
			{
				// Special case for binding (first selected index is undefined) in which we need display the value anyway
				if (m_cmbUnit.SelectedItem == null || !value.Equals(ComputeValue()))
				{
					DisplayValue(value);
				}
			}
		}

		#region Usages

		/// <summary>
		/// Gets or sets whether the user can select milliseconds
		/// </summary>
		[Browsable(true), DefaultValue(true)]
		public bool UseMilliseconds
		{
			get
			{
				return GetUsage(Unit.Milliseconds);
			}
			set
			{
				SetUsage(Unit.Milliseconds, value);
			}
		}

		/// <summary>
		/// Gets or sets whether the user can select seconds
		/// </summary>
		[Browsable(true), DefaultValue(true)]
		public bool UseSeconds
		{
			get
			{
				return GetUsage(Unit.Seconds);
			}
			set
			{
				SetUsage(Unit.Seconds, value);
			}
		}

		/// <summary>
		/// Gets or sets whether the user can select minutes
		/// </summary>
		[Browsable(true), DefaultValue(true)]
		public bool UseMinutes
		{
			get
			{
				return GetUsage(Unit.Minutes);
			}
			set
			{
				SetUsage(Unit.Minutes, value);
			}
		}

		/// <summary>
		/// Gets or sets whether the user can select hours
		/// </summary>
		[Browsable(true), DefaultValue(true)]
		public bool UseHours
		{
			get
			{
				return GetUsage(Unit.Hours);
			}
			set
			{
				SetUsage(Unit.Hours, value);
			}
		}

		/// <summary>
		/// Gets or sets whether the user can select days
		/// </summary>
		[Browsable(true), DefaultValue(true)]
		public bool UseDays
		{
			get
			{
				return GetUsage(Unit.Days);
			}
			set
			{
				SetUsage(Unit.Days, value);
			}
		}

		/// <summary>
		/// Gets or sets whether the user can select weeks
		/// </summary>
		[Browsable(true), DefaultValue(false)]
		public bool UseWeeks
		{
			get
			{
				return GetUsage(Unit.Weeks);
			}
			set
			{
				SetUsage(Unit.Weeks, value);
			}
		}

		/// <summary>
		/// Gets or sets whether the user can select months
		/// </summary>
		[Browsable(true), DefaultValue(false)]
		public bool UseMonths
		{
			get
			{
				return GetUsage(Unit.Months);
			}
			set
			{
				SetUsage(Unit.Months, value);
			}
		}

		/// <summary>
		/// Gets or sets whether the user can select years
		/// </summary>
		[Browsable(true), DefaultValue(false)]
		public bool UseYears
		{
			get
			{
				return GetUsage(Unit.Years);
			}
			set
			{
				SetUsage(Unit.Years, value);
			}
		}

		#endregion

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="LantariaTimeSpanBox"/> class.
		/// </summary>
		public LantariaTimeSpanBox()
		{
			InitializeComponent();

			PopulateUnits();

			// Runs after PopulateUnits, so the combo has units to choose from; no unit is selected
			// yet, so the display is always written.
			Value = TimeSpan.Zero;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Parses the specified <see cref="TimeSpan"/> value to numeric value and it's closest unit
		/// </summary>
		/// <param name="value">The value to parse</param>
		/// <param name="numeric">The parsed numeric value</param>
		/// <param name="unit">The parsed <see cref="Unit"/></param>
		public static void ParseValue(TimeSpan value, out float numeric, out Unit unit)
		{
			ParseValue(value, out numeric, out unit, m_defaultUnits);
		}

		/// <summary>
		/// Parses the specified <see cref="TimeSpan"/> value to numeric value and it's closest unit according to given used units
		/// </summary>
		/// <param name="value">The value to parse</param>
		/// <param name="numeric">The parsed numeric value</param>
		/// <param name="unit">The parsed <see cref="Unit"/></param>
		/// <param name="usedUnits">The used units</param>
		public static void ParseValue(TimeSpan value, out float numeric, out Unit unit, params Unit[] usedUnits)
		{
			// An empty unit set throws, because index 0 of the sorted units is the fallback below.
			if (usedUnits.Length == 0)
			{
				throw new ArgumentException("At least one unit must be provided!");
			}

			// Sorting makes the smallest unit the fallback, whatever order the caller passes.
			var sortedUnits = usedUnits.OrderBy(u => (int)u).ToArray();

			// Zero prefers Seconds when it is offered, otherwise the smallest unit, e.g. "0
			// Seconds".
			if (value.Equals(TimeSpan.Zero))
			{
				numeric = 0;
				unit = usedUnits.Contains(Unit.Seconds) ? Unit.Seconds : sortedUnits[0];
				return;
			}

			//2 Seconds -> 2 Seconds should be displayed, not 2000 Milliseconds
			int result = 0;
			// Index 0 is the fallback; the loop stops at the first unit larger than the value and
			// keeps the largest unit whose numeric has no decimals. With Seconds and Minutes, 90 s
			// gives 90 Seconds because 1.5 Minutes has decimals.
			for (int i = 1; i < sortedUnits.Length && value >= ComputeValue(1, sortedUnits[i]); i++)
			{
				if (!(GetNumeric(value, sortedUnits[i])).HasDecimals())
				{
					result = i;
				}
			}

			unit = sortedUnits[result];
			numeric = GetNumeric(value, unit);
		}

		/// <summary>
		/// Tries to parse the specified string to <see cref="TimeSpan"/> value according to current settings
		/// </summary>
		/// <param name="value">The value to parse</param>
		/// <param name="result">The result value</param>
		/// <returns>Whether the parsing was successful or not</returns>
		public static bool TryParse(string value, out TimeSpan result)
		{
			result = new TimeSpan();

			if (string.IsNullOrEmpty(value))
			{
				return false;
			}

			// Exactly one space must separate the number and the unit, e.g. "2 Seconds"; "2
			// Seconds" splits into three parts and fails.
			var subParts = value.Split(' ');

			if (subParts.Length != 2)
			{
				return false;
			}

			float numeric;
			// The number uses the current culture, like GetString(TimeSpan), so its output parses
			// back while the unit text holds no space.
			if (!float.TryParse(subParts[0], out numeric))
			{
				return false;
			}

			// All units are accepted here, not only the ones enabled in a box. Matching ignores
			// case and surrounding spaces, and the placeholder text for a missing resource matches
			// too.
			var validUnits = Enum.GetValues(typeof(Unit))
				.Cast<Unit>()
				.Select(u => new { Value = u, Text = GetString(u) })
				.Where(u => u.Text.ToLower().Trim() == subParts[1].ToLower().Trim())
				.Select(u => u.Value);

			if (!validUnits.Any())
			{
				return false;
			}

			// Enum.GetValues returns the smallest value first, so a unit text shared by two units
			// resolves to the smaller unit.
			var finalUnit = validUnits.First();

			// A number outside the TimeSpan range throws OverflowException here rather than
			// returning false.
			result = ComputeValue(numeric, finalUnit);
			return true;
		}

		/// <summary>
		/// Gets the localized string of unit
		/// </summary>
		/// <param name="unit">The <see cref="Unit"/></param>
		/// <returns>The localized string like "<unit> [e.g. Months]"</returns>
		public static string GetString(Unit unit)
		{
			try
			{
				// Resource key is "TimeSpanBox_" plus the enum name; a missing entry yields the
				// key in guillemets, so the result is never null.
				return m_resourceManager.GetString($"TimeSpanBox_{unit}") ?? $"«TimeSpanBox_{unit}»";
			}
			catch
			{
				// Any failure of the resource lookup falls back to the same placeholder text.
				return $"«TimeSpanBox_{unit}»";
			}
		}

		/// <summary>
		/// Gets the representing localized string of the given <see cref="TimeSpan"/> value according to its closest unit
		/// e.g. "256 Years"
		/// </summary>
		/// <param name="value">The value to translate</param>
		/// <returns>The localized string like "<value> <unit> [e.g. 256 Months]"</returns>
		public static string GetString(TimeSpan value)
		{
			float numeric;
			Unit unit;
			// Only the default units apply, so 14 days reads "14 Days", never weeks.
			ParseValue(value, out numeric, out unit);
			return $"{numeric} {GetString(unit)}";
		}

		/// <summary>
		/// Gets the representing localized string of the given <see cref="TimeSpan"/> value according to its closest unit and given valid units
		/// </summary>
		/// <param name="value">The value to translate</param>
		/// <param name="usedUnits">The found valid units</param>
		/// <returns>The localized string like "<value> <unit> [e.g. 1 Hour]"</returns>
		public static string GetString(TimeSpan value, params Unit[] usedUnits)
		{
			float numeric;
			Unit unit;
			ParseValue(value, out numeric, out unit, usedUnits);
			return $"{numeric} {GetString(unit)}";
		}

		void IBindable.NotifyType(Type type)
		{
			// Binding is limited to TimeSpan members; any other type fails at bind time.
			if (type != typeof(TimeSpan))
			{
				throw new InvalidOperationException();
			}
		}

		void IBindable.OnUnbind()
		{
			// Once unbound, the box shows zero rather than the last bound value.
			Value = TimeSpan.Zero;
		}

		object IBindable.Value
		{
			set
			{
				if (value is TimeSpan)
				{
					Value = (TimeSpan)value;
					return;
				}
				throw new InvalidOperationException();
			}
		}

		private TimeSpan ComputeValue()
		{
			float numeric;
			return float.TryParse(m_txtValue.Text, out numeric) ? ComputeValue(numeric, (Unit)((Nevron.UI.WinForm.Controls.NListBoxItem)m_cmbUnit.SelectedItem).Tag) : TimeSpan.Zero;
		}

		private static TimeSpan ComputeValue(float numeric, Unit unit)
		{
			switch (unit)
			{
				case Unit.Milliseconds:
					return TimeSpan.FromMilliseconds(numeric);
				case Unit.Seconds:
					return TimeSpan.FromSeconds(numeric);
				case Unit.Minutes:
					return TimeSpan.FromMinutes(numeric);
				case Unit.Hours:
					return TimeSpan.FromHours(numeric);
				case Unit.Days:
					return TimeSpan.FromDays(numeric);
				case Unit.Weeks:
					return TimeSpan.FromDays(numeric * DAYS_IN_WEEK);
				case Unit.Months:
					return TimeSpan.FromDays(numeric * DAYS_IN_MONTH);
				case Unit.Years:
					return TimeSpan.FromDays(numeric * DAYS_IN_YEAR);
				default:
					throw new NotSupportedException("Unit is not supported");
			}
		}

		private static float GetNumeric(TimeSpan value, Unit unit)
		{
			double result;
			switch (unit)
			{
				case Unit.Milliseconds:
					result = value.TotalMilliseconds;
					break;
				case Unit.Seconds:
					result = value.TotalSeconds;
					break;
				case Unit.Minutes:
					result = value.TotalMinutes;
					break;
				case Unit.Hours:
					result = value.TotalHours;
					break;
				case Unit.Days:
					result = value.TotalDays;
					break;
				case Unit.Weeks:
					result = value.TotalDays / DAYS_IN_WEEK;
					break;
				case Unit.Months:
					result = value.TotalDays / DAYS_IN_MONTH;
					break;
				case Unit.Years:
					result = value.TotalDays / DAYS_IN_YEAR;
					break;
				default:
					throw new NotSupportedException("Unit is not supported");
			}
			// The float keeps about 7 significant digits, so large totals in small units are
			// rounded.
			return (float)result;
		}

		private void DisplayValue(TimeSpan value)
		{
			// Handlers are detached so a programmatic display raises no ValueChanged; they are
			// reattached at the end.
			m_txtValue.ValueChanged -= OnTextValueChanged;
			m_cmbUnit.SelectedIndexChanged -= OnSelectedUnitChanged;

			float numeric;
			Unit unit;
			// Only units currently in the combo are candidates for the displayed unit.
			ParseValue(value, out numeric, out unit, GetUsedUnits());
			((IBindable)m_txtValue).Value = numeric;
			m_cmbUnit.SelectedItem = m_cmbUnit.Items.Cast<Nevron.UI.WinForm.Controls.NListBoxItem>().FirstOrDefault(i => i.Tag is Unit && (Unit)i.Tag == unit);

			m_txtValue.ValueChanged += OnTextValueChanged;
			m_cmbUnit.SelectedIndexChanged += OnSelectedUnitChanged;
		}

		private void NotifyValueChanged()
		{
			// Nothing is raised while no unit is selected, e.g. while SetUsage removes the
			// selected unit.
			if (ValueChanged != null && m_cmbUnit.SelectedItem != null)
			{
				ValueChanged(this, new BindableValueChangedArgs(Value));
			}
		}

		private void PopulateUnits()
		{
			// Only the default units are listed; weeks, months and years come only through their
			// Use setters.
			foreach (Unit unit in m_defaultUnits.OrderBy(u => u))
			{
				Nevron.UI.WinForm.Controls.NListBoxItem item = new Nevron.UI.WinForm.Controls.NListBoxItem
				{
					Text = GetString(unit),
					Tag = unit
				};
				m_cmbUnit.Items.Add(item);
			}
		}

		private Unit[] GetUsedUnits()
		{
			return (from Nevron.UI.WinForm.Controls.NListBoxItem i in m_cmbUnit.Items select i.Tag).OfType<Unit>().ToArray();
		}

		private bool GetUsage(Unit unit)
		{
			return (from Nevron.UI.WinForm.Controls.NListBoxItem i in m_cmbUnit.Items select i.Tag).OfType<Unit>().Contains(unit);
		}

		private void SetUsage(Unit unit, bool used)
		{
			// Returning early keeps a unit from being listed twice.
			if (GetUsage(unit) == used)
			{
				return;
			}
			if (used)
			{
				//Add
				for (int i = 0; i < m_cmbUnit.Items.Count; i++)
				{
					// Inserting before the first larger unit, or appending after the last, keeps
					// the list ascending; an empty list adds nothing.
					if ((Unit)m_cmbUnit.Items[i].Tag > unit)
					{
						Nevron.UI.WinForm.Controls.NListBoxItem toInsert = new Nevron.UI.WinForm.Controls.NListBoxItem
						{
							Text = GetString(unit),
							Tag = unit
						};
						m_cmbUnit.Items.Insert(i, toInsert);
						return;
					}

					if (i == m_cmbUnit.Items.Count - 1)
					{
						Nevron.UI.WinForm.Controls.NListBoxItem toAdd = new Nevron.UI.WinForm.Controls.NListBoxItem
						{
							Text = GetString(unit),
							Tag = unit
						};
						m_cmbUnit.Items.Add(toAdd);
						return;
					}
				}
			}
			else
			{
				//Remove
				var item = m_cmbUnit.Items.Cast<Nevron.UI.WinForm.Controls.NListBoxItem>().FirstOrDefault(i => i.Tag is Unit && (Unit)i.Tag == unit);
				if (item != null)
				{
					// The value is computed while the old unit is still selected, the selection is
					// cleared to suppress notification, and the value is then shown in the
					// remaining units, e.g. 2 Hours becomes 120 Minutes.
					if (m_cmbUnit.SelectedIndex == item.Index)
					{
						//Edge case: unit that shall get removed is selected unit -> recalculate
						TimeSpan value = ComputeValue();

						m_cmbUnit.SelectedIndex = -1;
						m_cmbUnit.Items.Remove(item);

						DisplayValue(value);
						return;
					}

					m_cmbUnit.Items.Remove(item);
				}
			}
		}

		#endregion

		#region Event handling

		private void OnLoad(object sender, EventArgs e)
		{
		}

		private void OnSelectedUnitChanged(object sender, EventArgs e)
		{
			NotifyValueChanged();
		}

		private void OnTextValueChanged(object sender, EventArgs e)
		{
			NotifyValueChanged();
		}

		#endregion

		#region Designer

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(LantariaTimeSpanBox));
			this.m_splitContainer = new System.Windows.Forms.SplitContainer();
			this.m_txtValue = new LantariaNumericTextBox();
			this.m_cmbUnit = new Nevron.UI.WinForm.Controls.NComboBox();
			((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).BeginInit();
			this.m_splitContainer.Panel1.SuspendLayout();
			this.m_splitContainer.Panel2.SuspendLayout();
			this.m_splitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_splitContainer
			// 
			resources.ApplyResources(this.m_splitContainer, "m_splitContainer");
			this.m_splitContainer.Name = "m_splitContainer";
			// 
			// m_splitContainer.Panel1
			// 
			this.m_splitContainer.Panel1.Controls.Add(this.m_txtValue);
			// 
			// m_splitContainer.Panel2
			// 
			this.m_splitContainer.Panel2.Controls.Add(this.m_cmbUnit);
			// 
			// m_txtValue
			// 
			this.m_txtValue.AllowScientificNotationDisplay = Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
			resources.ApplyResources(this.m_txtValue, "m_txtValue");
			this.m_txtValue.FieldReadOnly = false;
			this.m_txtValue.InformationMessage = "";
			this.m_txtValue.IsForwardNavigation = false;
			this.m_txtValue.Max = 2.147483647E+09D;
			this.m_txtValue.Min = 0D;
			this.m_txtValue.Name = "m_txtValue";
			this.m_txtValue.NavigationName = null;
			this.m_txtValue.NumericType = NumericType.Single;
			this.m_txtValue.ReadOnly = false;
			this.m_txtValue.ShowNavigation = false;
			this.m_txtValue.UseDefaultLookAndFeel = false;
			this.m_txtValue.UseSystemPasswordChar = false;
			// 
			// m_cmbUnit
			// 
			resources.ApplyResources(this.m_cmbUnit, "m_cmbUnit");
			this.m_cmbUnit.ListProperties.CheckBoxDataMember = "";
			this.m_cmbUnit.ListProperties.DataSource = null;
			this.m_cmbUnit.ListProperties.DisplayMember = "";
			this.m_cmbUnit.Name = "m_cmbUnit";
			this.m_cmbUnit.SelectedIndexChanged += new System.EventHandler(this.OnSelectedUnitChanged);
			// 
			// LantariaTimeSpanBox
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_splitContainer);
			this.Name = "LantariaTimeSpanBox";
			this.Load += new System.EventHandler(this.OnLoad);
			this.m_splitContainer.Panel1.ResumeLayout(false);
			this.m_splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).EndInit();
			this.m_splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
