/*
 * Exposes the folder lookup's text as a bindable string, raising ValueChanged with the current
 * text after base handling of text changes and CausesValidation changes.
 */
using System;
using ch.AlraBex.Lantaria.Controls.Binding;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Controls;

/// <summary>
/// Represents a Lantaria 'folder' lookup.
/// </summary>
public class LantariaFolderLookup : NFolderLookup, IBindable
{
    #region IBindable Members

    /// <inheritdoc/>
    public event BindableValueChangedHandler ValueChanged;

    /// <inheritdoc/>
    public Object Value
    {
        get => this.Text;
        // Setting Value goes through Text, so it also raises ValueChanged via OnTextChanged; a
        // non-string value throws.
        set => this.Text = (String)value;
    }

    /// <inheritdoc/>
    public void NotifyType(Type type)
    {
        // String is sealed, so only String is accepted.
        if (!typeof(String).IsAssignableFrom(type))
            throw new NotSupportedException();
    }

    /// <inheritdoc/>
    public void OnUnbind()
    {
    }
    #endregion

    #region Handlers

    /// <inheritdoc/>
    protected override void OnCausesValidationChanged(EventArgs e)
    {
        // Reports the current text even though the text has not changed.
        base.OnCausesValidationChanged(e);

        if (null != ValueChanged)
            ValueChanged(this, new BindableValueChangedArgs(this.Text));
    }

    /// <inheritdoc/>
    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);

        if (null != ValueChanged)
            ValueChanged(this, new BindableValueChangedArgs(this.Text));
    }
    #endregion
}
