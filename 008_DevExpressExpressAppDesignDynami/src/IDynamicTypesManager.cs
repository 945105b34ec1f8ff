/*
 * Declares a contract for resolving runtime Type objects, either from a full name string or from
 * code-parser elements, and for listing, saving, reloading and editing those types. It also maps
 * types to source file names, projects, namespaces and code providers. Implementations are set up
 * through Initialize with a service provider, a Visual Studio hierarchy and a mode flag, and
 * expose two refresh-related events.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DevExpress.CodeParser;
using EnvDTE;

namespace DevExpress.ExpressApp.Design.DynamicTypesManager {
    /// <summary>
    /// The Guid attribute fixes the interface's identity for COM interop.
    /// </summary>
    [Guid("A0CBEDF5-DB5B-4792-AA82-0965AC52E172")]
    public interface IDynamicTypesManager {
        /// <summary>
        /// The four FindType overloads resolve a Type from either a full name or a parsed Member,
        /// Attribute or LanguageElement.
        /// </summary>
        Type FindType(string typeFullName);
        Type FindType(Member member);
        Type FindType(DevExpress.CodeParser.Attribute attribute);
        Type FindType(LanguageElement languageElement);
        void Initialize(IServiceProvider serviceProvider, IVsHierarchy pvHier, bool boEditorMode);
        IEnumerable<Type> GetRegisteredEntityTypes();
        IEnumerable<Type> GetTypes();
        void Save(Type type);
        void Reload(Type type);
        bool CanEditType(Type type);
        Type GetEntityTypeBySourceFile(string sourceFileName);
        ICodeProvider GetCodeProvider(Type type);
        string GetNamespace(LanguageElement languageElement);
        bool IsEntityType(Type type);
        void RefreshTypesInfo();
        bool AddAssemblyReference(Type type);
        void BeginUse();
        void EndUse();
        void ClearActiveProject();
        void SetActiveProject(Project activeProject);
        string FindTypeSourceFileName(Type type);
        Project FindActiveProject(string sourceFileName);
        event EventHandler TypesInfoRefreshing;
        event EventHandler TypesInfoRefreshed;
    }
}
