/*
 * Date and time property editor: edit mode shows a full-width DateBox, and view mode shows a
 * label, a clock image, or both, depending on the model's "VariantShowItem" value. For view mode,
 * ReadViewModeValueCore registers a client view-model property whose getter formats the bound
 * value with DevExpress.localization.date.format and DisplayFormatMobile, then binds the label
 * text to it. Edit mode uses EditMaskMobile both as the DateBox display format and, through
 * GetDateFormattingType, to choose its time, date or datetime kind. UpdateFormatting copies both
 * formats from the mobile model into fields that are still null. GetControlValueCore hands back
 * the existing property value when the client value differs from it only in milliseconds.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.SystemModule;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Editors;
using DevExpress.Persistent.Base;
namespace DevExpress.ExpressApp.Mobile.Editors
{
    public class MobileDateTimePropertyEditor : MobilePropertyEditor
    {
        /// <summary>
        /// Null until UpdateFormatting or the DisplayFormatMobile setter fills it; UpdateFormatting
        /// leaves a non-null value untouched.
        /// </summary>
        private string displayFormatMobile;
        private string editMaskMobile;
        public MobileDateTimePropertyEditor(Type objectType, IModelMemberViewItem model) :
            base(objectType, model)
        {
        }
        public override bool CanFormatPropertyValue
        {
            get { return true; }
        }
        protected override Component CreateEditModeControlCore()
        {
            return new DateBox
            {
                DisplayFormat = EditMaskMobile,
                Format = GetDateFormattingType(EditMaskMobile),
                Style = new Dictionary<string, string>() { { "width", "100%" } }
            };
        }
        /// <summary>
        /// The lowercased mask selects the DateBox kind: "ShortTime" gives "time", "MonthAndYear"
        /// gives "date", and any mask not listed falls to "datetime".
        /// </summary>
        private string GetDateFormattingType(string mask)
        {
            switch (mask.ToLowerInvariant())
            {
                case "shorttime":
                case "longtime":
                    return "time";
                case "shortdate":
                case "longdate":
                case "monthandday":
                case "monthandyear":
                    return "date";
                case "longdatelongtime":
                case "shortDateShortTime":
                case "datetime-local":
                default:
                    return "datetime";
            }
        }
        /// <summary>
        /// With two-way binding and a view-model manager, the binding path is
        /// "CurrentObject.&lt;propertyName&gt;" in the view model; otherwise the window manager
        /// binds straight to the data property.
        /// </summary>
        protected internal override string BindToCurrentObjectProperty(string propertyName, object propertyValue)
        {
            if (BindingMode == MobileStringBindingMode.TwoWay && viewModelManager != null)
            {
                return viewModelManager.BindToModel("CurrentObject." + propertyName, propertyValue);
            }
            else
            {
                return WindowManager.BindToDataProperty(propertyName);
            }
        }
        protected override void ReadViewModeValueCore()
        {
            // The name is "format" plus the property's client identifier, so each date property
            // gets its own formatted-text property.
            var propertyValueToStringProperty = RegisterProperty("format" + PropertyName.ToClientIdentifier());
            // Single quotes in the display format are escaped so it fits inside the single-quoted
            // script literal, and "||null" turns an empty formatter result into null.
            propertyValueToStringProperty.Getter = "return DevExpress.localization.date.format(" +
                BindToCurrentObjectPropertyCheckForNull() + ",'" + DisplayFormatMobile.Replace("'", "\\'") + "')||null";

            // This switch has to match the one in CreateViewModeControlCore, because the cast of
            // Control below depends on which control was built there.
            var itemViewModel = Model.GetValue<ActionItemPaintStyle>("VariantShowItem");
            switch (itemViewModel)
            {
                case ActionItemPaintStyle.CaptionAndImage:
                    // In the caption-and-image layout, Components[1] is the Label and
                    // Components[0] is the Image.
                    var sp = ((StackPanel)Control);
                    ((Label)sp.Components[1]).Text = BindToProperty(propertyValueToStringProperty.Name);
                    break;
                // An image-only layout has no text, so nothing is bound.
                case ActionItemPaintStyle.Image:
                    break;
                default:
                    ((Label)Control).Text = BindToProperty(propertyValueToStringProperty.Name);
                    break;
            }
        }

        protected override object CreateViewModeControlCore()
        {
            var itemViewModel = Model.GetValue<ActionItemPaintStyle>("VariantShowItem");
            switch (itemViewModel)
            {
                case ActionItemPaintStyle.Image:
                    var imageViewControl = new Image();
                    imageViewControl.Style["margin"] = "0px";
                    imageViewControl.Style["width"] = "auto";
                    imageViewControl.Style["height"] = "auto";
                    imageViewControl.Src = ImageHelper.GetImageBase64("Clock_Image");
                    return imageViewControl;
                case ActionItemPaintStyle.CaptionAndImage:
                    var labelStyle = new Dictionary<string, string>()
                    {
                        { "fontWeight", "inherit" },
                        { "color", "inherit" },
                        { "fontSize", "inherit" }
                    };
                    // Copy constructors give the label and the image their own dictionaries, so
                    // the extra entries added to each leave labelStyle and the other style
                    // unchanged.
                    var label2Style = new Dictionary<string, string>(labelStyle);
                    label2Style["marginLeft"] = "3px";
                    label2Style["padding"] = "0px";
                    label2Style["width"] = "auto";
                    var imageStyle = new Dictionary<string, string>(labelStyle);
                    imageStyle["margin"] = "0px 3px 0px 0px";
                    imageStyle["width"] = "auto";
                    imageStyle["height"] = "auto";
                    var sp = new StackPanel()
                    {
                        Orientation = "horizontal",
                        Components = new List<Component>()
                        {
                             new Image() { Style = imageStyle, Src = ImageHelper.GetImageBase64("Clock_Image")},
                             new Label() { Style = label2Style}
                        }
                    };
                    return sp;
                default:
                    var viewControl = new Label();  
                    viewControl.Style["padding"] = "0px";
                    return viewControl;
            }
        }
        /// <summary>
        /// Subtracts the millisecond part and converts to UTC, so 10:15:30.250 and 10:15:30.000
        /// both come out as 10:15:30.000 and compare equal.
        /// </summary>
        private static DateTime RemoveMilliseconds(object controlValue)
        {
            var v = (DateTime)controlValue;
            var v1 = (DateTime)controlValue;
            return v.AddMilliseconds(-v1.Millisecond).ToUniversalTime();
        }
        protected override object GetControlValueCore()
        {
            // When the client value matches PropertyValue to the second, the original object is
            // returned, so the editor does not report a value that differs only by lost
            // milliseconds.
            var controlValue = base.GetControlValueCore();
            if (controlValue != null && PropertyValue != null)
                if (RemoveMilliseconds(controlValue) == RemoveMilliseconds(PropertyValue))
                    controlValue = PropertyValue;
            return controlValue;
        }
        protected override void UpdateFormatting()
        {
            base.UpdateFormatting();
            if(CanFormatPropertyValue)
            {             
                // The model is read only while a field is null, so a format assigned earlier
                // through the public property stays in effect.
                if (displayFormatMobile == null)
                {
                    displayFormatMobile = ((IModelCommonMemberViewItemMobile)Model).DisplayFormatMobile;
                }
                if (editMaskMobile == null)
                {
                    editMaskMobile = ((IModelCommonMemberViewItemMobile)Model).EditMaskMobile;
                }
            }  
        }
        /// <summary>
        /// Used as the client format string in ReadViewModeValueCore; assigning it before
        /// UpdateFormatting runs keeps the model value from replacing it.
        /// </summary>
        public string DisplayFormatMobile
        {
            get { return displayFormatMobile; }
            set { displayFormatMobile = value; }
        }
        /// <summary>
        /// Feeds both DisplayFormat and Format of the DateBox when the edit control is created.
        /// </summary>
        public string EditMaskMobile
        {
            get { return editMaskMobile; }
            set { editMaskMobile = value; }
        }
    }
}
