/*
 * Shows and edits one bool as a pair of radio buttons, bound through IBindable. Inversed swaps the
 * meaning of the buttons: with Inversed false, true checks the enabled button; with Inversed true,
 * true checks the disabled button. A value set from code redraws the buttons without raising
 * ValueChanged. A change of a button reads the value back from the buttons and raises it.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using Nevron.UI;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls.Binding;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls
{
	public partial class LantariaEnableStatusBox : UserControl, IBindable
	{
		private bool _value;

		public event BindableValueChangedHandler ValueChanged;

		public bool Value
		{
			get
			{
				return _value;
			}
			set
			{
				this._value = value;
				UpdateDisplay();
			}
		}

		public bool Inversed
		{
			get;
			set;
		}

		/// <summary>
		/// Accepts only a boxed bool; any other value, null included, throws NotSupportedException.
		/// </summary>
		object IBindable.Value
		{
			set
			{
				if (value is bool)
				{
					this._value = (bool)value;
					UpdateDisplay();
				}
				else
				{
					throw new System.NotSupportedException("This control only support bool values.");
				}
			}
		}

		public LantariaEnableStatusBox()
		{
			InitializeComponent();
		}

		public void NotifyType(Type type)
		{
			// Rejects any bound type other than bool.
			if (!type.Equals(typeof(bool)))
			{
				throw new System.NotSupportedException("This control only support bool values.");
			}
		}
		
		public void OnUnbind()
		{
		}
		
		private void UpdateDisplay()
		{
			// The handlers are detached while Checked is set, so updates made from code do not
			// come back as ValueChanged.
			m_rdoEnabled.CheckedChanged -= OnCheckedChanged;
			m_rdoDiabled.CheckedChanged -= OnCheckedChanged;
			if (Inversed)
			{
				this.m_rdoEnabled.Checked = !this._value;
				this.m_rdoDiabled.Checked = this._value;
			}
			else
			{
				this.m_rdoEnabled.Checked = this._value;
				this.m_rdoDiabled.Checked = !this._value;
			}
			m_rdoEnabled.CheckedChanged += OnCheckedChanged;
			m_rdoDiabled.CheckedChanged += OnCheckedChanged;
		}

		private void OnCheckedChanged(object sender, EventArgs e)
		{
			// The value is taken from whichever button stands for true under the current Inversed
			// setting.
			if (Inversed)
			{
				this._value = this.m_rdoDiabled.Checked;
			}
			else
			{
				this._value = this.m_rdoEnabled.Checked;
			}
			if (ValueChanged!=null)
			{
				ValueChanged(this, new BindableValueChangedArgs(_value));
			}
		}
	}
}
