/*
 * Editors for reference properties. The abstract base builds its helper once in Setup and appends
 * the helper's display member to the view-mode label binding. It also turns a client dictionary
 * into an object by looking up its key. MobileObjectPropertyEditor renders a button in edit mode
 * that opens a pop-up detail view of the referenced object on the client. It is disabled while the
 * owner path is null. Its GetControlValueCore opens that pop-up on the server, restores the view
 * model from client data, commits it, removes the window and returns the object in the editor's
 * own object space. Setup must run before GetControlValueCore, since both classes read the helper.
 */
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Templates;
using DevExpress.ExpressApp.Model.Core;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Utils;
using System.Collections.Generic;
using System.ComponentModel;
using System;
namespace DevExpress.ExpressApp.Mobile.Editors
{
    public abstract class MobileObjectPropertyEditorBase : MobilePropertyEditor
    {
        /// <summary>
        /// Assigned in Setup through CreateHelper and read by GetControlValueCore and
        /// GetDisplayMember, so those need Setup to have run.
        /// </summary>
        protected ObjectEditorHelperBase helper;

        public MobileObjectPropertyEditorBase(Type objectType, IModelMemberViewItem model)
          : base(objectType, model)
        {
        }
        protected override void ReadViewModeValueCore()
        {
            base.ReadViewModeValueCore();
            string displayMember = GetDisplayMember();
            if (!string.IsNullOrEmpty(displayMember))
            {
                var label = (Label)Control;
                // Appends "." and the display member to the label's binding text, so a display
                // member "Name" adds ".Name" and the label shows that member of the referenced
                // object.
                label.Text = label.Text + "." + displayMember;
            }
        }

        protected abstract string GetDisplayMember();
        /// <summary>
        /// Tries GetObjectByKey first and, when that returns null, searches with a
        /// key-property-equals-key criterion; the result is null if neither finds an object.
        /// </summary>
        protected static object FindObjectByKey(IObjectSpace objectSpace, Type objectType, object key)
        {
            object obj = objectSpace.GetObjectByKey(objectType, key);
            if (obj == null)
                return objectSpace.FindObject(objectType, new BinaryOperator(objectSpace.GetKeyPropertyName(objectType), key));
            return obj;
        }

        protected override object GetControlValueCore()
        {
            var lookupObjectTypeInfo = helper.LookupObjectTypeInfo;
            var dictionary = GetViewModelControlValue() as IDictionary<string, object>;
            // Only a dictionary for a persistent lookup type that contains the key member's name
            // is resolved; the key is converted to the key member's type before the lookup, and
            // every other case returns null.
            if (dictionary != null && lookupObjectTypeInfo.IsPersistent)
            {
                var keyMember = lookupObjectTypeInfo.KeyMember;
                if (dictionary.ContainsKey(keyMember.Name))
                {
                    object key = ConvertTo(dictionary[keyMember.Name], keyMember.MemberType);
                    return FindObjectByKey(ObjectSpace, lookupObjectTypeInfo.Type, key);
                }
            }
            return null;
        }

        public override void Setup(IObjectSpace objectSpace, XafApplication application)
        {
            base.Setup(objectSpace, application);
            // Repeated Setup calls keep the first helper.
            if (this.helper == null)
                helper = CreateHelper();
        }
        protected abstract ObjectEditorHelperBase CreateHelper();
    }

    public class MobileObjectPropertyEditor : MobileObjectPropertyEditorBase, ISupportLocalizationCustomization, IPopupWindowShowActionEditor
    {
        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;

