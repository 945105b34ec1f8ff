/*
 * Edits the model differences of one business object in a .bo file, alongside its
 * BusinessObjectCodeFile. The file is read into a differences layer, which is stacked over a
 * generated layer in a model application built from the object's types; only the differences layer
 * is written back, merged with any unusable nodes. When the object model changes, the types info
 * is refreshed. The Refreshing handler keeps the differences as XML, renaming the class if its
 * full name changed, and recreates the layers. The Refreshed handler then rebuilds the application
 * and raises ModelChanged. Saving this file also saves the code file, and its dirty state includes
 * the code file's.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Model.Core;
using System.Xml;
using DevExpress.ExpressApp.Design.DynamicTypesManager;
using System.IO;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.CodeDom;
using EnvDTE;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using DevExpress.ExpressApp.Model.Security;
using DevExpress.ExpressApp.SystemModule;
using System.Xml.Schema;
using DevExpress.Data.NetCompatibility.Extensions;
using DevExpress.ExpressApp.Utils;
namespace DevExpress.ExpressApp.Design.BusinessObjectEditorUI {
    public class BusinessObjectModelFile : PersistentTextFile, IVsFileBackup, IVsHasRelatedSaveItems {
        /// <summary>
        /// Used when the target file is missing or its encoding cannot be detected, so a new file
        /// is written as UTF-8.
        /// </summary>
        static readonly Encoding defaultEncoding = Encoding.UTF8;
        /// <summary>
        /// One writer and one reader are shared by all instances of this class.
        /// </summary>
        static ModelXmlWriter writer = new ModelXmlWriter();
        static ModelXmlReader reader = new ModelXmlReader();
        BusinessObjectCodeFile codeFile;
        /// <summary>
        /// Both layers are replaced by CreateModelLayers. The differences layer holds what is read
        /// from and written to the .bo file, and the generated layer sits below it in the
        /// application.
        /// </summary>
        ModelApplicationBase generatedLayer;
        ModelApplicationBase differencesLayer;
        IModelApplication modelApplication;
        ModelApplicationCreator creator;
        /// <summary>
        /// Full name of the class at the last load or refresh; the Refreshing handler compares
        /// against it to detect a rename.
        /// </summary>
        string objectModelFullName;
        IDynamicTypesManager DynamicTypesManager {
            get { return (IDynamicTypesManager)GetService(typeof(IDynamicTypesManager)); }
        }
        /// <summary>
        /// Replacing both layers discards whatever the old differences layer held unless it was
        /// serialized first, as the Refreshing handler does.
        /// </summary>
        void CreateModelLayers() {
            generatedLayer = creator.CreateModelApplication();
            generatedLayer.Id = "GeneratedLayer";
            differencesLayer = creator.CreateModelApplication();
            differencesLayer.Id = "DifferencesLayer";
        }
        /// <summary>
        /// When the base refuses the flag (CanEditFile returned false and the file was clean),
        /// in-memory edits are thrown away by reloading the differences from disk, and listeners
        /// are told through ModelChanged. Otherwise the backup is marked out of date.
        /// </summary>
        public override bool SetIsDirty() {
            bool result = base.SetIsDirty();
            if(!result) {
                LoadCore(FileName);
                OnModelChanged();
            } else {
                backupObsolete = true;
            }
            return result;
        }
        /// <summary>
        /// Either file being dirty makes this one dirty, so Save calls SaveCore, which always
        /// passes on to the code file's Save.
        /// </summary>
        public override bool IsDirty { get { return base.IsDirty || codeFile.IsDirty; } }
        /// <summary>
        /// Nesting depth of BeforeUpdate/EndUpdate pairs, and whether any other change was seen
        /// since the outermost pair opened.
        /// </summary>
        int modelUpdateLevel;
        bool isModelChanged;
        /// <summary>
        /// Reports a change only when no update is open. Example: BeforeUpdate (depth 1, flag
        /// cleared), then a property change (flag set, returns false), then EndUpdate (depth 0,
        /// returns true). A plain change outside any update returns true at once, and an empty
        /// BeforeUpdate/EndUpdate pair returns false.
        /// </summary>
        bool IsModelChanged(ModelChangedEventArgs e) {
            if(e.ChangeType == ModelChangeType.BeforeUpdate) {
                if(modelUpdateLevel == 0) {
                    isModelChanged = false;
                }
                modelUpdateLevel++;
            } else if(e.ChangeType == ModelChangeType.EndUpdate) {
                modelUpdateLevel--;
            } else {
                isModelChanged = true;
            }
            if(modelUpdateLevel != 0) return false;
            return isModelChanged;
        }
        string RenameObjectModel(string modelXml, string oldClassName, string newClassName) {
            XmlDocument document = new XmlDocument();
            document.LoadXml(modelXml);
            // When the differences have no entry for the old class, only the views are renamed.
            XmlNode modelBusinessObjectNode = document.SelectSingleNode(string.Format("/Application/BOModel/Class[@Name='{0}']", oldClassName));
            if(modelBusinessObjectNode != null) {
                modelBusinessObjectNode.Attributes["Name"].Value = newClassName;
            }
            XmlNodeList views = document.SelectNodes(string.Format("/Application/Views/*[@ClassName='{0}']", oldClassName));
            foreach(XmlNode view in views) {
                view.Attributes["ClassName"].Value = newClassName;
            }
            return document.OuterXml;
        }
        /// <summary>
        /// Starts from the types that ModuleHelper collects for the given type, with the manager's
        /// IsEntityType check passed as the predicate. It then appends every ancestor up the
        /// inheritance chain until BaseType is null.
        /// </summary>
        public static IEnumerable<Type> CollectModelTypes(Type codeObjectType, IDynamicTypesManager dynamicTypesManager) {
            List<Type> typeList = new List<Type>(Modules.ModuleHelper.CollectRequiredExportedTypes(new Type[] { codeObjectType }, delegate(Type type) { return dynamicTypesManager.IsEntityType(type); }));
            Type baseType = codeObjectType.BaseType;
            while(baseType != null) {
                typeList.Add(baseType);
                baseType = baseType.BaseType;
            }
            return typeList;
        }
        /// <summary>
        /// Order matters. The types are set before any layer is added, and the generated layer goes
        /// in before the class is flagged as designed. The differences layer is added last so it
        /// sits on top. The IModelClassDesignable cast relies on the extender registered in the
        /// constructor, and the ModelApplication getter returns the instance just created here.
        /// </summary>
        void CreateModelApplication() {
            modelApplication = (IModelApplication)creator.CreateModelApplication();
            ((IModelSources)modelApplication).BOModelTypes = CollectModelTypes(codeFile.ObjectModel, DynamicTypesManager);
            ModelApplicationHelper.AddLayer((ModelApplicationBase)modelApplication, generatedLayer);
            IModelClass modelClass = ModelApplication.BOModel[codeFile.ObjectModel.FullName];
            if(modelClass != null && !((IModelClassDesignable)modelClass).IsDesigned) {
                ((IModelClassDesignable)modelClass).IsDesigned = true;
            }
            ModelApplicationHelper.AddLayer((ModelApplicationBase)modelApplication, differencesLayer);
        }
        /// <summary>
        /// Detaches from the object model and the types manager before the base Close disposes this
        /// file.
        /// </summary>
        public override int Close() {
            codeFile.ObjectModel.ModelChanged -= new EventHandler<ModelChangedEventArgs>(objectModel_ModelChanged);
            DynamicTypesManager.TypesInfoRefreshing -= new EventHandler(BusinessObjectModelFile_TypesInfoRefreshing);
            DynamicTypesManager.TypesInfoRefreshed -= new EventHandler(BusinessObjectModelFile_TypesInfoRefreshed);
            return base.Close();
        }
        /// <summary>
        /// Only a completed change, as decided by IsModelChanged, triggers a types refresh; changes
        /// inside an update batch wait for its end.
        /// </summary>
        void objectModel_ModelChanged(object sender, ModelChangedEventArgs e) {
            if(IsModelChanged(e)) {
                backupObsolete = true;
                DynamicTypesManager.RefreshTypesInfo();
            }
        }
        /// <summary>
        /// Runs before the refresh. The current differences are kept as XML because
        /// CreateModelLayers below replaces the layer. If the class was renamed since
        /// objectModelFullName was recorded, the XML is rewritten to the new name and the file is
        /// marked dirty. The Refreshed handler depends on the layers created here.
        /// </summary>
        void BusinessObjectModelFile_TypesInfoRefreshing(object sender, EventArgs e) {
            string diff = writer.WriteToString(differencesLayer, 0);
            if(!string.IsNullOrEmpty(diff) && codeFile.ObjectModel.FullName != objectModelFullName) {
                diff = RenameObjectModel(diff, objectModelFullName, codeFile.ObjectModel.FullName);
                objectModelFullName = codeFile.ObjectModel.FullName;
                SetIsDirty();
            }
            objectModelFullName = codeFile.ObjectModel.FullName;
            CreateModelLayers();
            // Read back only when there was something to keep; otherwise the new differences layer
            // stays empty.
            if (!String.IsNullOrEmpty(diff)) {
                reader.ReadFromString(differencesLayer, "", diff);
            }
        }
        /// <summary>
        /// Builds the application over the layers prepared by the Refreshing handler, now using the
        /// refreshed types.
        /// </summary>
        void BusinessObjectModelFile_TypesInfoRefreshed(object sender, EventArgs e) {
            CreateModelApplication();
            OnModelChanged();
        }

        /// <summary>
        /// An existing file keeps the encoding the shared reader detects in it.
        /// </summary>
        Encoding GetEncodingForFile(string fileName) {
            if (!File.Exists(fileName)){
                return defaultEncoding;
            }
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read)){
                return reader.GetStreamEncoding(stream) ?? defaultEncoding;
            }
        }

        /// <summary>
        /// Entitize writes line breaks inside values as character references, so they survive being
        /// read back. The XML declaration is kept and the output is indented.
        /// </summary>
        void WriteXmlDocument(XmlDocument document, string fileName) {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = GetEncodingForFile(fileName);
            settings.OmitXmlDeclaration = false;
            settings.Indent = true;
            settings.NewLineHandling = NewLineHandling.Entitize;
            using(XmlWriter writer = XmlWriter.Create(fileName,settings)) {
                document.WriteTo(writer);
            }
        }
        XmlDocument CreateXmlDocument(IModelNode modelNode) {
            string xml = writer.WriteToString(modelNode, 0);
            return CreateXmlDocument(xml);
        }
        /// <summary>
        /// An empty string gives a document holding only an empty Application element, so callers
        /// always get a DocumentElement to merge into and write.
        /// </summary>
        public static XmlDocument CreateXmlDocument(string xml) {
            XmlDocument result = new XmlDocument();
            if(string.IsNullOrEmpty(xml)) {
                result.AppendChild(result.CreateElement("Application"));
            } else {
                result.LoadXml(xml);
            }
            return result;
        }

        /// <summary>
        /// Folds the unusable model tree into the main XML. Each child is matched through
        /// FindChildNode. If nothing matches but the child carries UnusableNodeName, an element of
        /// that name is created and appended. Matched or created nodes are merged recursively, and
        /// children with neither are dropped. Attributes are copied after all children are handled.
        /// </summary>
        public static void MergeChildXmlNodes(XmlDocument document, XmlNode mainNodeIn, XmlNode unusableNodeIn) {
            foreach (XmlNode childNode in unusableNodeIn.ChildNodes) {
                XmlNode realNode = FindChildNode(mainNodeIn, childNode.Name, childNode.Attributes["Id"]);
                if(realNode == null && childNode.Attributes["UnusableNodeName"] != null) {
                    realNode = CreateRealNodeFromUnusableNode(document, childNode);
                    mainNodeIn.AppendChild(realNode);
                }
                if(realNode != null) {
                    MergeChildXmlNodes(document, realNode, childNode);
                }
            }
            CopyAttributesFromUnusableNode(document, mainNodeIn, unusableNodeIn);
        }
        /// <summary>
        /// Attributes already on the real node win. UnusableNodeName is never copied, nor an Id
        /// whose value starts with the real node's name; for example, Id="Views" is not copied onto
        /// an element named Views.
        /// </summary>
        public static void CopyAttributesFromUnusableNode(XmlDocument document, XmlNode realNode, XmlNode unusableNode) {
            foreach(XmlAttribute attribute in unusableNode.Attributes) {
                if(attribute.Name != "UnusableNodeName" && !(attribute.Name == "Id" && attribute.Value != null && attribute.Value.StartsWith(realNode.Name))) {
                    if(realNode.Attributes[attribute.Name] == null) {
                        XmlAttribute newAttribute = document.CreateAttribute(attribute.Name);
                        newAttribute.Value = attribute.Value;
                        realNode.Attributes.Append(newAttribute);
                    }
                }
            }
        }
        /// <summary>
        /// The new element's name comes from UnusableNodeName; Guard throws when that attribute is
        /// absent.
        /// </summary>
        public static XmlNode CreateRealNodeFromUnusableNode(XmlDocument document, XmlNode unusableNode) {
            XmlAttribute unusableNodeName = unusableNode.Attributes["UnusableNodeName"];
            Guard.ArgumentNotNull(unusableNodeName, "UnusableNodeName");
            return document.CreateElement(unusableNodeName.Value);
        }
        /// <summary>
        /// Returns the first child in document order that has the requested name and an equal Id,
        /// or whose name equals the Id value. Returns null when none does.
        /// </summary>
        internal static XmlNode FindChildNode(XmlNode node, string nodeName, XmlAttribute idValue) {
            foreach(XmlNode childNode in node.ChildNodes) {
                if((childNode.Name == nodeName && IsEqualAttributes(childNode.Attributes["Id"], idValue)) ||
                    (idValue != null && childNode.Name == idValue.Value)) {
                    return childNode;
                }
            }
            return null;
        }
        /// <summary>
        /// Two missing attributes count as equal, so a child without Id matches a node without Id;
        /// one missing and one present do not.
        /// </summary>
        internal static bool IsEqualAttributes(XmlAttribute attribute1, XmlAttribute attribute2) {
            if(attribute1 == attribute2) {
                return true;
            }
            if(attribute1 != null && attribute2 != null) {
                return attribute1.Value == attribute2.Value;
            }
            return false;
        }
        #region Event ModelChanged
        protected virtual void OnModelChanged() {
            if (ModelChanged != null) {
                ModelChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler ModelChanged;
        #endregion
        /// <summary>
        /// After the base hook, file modification checking is set up and listeners are told the
        /// model is ready.
        /// </summary>
        protected override void OnDocumentLoaded() {
            base.OnDocumentLoaded();
            InitializeFileModificationsChecking();
            OnModelChanged();
        }
        /// <summary>
        /// Order matters: new layers, then the file's differences, then the application built over
        /// them. The class name is recorded last, for rename detection during a refresh.
        /// </summary>
        protected override void LoadCore(string fileName) {
            CreateModelLayers();
            reader.ReadFromFile(differencesLayer, "", fileName);
            CreateModelApplication();
            objectModelFullName = codeFile.ObjectModel.FullName;
        }
        /// <summary>
        /// The XML is written only when this file's own flag is set. The code file's Save is called
        /// every time and writes only if that file is dirty.
        /// </summary>
        protected override void SaveCore(string fileName) {
            if(base.IsDirty) {
                XmlDocument xmlDocument = CreateXmlDocument(differencesLayer);
                if(differencesLayer.CalculateUnusableModel() != null) {
                    XmlDocument unusableNodeXmlDocument = CreateXmlDocument(differencesLayer.CalculateUnusableModel());
                    MergeChildXmlNodes(xmlDocument, xmlDocument.DocumentElement, unusableNodeXmlDocument.DocumentElement);
                }
                WriteXmlDocument(xmlDocument, fileName);
            }
            codeFile.Save(codeFile.FileName, 0, 0);
        }
        /// <summary>
        /// Subscribes to the object model and to both types-info events, then builds the creator
        /// with interface extenders. CreateModelApplication depends on the IModelClassDesignable
        /// extender registered here.
        /// </summary>
        public BusinessObjectModelFile(IServiceProvider editorPackage, BusinessObjectCodeFile codeFile)
            : base(editorPackage) {
            this.codeFile = codeFile;
            codeFile.ObjectModel.ModelChanged += new EventHandler<ModelChangedEventArgs>(objectModel_ModelChanged);
            IDynamicTypesManager dynamicTypesManager = DynamicTypesManager;
            dynamicTypesManager.TypesInfoRefreshing += new EventHandler(BusinessObjectModelFile_TypesInfoRefreshing);
            dynamicTypesManager.TypesInfoRefreshed += new EventHandler(BusinessObjectModelFile_TypesInfoRefreshed);
            ModelApplicationCreatorProperties properties = ModelApplicationCreatorPropertiesHelper.Create();
            properties.InterfacesExtenders.Add<IModelListView, IModelListViewShowAutoFilterRow>();
            properties.InterfacesExtenders.Add<IModelClass, IModelClassShowAutoFilterRow>();
            properties.InterfacesExtenders.Add<IModelClass, IModelClassDesignable>();
            properties.InterfacesExtenders.Add<IModelClass, IModelClassNewItemRow>();
            properties.InterfacesExtenders.Add<IModelListView, IModelListViewNewItemRow>();
            creator = ModelApplicationCreator.GetModelApplicationCreator(properties);
        }
        public BusinessObjectCodeFile CodeFile {
            get { return codeFile; }
        }
        /// <summary>
        /// Lazily creates a bare application without layers if none has been built yet.
        /// </summary>
        public IModelApplication ModelApplication {
            get {
                if(modelApplication == null) {
                    modelApplication = (IModelApplication)creator.CreateModelApplication();
                }
                return modelApplication;
            }
        }
        public override uint FileFormat { get { return 0; } }
        public override string FileDescription { get { return Resources.Resources.ModelFileDescription; } }
        public override string FileExtension { get { return ".bo"; } }
        /// <summary>
        /// Obsolete until a successful backup, and again after each later change.
        /// </summary>
        bool backupObsolete = true;

        /// <summary>
        /// Saves to the backup path with fRemember 0, so when that path differs from FileName
        /// neither the stored name nor the dirty flag changes.
        /// </summary>
        public int BackupFile(string pszBackupFileName) {
            try {
                Save(pszBackupFileName, 0, 0);
                backupObsolete = false;
            }
            catch(ArgumentException) {
                return VSConstants.E_FAIL;
            }
            catch(IOException) {
                return VSConstants.E_FAIL;
            }
            return VSConstants.S_OK;
        }
        public int IsBackupFileObsolete(out int pbObsolete) {
            if (backupObsolete) {
                pbObsolete = 1;
            }
            else {
                pbObsolete = 0;
            }
            return VSConstants.S_OK;
        }
        /// <summary>
        /// Reports nothing unless both documents are registered. A dirty code file goes in the
        /// first slot. IsDirty already includes the code file's flag, so this file then takes the
        /// second slot and pcActual is 2.
        /// </summary>
        public int GetRelatedSaveTreeItems(VSSAVETREEITEM saveItem, uint celt, VSSAVETREEITEM[] rgSaveTreeItems, out uint pcActual) {
            pcActual = 0;
            if(DocCookie == 0 || CodeFile == null || CodeFile.DocCookie == 0) return VSConstants.S_OK;
            int dirty = 0;
            CodeFile.IsDocDataDirty(out dirty);
            if(0 != dirty) {
                pcActual = (uint)(IsDirty ? 2 : 1);
                if(rgSaveTreeItems != null) {
                    rgSaveTreeItems[0].docCookie = CodeFile.DocCookie;
                    if(IsDirty) rgSaveTreeItems[1].docCookie = DocCookie;
                }
            }
            return VSConstants.S_OK;
        }
        /// <summary>
        /// This file owns the code file and disposes it. The null check covers a provider that no
        /// longer returns the manager.
        /// </summary>
        public override void Dispose() {
            if(codeFile != null) {
                if(codeFile.ObjectModel != null) {
                    codeFile.ObjectModel.ModelChanged -= new EventHandler<ModelChangedEventArgs>(objectModel_ModelChanged);
                }
                codeFile.Dispose();
                codeFile = null;
            }
            IDynamicTypesManager dynamicTypesManager = DynamicTypesManager;
            if(dynamicTypesManager != null) {
                dynamicTypesManager.TypesInfoRefreshing -= new EventHandler(BusinessObjectModelFile_TypesInfoRefreshing);
                dynamicTypesManager.TypesInfoRefreshed -= new EventHandler(BusinessObjectModelFile_TypesInfoRefreshed);
            }
            base.Dispose();
        }
    }
}
