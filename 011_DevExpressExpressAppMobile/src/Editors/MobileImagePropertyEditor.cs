/*
 * Image property editor: in a DetailView it shows a FileImage that can upload a new picture, and
 * in other views a plain Image bound to the same client data. ReadViewModeValueCore registers
 * three client properties: "<id>Value" holds the shown image, "<id>ValueChanged" flags a local
 * change, and "<id>DataSource" bridges them. The DataSource getter builds a URL from the object's
 * __mediaresource while no change is flagged. In detail views its setter turns the picked base64
 * data into a Blob and sends it to the media edit URL, then flags the change. Edit mode shows only
 * a label and reads nothing, and GetControlValueCore returns PropertyValue unchanged. FileImage
 * captions go through CustomizeLocalizedValue.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Editors;
namespace DevExpress.ExpressApp.Mobile.Editors
{
    public class MobileImagePropertyEditor : MobilePropertyEditor, ISupportLocalizationCustomization
    {
        public MobileImagePropertyEditor(Type objectType, IModelMemberViewItem model) :
            base(objectType, model) {
            }
        /// <summary>
        /// A fixed size on either axis switches to pixel sizing, and the other axis becomes "auto":
        /// width 200 with height 0 gives "200px" by "auto". With neither set, the image fills the
        /// width: "100%" by "auto".
        /// </summary>
        private Dictionary<string, string> GetStyle()
        {
            Dictionary<string, string> extensionStyle = new Dictionary<string, string>();
            if (Model.ImageEditorFixedWidth > 0 || Model.ImageEditorFixedHeight > 0)
            {
                if (Model.ImageEditorFixedWidth > 0)
                {
                    extensionStyle["width"] = Model.ImageEditorFixedWidth + "px";
                }
                else
                {
                    extensionStyle["width"] = "auto";
                }
                if (Model.ImageEditorFixedHeight > 0)
                {
                    extensionStyle["height"] = Model.ImageEditorFixedHeight + "px";
                }
                else
                {
                    extensionStyle["height"] = "auto";
                }
            }
            else
            {
                extensionStyle["width"] = "100%";
                extensionStyle["height"] = "auto";
            }
            extensionStyle["margin"] = "0px";
            return extensionStyle;
        }
        protected override void ReadViewModeValueCore()
        {
            var blockSize = RegisterProperty(this.PropertyName.ToClientIdentifier() + "Value");
            var isChanged = RegisterProperty(this.PropertyName.ToClientIdentifier() + "ValueChanged");
            // Only a ModelProperty carries DefaultValue; starting at false lets the getter load
            // the server image on first read.
            if (isChanged is ModelProperty)
            {
                ((ModelProperty)isChanged).DefaultValue = false;
            }
            var dataSourceProperty = RegisterProperty(this.PropertyName.ToClientIdentifier() + "DataSource");
            // While ValueChanged is false and the object has a media resource, the getter sets
            // Value to null for 'application/streamingmedia' content, and otherwise to edit_media
            // plus '?v=' plus media_etag, so a new etag yields a new URL. The getter then returns
            // Value.
            dataSourceProperty.Getter = FunctionsManager.GetPredefinedMethod(
                new LogicEval()
                {
                Expr = string.Format(
              "if(!{2} && !!{0} && !!{0}.__mediaresource) {{    if({0}.__mediaresource.content_type == 'application/streamingmedia') {{        {1} = null;    }}    else {{        {1} = {0}.__mediaresource.edit_media + '?v=' + {0}.__mediaresource.media_etag   }} }}", BindToCurrentObjectPropertyCheckForNull(), BindToProperty(blockSize.Name), BindToProperty(isChanged.Name))
                },
                new LogicEvent()
                {
                    ReturnExpr = BindToProperty(blockSize.Name)
                });
            // The setter is added only in detail views, matching CreateViewModeControlCore, which
            // builds a FileImage there.
            if(View != null && View is DetailView)
            {
                dataSourceProperty.Setter = FunctionsManager.GetPredefinedMethod(
                new LogicEval()
                {
                    Expr =
                    @"if ($value === null) {
                                   result = new Blob();
                                }
                                else {
                                   var raw = window.atob($value);
                                   var rawLength = raw.length;
                                   var uInt8Array = new Uint8Array(rawLength);
                                   for (var i = 0; i < rawLength; ++i) {
                                      uInt8Array[i] = raw.charCodeAt(i);
                                   }
                                   result = new Blob([uInt8Array], { type : 'image/*' });
                                }"
                },
                new LogicSwitch()
                {
                    Expr = string.Format("!!{0} && !!{0}.__mediaresource", BindToCurrentObjectPropertyCheckForNull()),
                    Cases = new LogicCase[] 
                    { 
                        new LogicCase()
                        { 
                            ValueExpr  = @"true",
                            Calls      = new LogicCall[] 
                            { 
                                new LogicSendRequest()
                                {
                                  Url       = string.Format("={0}.__mediaresource.edit_media", BindToCurrentObjectPropertyCheckForNull()),
                                  Method    = "POST",
                                  DataExpr  = "result",
                                  VariableName = "result",
                                  ErrorVariableName = "error",
                                  CacheResponse = true,
                                  Options = new SendRequestOptions() 
                                  {
                                      ProcessData = false,
                                  }, 
                                  HeadersExpr =
                                  @"{ 'Accept': 'application/json', 'X-HTTP-Method': 'PUT' }"
                                },
                                new LogicEval()
                                {
                                    Expr = string.Format(
                                        @"if(!!error) {{ 
                                                 $global.uf_Notify({{ 'value' : {{'message':error.response['odata.error'].message.value, 'type':'error'}} }}); 
                                             }}
                                             else {{
                                                 {0} = true;
                                                 {1} = $value;
                                             }}",
                                        BindToProperty(isChanged.Name), BindToProperty(blockSize.Name))
                                }
                            }
                        }
                    },
                });
                ((FileImage)Control).Value = BindToProperty(dataSourceProperty.Name);
                // Each caption starts from the CaptionHelper text for its group and key, then
                // handlers of CustomizeLocalizedValue may replace args.LocalizedValue before it is
                // assigned.
                var args = new LocalizeModelValueByPathEventArgs("Captions", "EmptyLabel", "Value", CaptionHelper.GetLocalizedText(@"Captions", "EmptyLabel"));
                OnCustomizeLocalization(args);
                ((FileImage)Control).EmptyLabel = args.LocalizedValue;
                args = new LocalizeModelValueByPathEventArgs("DialogButtons", "ChangeImage", "Value", CaptionHelper.GetLocalizedText(@"DialogButtons", "ChangeImage"));
                OnCustomizeLocalization(args);
                ((FileImage)Control).ChangeImageText = args.LocalizedValue;
                args = new LocalizeModelValueByPathEventArgs("DialogButtons", "Clear", "Value", CaptionHelper.GetLocalizedText(@"DialogButtons", "Clear"));
                OnCustomizeLocalization(args);
                ((FileImage)Control).ClearText = args.LocalizedValue;
                args = new LocalizeModelValueByPathEventArgs("DialogButtons", "OpenGallery", "Value", CaptionHelper.GetLocalizedText(@"DialogButtons", "OpenGallery"));
                OnCustomizeLocalization(args);
                ((FileImage)Control).OpenGalleryText = args.LocalizedValue;
                args = new LocalizeModelValueByPathEventArgs("DialogButtons", "TakePhoto", "Value", CaptionHelper.GetLocalizedText(@"DialogButtons", "TakePhoto"));
                OnCustomizeLocalization(args);
                ((FileImage)Control).TakePhotoText = args.LocalizedValue;
            }
            else
            {
                ((Image)Control).Src = BindToProperty(dataSourceProperty.Name);
            }
        }
        protected override object CreateViewModeControlCore()
        {
            Component control;
            // This check must match the one in ReadViewModeValueCore, which casts Control to
            // FileImage or Image on the same condition.
            if (View != null && View is DetailView)
            {
                control = new FileImage();
            }
            else
            {
                control = new Image();
            }
            control.Style = GetStyle();
            return control;
        }
        protected override Component CreateEditModeControlCore()
        {
            return new Label() { Style = new Dictionary<string, string>() { { "padding", "0px" } } };
        }
        /// <summary>
        /// Edit mode only shows a label, so no value is read into it.
        /// </summary>
        protected override void ReadEditModeValueCore() { }
        /// <summary>
        /// The editor never produces a new value of its own; changes go through the client upload
        /// instead.
        /// </summary>
        protected override object GetControlValueCore()
        {
            return PropertyValue;
        }
        protected override void RefreshReadOnly()
        {
            // In View mode an "EditableThroughDataService" entry set to false is added to
            // AllowEdit before the base class recalculates read-only state.
            if (ViewEditMode == ViewEditMode.View)
            {
                AllowEdit["EditableThroughDataService"] = false;
            }
            base.RefreshReadOnly();
        }
        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
        /// <summary>
        /// Raised once per FileImage caption; with no subscribers the default text is used.
        /// </summary>
        protected virtual void OnCustomizeLocalization(LocalizeValueEventArgs args)
        {
            if (CustomizeLocalizedValue != null)
            {
                CustomizeLocalizedValue(this, args);
            }
        }
    }
}