        public MobileObjectPropertyEditor(Type objectType, IModelMemberViewItem model)
            : base(objectType, model) { }
        /// <summary>
        /// An empty string makes the base class leave the label binding without a suffix.
        /// </summary>
        protected override string GetDisplayMember()
        {
            if (helper.DisplayMember == null)
            {
                return string.Empty;
            }
            return helper.DisplayMember.Name;
        }
        /// <summary>
        /// The pop-up shows a View-mode detail view of the current property value, with the model's
        /// view id, or "" when the model has no view, and a context calculated from that id.
        /// </summary>
        void showObjectAction_CustomizePopupWindowParams(object sender, CustomizePopupWindowParamsEventArgs args)
        {
            string viewID = Model.View != null ? Model.View.Id : "";
            DetailView dv = ObjectEditorHelper.CreateDetailView(Application, ObjectSpace, PropertyValue, MemberInfo.MemberType, AllowEdit, viewID);
            dv.ViewEditMode = ViewEditMode.View;
            args.View = dv;
            args.Context = Application.CalculateContext((string)null, viewID);
        }
        protected override object GetControlValueCore()
        {
            // Returns null when the owner of this member in the current object is null, since
            // there is nothing to edit.
            if (MemberInfo.GetOwnerInstance(CurrentObject) != null)
            {
                ShowPopupWindow();
                var currentViewWindow = Application.ShowViewStrategy.CurrentActiveWindow;
                currentViewWindow.CreateControls();
                Dictionary<string, object> dataContext = new Dictionary<string, object>();
                var controlValue = GetViewModelControlValue() as IDictionary<string, object>;
                dataContext.Add("CurrentObject", controlValue);
                ((MobileWindowTemplate)currentViewWindow.Template).RestoreViewModelState(dataContext);
                // Changes are committed in the pop-up's object space before the window is removed;
                // GetObject then maps its current object into this editor's object space.
                currentViewWindow.View.ObjectSpace.CommitChanges();

                Application.ShowViewStrategy.Windows.Remove(currentViewWindow);
                return ObjectSpace.GetObject(currentViewWindow.View.CurrentObject);
            }
            return null;
        }
        protected override Component CreateEditModeControlCore()
        {
            var args = new LocalizeModelValueEventArgs("Caption", Caption, this.Model as ModelNode);
            OnCustomizeLocalizedValue(args);
            var editor = new Button() { Text = args.LocalizedValue, Style = new Dictionary<string, string>() { { "width", "100%" } } };
            // The client pop-up window and the button's disabled state and click handler are wired
            // only while the client application is being built; otherwise a plain button is
            // returned.
            if (Application.ClientApplicationCreating)
            {
                var showViewParameters = CreateShowViewParameters();
                var w = Application.WindowManager.CreateWindow(showViewParameters);
                ((Parameter)w.ViewModelManager.Properties["CurrentObjectEdit"]).Shared = new SharedConfig() { Editable = true };
                w.ViewModelManager.Properties["CurrentObject"].Observables.Clear();
                // The "<id>_Disabled" property returns the negated null-check script for the
                // member path, so the button is disabled while that check fails.
                var checkPropertyForNullMethod = viewModelManager.RegisterProperty(PropertyName.ToClientIdentifier() + "_Disabled");
                checkPropertyForNullMethod.Getter =
                    "return !(" + GlobalModelManager.GetCheckForNullPropertiesScript(viewModelManager.BindToModel("CurrentObject"), MemberInfo) + ")";
                editor.Disabled = viewModelManager.BindToModel(checkPropertyForNullMethod.Name);
                // Clicking navigates to the pop-up window, passing the current property value as
                // CurrentObjectEdit and a root view-model parameter keyed by ActionId.
                editor.OnClick = FunctionsManager.GetMethodFromJScript(string.Format("$functions.navigateToView('{0}', {{ \r\n                                       CurrentObjectEdit: {1},\r\n                                       RootViewModel: {2}\r\n                                   }});", w.Id, BindToCurrentObjectPropertyCheckForNull(), FunctionsManager.GetRootViewModelParameterString(ActionId, "null")));
            }
            return editor;
        }
        ShowViewParameters CreateShowViewParameters()
        {
            // Each call creates a new "ShowObject" action with the handler attached; both the
            // client window creation and ShowPopupWindow go through here.
            PopupWindowShowAction showObjectAction = new PopupWindowShowAction(null, "ShowObject", "");
            showObjectAction.CustomizePopupWindowParams += showObjectAction_CustomizePopupWindowParams;
            return Application.WindowManager.CreatePopupActionShowViewParameters(showObjectAction);
        }
        protected override ObjectEditorHelperBase CreateHelper()
        {
            return new ObjectEditorHelper(MemberInfo.MemberTypeInfo, Model);
        }

        public ObjectEditorHelper Helper
        {
            get { return (ObjectEditorHelper)helper; }
        }

        public void ShowPopupWindow()
        {
            Application.ShowViewStrategy.ShowView(CreateShowViewParameters(), new ShowViewSource(null, null));
        }

        /// <summary>
        /// The action id is the property name, which keys the root view-model parameter passed on
        /// navigation.
        /// </summary>
        public string ActionId { get { return PropertyName; } }

        protected virtual void OnCustomizeLocalizedValue(LocalizeValueEventArgs args)
        {
            if (this.CustomizeLocalizedValue != null)
            {
                this.CustomizeLocalizedValue(this, args);
            }
        }
    }
}
