/*
 * Keeps the business object's ObjectModel, which the dynamic types manager resolves from the code
 * file's path, as an editable document. Every ModelChanged raised by that model goes to
 * SetIsDirty. Saving hands the model back to the manager instead of writing text, so the file name
 * passed to SaveCore is not used.
 */
using System;
using DevExpress.ExpressApp.Design.DynamicTypesManager;
using DevExpress.ExpressApp.Design.DuckTyping;
using System.ComponentModel.Design;
using System.Windows.Forms;
using DevExpress.Utils;
using Microsoft.VisualStudio.Shell.Interop;

namespace DevExpress.ExpressApp.Design.BusinessObjectEditorUI {
    public class BusinessObjectCodeFile : PersistentTextFile {
        private ObjectModel objectModel;
        private IServiceProvider serviceProvider;
        private string fileExtension;

        /// <summary>
        /// Goes through SetIsDirty, so the flag is set only when CanEditFile allows it.
        /// </summary>
        void objectModel_ModelChanged(object sender, ModelChangedEventArgs e) {
            SetIsDirty();
        }

        IDynamicTypesManager DynamicTypesManager {
            get {
                return (IDynamicTypesManager)serviceProvider.GetService(typeof(IDynamicTypesManager));
            }
        }
        /// <summary>
        /// Detaching before dropping the reference keeps a previous model from calling back into
        /// this file after a reload or Dispose.
        /// </summary>
        void UnloadModel() {
            if (objectModel != null) {
                objectModel.ModelChanged -= new EventHandler<ModelChangedEventArgs>(objectModel_ModelChanged);
                objectModel = null;
            }
        }
        protected override void LoadCore(string fileName) {
            UnloadModel();
            // Guard throws when the manager has nothing for the path or returns something that is
            // not an ObjectModel. So a completed load always leaves a model with the handler
            // attached.
            objectModel = DynamicTypesManager.GetEntityTypeBySourceFile(fileName) as ObjectModel;
            Guard.ArgumentNotNull(objectModel, nameof(objectModel));
            objectModel.ModelChanged += new EventHandler<ModelChangedEventArgs>(objectModel_ModelChanged);
        }
        public override int Close() {
            objectModel.ModelChanged -= new EventHandler<ModelChangedEventArgs>(objectModel_ModelChanged);
            return base.Close();
        }
        protected override void SaveCore(string fileName) {
            DynamicTypesManager.Save(objectModel);
        }

        public BusinessObjectCodeFile(IServiceProvider serviceProvider, string fileExtension)
            : base(serviceProvider) {
            this.serviceProvider = serviceProvider;
            this.fileExtension = fileExtension;
        }
        /// <summary>
        /// Lets the owner set the hierarchy and item id directly, in place of what
        /// OnRegisterDocData would record.
        /// </summary>
        public void SetVSAttributes(IVsHierarchy codeFileHierarchy, uint codeFileItemId) {
            Hierarchy = codeFileHierarchy;
            ItemId = codeFileItemId;
        }

        public ObjectModel ObjectModel {
            get { return objectModel; }
        }
        public override uint FileFormat { get { return 0; } }
        public override string FileDescription { get { return Resources.Resources.CodeFileDescription; } }
        public override string FileExtension { get { return fileExtension; } }

        public override void Dispose() {
            UnloadModel();
            base.Dispose();
        }
    }
}
