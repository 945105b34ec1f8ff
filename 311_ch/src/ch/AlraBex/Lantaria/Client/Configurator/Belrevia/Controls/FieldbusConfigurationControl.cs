/*
 * Shows a bound text value in a read-only, line-numbered viewer that does not wrap lines, and
 * colours parts of that text each time the value arrives. A BindingBridge<string> connects the
 * control to an IBindingSource. Edits to Text go out through the bridge, and values coming in
 * through the bridge replace Text and are then highlighted. A SearchTextForm subclass, used as
 * this viewer's search dialog, only sets a title from resources.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Common;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Controls;

public class FieldbusConfigurationControl : RichEditControl, IBindingConsumer
{
	/// <summary>
	/// Created in the constructor after InitializeComponent; both binding properties pass straight
	/// through to it.
	/// </summary>
	private readonly BindingBridge<string> m_bridge;

	private System.ComponentModel.IContainer components;

	public string BindingPropertyName
	{
		get
		{
			return m_bridge.PropertyName;
		}
		set
		{
			m_bridge.PropertyName = value;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public IBindingSource BindingSource
	{
		get
		{
			return m_bridge.Source;
		}
		set
		{
			m_bridge.Source = value;
		}
	}

	public FieldbusConfigurationControl()
	{
		InitializeComponent();
		m_bridge = new BindingBridge<string>();
		m_bridge.ValueChanged += new EventHandler<BindingBridge<string>, EventArgs<string>>(OnValueChanged);
	}

	protected override void OnTextChanged(EventArgs e)
	{
		base.OnTextChanged(e);
		// Every text change, including one made by OnValueChanged, is pushed back into the bridge.
		m_bridge.Value = Text;
	}

	private void OnValueChanged(BindingBridge<string> sender, EventArgs<string> args)
	{
		// Text must be replaced first, because both searches below run over the new document
		// content.
		Text = args.Data;
		ISearchResult searchResult = base.Document.StartSearch(new Regex("(?<!(\\$|\\?){2})(?:\\/\\*).*?(?:\\*\\/)(?!(\\$|\\?){2})"));
		while (searchResult.FindNext())
		{
			CharacterProperties characterProperties = Document.BeginUpdateCharacters(searchResult.CurrentResult);
			characterProperties.ForeColor = Color.Gray;
			characterProperties.Bold = true;
            Document.EndUpdateCharacters(characterProperties);
		}
		// Makes markers such as "$$Line12$$" or "??Line3??" green; the two delimiter characters
		// may also be mixed, as in "$?Line7?$".
		searchResult = base.Document.StartSearch(new Regex("(\\$|\\?){2}Line(\\d)+(\\$|\\?){2}", RegexOptions.Multiline));
		while (searchResult.FindNext())
		{
			CharacterProperties characterProperties2 = Document.BeginUpdateCharacters(searchResult.CurrentResult);
			characterProperties2.ForeColor = Color.Green;
            Document.EndUpdateCharacters(characterProperties2);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		base.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
		base.Appearance.Text.Font = new Font("Lucida Console", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		base.Appearance.Text.Options.UseFont = true;
		base.Options.Behavior.ShowPopupMenu = DocumentCapability.Disabled;
		base.Options.Bookmarks.AllowNameResolution = false;
		base.Options.HorizontalScrollbar.Visibility = RichEditScrollbarVisibility.Visible;
		base.Options.VerticalScrollbar.Visibility = RichEditScrollbarVisibility.Visible;
		base.ReadOnly = true;
		base.Size = new Size(671, 492);
		base.Views.SimpleView.AllowDisplayLineNumbers = true;
		base.Views.SimpleView.WordWrap = false;
		ResumeLayout(false);
	}
}
/// <summary>
/// Provides the search dialog that FieldbusPane shows in place of the default one.
/// </summary>
public class FieldbusConfigurationControlCustomSearchFrom : SearchTextForm
{
	public sealed override string Text
	{
		get
		{
			return base.Text;
		}
		set
		{
			base.Text = value;
		}
	}

	public FieldbusConfigurationControlCustomSearchFrom(SearchFormControllerParameters controllerParameters)
		: base(controllerParameters)
	{
        // Set after the base constructor, so the resource title replaces any caption the base form
        // set.
        this.Text = Properties.Resources.FieldbusConfiguration_CustomSearchFrom_Title;
	}
}
