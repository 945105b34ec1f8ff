namespace DevExpress.Xpf.Scheduling.Design {
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using DevExpress.Design.UI;
    using DevExpress.Utils;

    /// <summary>
    /// View model for one mapping row, filled in once through Initialize by the standard page. It
    /// holds the mapping, the offered fields and the selected field. Choosing another field stores
    /// it, raises a notification and asks the parent page to update the model, which rebuilds every
    /// row. IDataErrorInfo validation asks the mapping for its error type and turns it into text
    /// through the context, keeping the last message for Error.
    /// </summary>
    internal class ItemsSourceStandartMappingViewModel : WpfBindableBase, System.ComponentModel.IDataErrorInfo {
        static readonly string SelectedFieldName;
        ItemsSourceMappingsStandartConfigurationViewModel parentViewModel;
        MappingInfo mapping;
        FieldInfo selectedField = FieldInfo.Empty;
        IEnumerable<FieldInfo> fields;
        string errorMessage;

        public MappingInfo Mapping { get { return mapping; } }
        public IEnumerable<FieldInfo> Fields { get { return fields; } }

        public FieldInfo SelectedField {
            get { return selectedField; }
            set {
                // Reassigning the same instance returns early, so the model is not updated and the
                // rows are not rebuilt.
                if(ReferenceEquals(selectedField, value))
                    return;
                SetProperty(ref selectedField, value, SelectedFieldName, null);
                parentViewModel.ChangeMappings(this, value);
            }
        }

        string System.ComponentModel.IDataErrorInfo.Error {
            get { return errorMessage;  }
        }
        string System.ComponentModel.IDataErrorInfo.this[string columnName] {
            get {
                // Any other column clears the stored message and reports no error.
                if(columnName != GetPropertyName(() => SelectedField))
                    return ResetErrorMessage();
                MappingErrorType error = mapping.GetError();
                return GetErrorMessage(error);
            }
        }
        string GetErrorMessage(MappingErrorType error) {
            errorMessage = parentViewModel.Context.GetMappingErrorDecription(error);
            return errorMessage;
        }
        string ResetErrorMessage() {
            errorMessage = String.Empty;
            return errorMessage;
        }
        
        #region session
        internal void Initialize(ItemsSourceMappingsStandartConfigurationViewModel parentViewModel, MappingInfo mapping, FieldInfo selectedField, IEnumerable<FieldInfo> fields) {
            this.parentViewModel = parentViewModel;
            this.mapping = mapping;
            // Writing the backing field directly raises no notification and does not call back
            // into the parent.
            this.selectedField = selectedField;
            this.fields = fields;
        }
        #endregion
        static ItemsSourceStandartMappingViewModel() {
            SelectedFieldName = GetPropertyName(() => new ItemsSourceStandartMappingViewModel().SelectedField);
        }
    }
}
