/*
 * String property editor: edit mode uses a Passbox for passwords, a 105px-high TextArea when the
 * model's RowCount is above 1, and an Input otherwise. Each gets the model's MaxLength and full
 * width. The placeholder is the model tool tip, which handlers of CustomizeLocalizedValue may
 * replace. View mode binds the label to a script that reads the property and passes it to
 * $global.replaceRn.
 */
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Model.Core;
using DevExpress.ExpressApp.Model;
using System;

namespace DevExpress.ExpressApp.Mobile.Editors
{
    public class MobileStringPropertyEditor : MobilePropertyEditor, ISupportLocalizationCustomization
    {
        public MobileStringPropertyEditor(Type objectType, IModelMemberViewItem model) :
            base(objectType, model) {
            }
        protected override Component CreateEditModeControlCore()
        {
            Input control;
            if (IsPassword)
            {
                control = new Passbox();
            }
            else if(((IModelCommonMemberViewItem)Model).RowCount > 1)
            {
                control = new TextArea();
                control.Style["height"] = "105px";
            }
            else
            {
                control = new Input();
            }
            control.MaxLength = Model.MaxLength;
            // Handlers may replace args.LocalizedValue before it becomes the placeholder.
            var args = new LocalizeModelValueEventArgs("ToolTip", ((IModelToolTip)Model).ToolTip, this.Model as ModelNode);
            OnCustomizeLocalizedValue(args);
            control.Placeholder = args.LocalizedValue;
            control.Style["width"] = "100%";
            return control;
        }
        /// <summary>
        /// The property is read inside try/catch, so an error while evaluating the binding leaves
        /// propertyVal undefined instead of breaking the label.
        /// </summary>
        protected override void ReadViewModeValueCore()
        {
            ((Label)Control).Text = string.Format(
                @"=(function() {{ 
                var propertyVal; 
                try {{
                  propertyVal = {0};
                }} 
                catch(err) {{ }} 
                return $global.replaceRn({{ value: propertyVal }}); }}) ()", BindToCurrentObjectProperty());
        }
        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
        /// <summary>
        /// Raised once, when the edit control is created; with no subscribers the model tool tip is
        /// used as is.
        /// </summary>
        protected virtual void OnCustomizeLocalizedValue(LocalizeValueEventArgs args)
        {
            if (this.CustomizeLocalizedValue != null)
            {
                this.CustomizeLocalizedValue(this, args);
            }
        }
    }
}
