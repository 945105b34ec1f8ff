using System;
using System.Collections;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox
{
  /// <summary>
  /// ComboBox whose items carry a value and show the text given for it
  /// </summary>
  public class LantariaComboBox : ComboBoxEdit, IBindingConsumer
  {
    private Func<object, string> m_getText = value => value?.ToString() ?? string.Empty;

    private readonly BindingBridge<object> m_bridge;

    public LantariaComboBox()
      : base()
    {
      this.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      this.m_bridge = new BindingBridge<object>();
      this.m_bridge.ValueChanged += this.OnBridgeValueChanged;
    }

    public string BindingPropertyName
    {
      get { return this.m_bridge.PropertyName; }
      set { this.m_bridge.PropertyName = value; }
    }

    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public IBindingSource BindingSource
    {
      get { return this.m_bridge.Source; }
      set { this.m_bridge.Source = value; }
    }

    protected override void OnSelectedIndexChanged()
    {
      base.OnSelectedIndexChanged();
      this.m_bridge.Value = this.SelectedValue;
    }

    private void OnBridgeValueChanged(BindingBridge<object> sender, EventArgs<object> args)
    {
      this.SelectedValue = args.Data;
    }

    public object SelectedValue
    {
      get
      {
        return (this.SelectedItem as ComboBoxItem)?.Value;
      }

      set
      {
        ComboBoxItem item = this.Properties.Items.OfType<ComboBoxItem>().FirstOrDefault(i => Equals(i.Value, value));
        this.SelectedIndex = item == null ? -1 : this.Properties.Items.IndexOf(item);
      }
    }

    public void Initialize<T>(Func<T, string> getText)
    {
      if (getText == null)
      {
        throw new ArgumentNullException("getText");
      }
      this.m_getText = value => getText(value is T typed ? typed : default(T));
    }

    public void SetItems(params object[] items)
    {
      this.SetItems((IEnumerable)items);
    }

    public void SetItems<T>(params T[] items)
    {
      this.SetItems((IEnumerable)items);
    }

    public void SetItems<T>(System.Collections.Generic.IEnumerable<T> items)
    {
      this.SetItems((IEnumerable)items);
    }

    public void SetItems(IEnumerable items)
    {
      foreach (object value in items)
      {
        this.Properties.Items.Add(new TextComboBoxItem(this, value));
      }
    }

    protected void RefreshTexts()
    {
      int selectedIndex = this.SelectedIndex;
      object[] values = this.Properties.Items.OfType<ComboBoxItem>().Select(i => i.Value).ToArray();
      this.Properties.Items.Clear();
      this.SetItems(values);
      this.SelectedIndex = selectedIndex;
    }

    private sealed class TextComboBoxItem : ComboBoxItem
    {
      private readonly LantariaComboBox m_owner;

      public TextComboBoxItem(LantariaComboBox owner, object value)
        : base(value)
      {
        this.m_owner = owner;
      }

      public override string ToString()
      {
        return this.m_owner.m_getText(this.Value);
      }
    }
  }
}
