/*
 * Adds a new dashboard class to the current Visual Studio project from C# or VB templates embedded
 * in this assembly. CreateDashboard copies the template files into a new temporary folder. It then
 * adds them under the first free name to the collection that holds the selected project item. The
 * folder is deleted afterwards, even when adding fails. The result pairs the new project item with
 * its type name.
 */
namespace DevExpress.DashboardWpf.Design {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using DevExpress.Utils.Design;
    using EnvDTE;

    public class DashboardGenerator {
        protected string ResourcePath { get { return "DevExpress.DashboardWpf.Design.Resources"; } }
        protected string TemplateName { get { return "Dashboard"; } }
        public DashboardGeneratorResult CreateDashboard() {
            string templateFileName = GetTemplateFromResources();
            try {
                return AddTemplateToProject(templateFileName);
            } finally {
                // templateFileName is the .vstemplate path, so its directory is the temporary
                // folder created for this call.
                DeleteDirectory(Path.GetDirectoryName(templateFileName));
            }
        }
        DashboardGeneratorResult AddTemplateToProject(string templateFileName) {
            ProjectItem currentProjectItem = DTEHelper.GetCurrentItem(DTEHelper.GetCurrentDTE());
            ProjectItems projectItems = currentProjectItem.Collection;
            Int32 index = 1;
            string itemName = string.Empty;
            string targetItemName = string.Empty;
            LanguageId languageId = GetLanguageId();
            string extension = (languageId == LanguageId.CS) ? ".cs" : ".vb";
            // Tries Dashboard1, Dashboard2 and so on until no item has that name with the language
            // extension. If Dashboard1.cs exists and Dashboard2.cs does not, the new item is
            // Dashboard2.
            while (true) {
                itemName = TemplateName + index;
                targetItemName = itemName + extension;
                if (!projectItems.Cast<ProjectItem>().Any(item => item.Name == targetItemName)) break;
                ++index;
            }
            projectItems.AddFromTemplate(templateFileName, itemName);
            // Finds the added item by its expected file name and returns null if no item matches.
            foreach (ProjectItem item in projectItems) {
                if (item.Name == targetItemName) {
                    return new DashboardGeneratorResult() { Item = item, TypeName = itemName };
                }
            }
            return null;
        }
        void DeleteDirectory(string path) {
            try {
                // Only IOException is swallowed, so a leftover temporary folder does not fail the
                // generation.
                if (Directory.Exists(path)) DeleteFileSystemInfo(new DirectoryInfo(path));
            } catch (IOException) {
            }
        }
        /// <summary>
        /// Deletes depth-first and resets attributes to Normal first, so read-only entries can also
        /// be removed.
        /// </summary>
        void DeleteFileSystemInfo(FileSystemInfo info) {
            DirectoryInfo dir = info as DirectoryInfo;
            if (dir != null) {
                IEnumerable<FileSystemInfo> subItems = dir.EnumerateFileSystemInfos();
                foreach (FileSystemInfo subItem in subItems) DeleteFileSystemInfo(subItem);
            }
            info.Attributes = FileAttributes.Normal;
            info.Delete();
        }
        LanguageId GetLanguageId() {
            LanguageId languageId = DTEHelper.GetActiveLanguageId();
            // Template extraction and naming both depend on this check. Any other language throws
            // before a file is written or the project is changed.
            if (languageId != LanguageId.CS && languageId != LanguageId.VB) throw new NotSupportedException("Only C# and VB languages are supported");
            return languageId;
        }
        string GetTemplateFromResources() {
            LanguageId languageId = GetLanguageId();
            string templatesPath = ResourcePath + "." + (languageId == LanguageId.CS ? "CSharp" : "VisualBasic");
            string name = TemplateName;
            string extension = languageId == LanguageId.CS ? ".cs" : ".vb";
            string templateName = name + extension;
            string designerTemplateName = name + ".Designer" + extension;
            string vstemplateName = name + ".vstemplate";
            // A GUID-named folder under the temp path keeps separate runs apart.
            string destPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(destPath);
            Assembly assembly = GetType().Assembly;
            // A resource name is the resource path, the language folder and the file name joined
            // by dots, for example ending in CSharp.Dashboard.cs.
            string resourceName = templatesPath + "." + templateName;
            string outputName = Path.Combine(destPath, templateName);
            SaveResourceToFile(assembly, resourceName, outputName);
            resourceName = templatesPath + "." + designerTemplateName;
            outputName = Path.Combine(destPath, designerTemplateName);
            SaveResourceToFile(assembly, resourceName, outputName);
            resourceName = templatesPath + "." + vstemplateName;
            outputName = Path.Combine(destPath, vstemplateName);
            SaveResourceToFile(assembly, resourceName, outputName);
            // The .vstemplate is written last, so this is its path, which the caller passes to
            // AddFromTemplate.
            return outputName;
        }
        void SaveResourceToFile(Assembly assembly, string resourceName, string fileName) {
            using (FileStream stream = new FileStream(fileName, FileMode.Create)) {
                Stream resource = assembly.GetManifestResourceStream(resourceName);
                resource.CopyTo(stream);
                stream.Flush(true);
            }

        }
    }
    public class DashboardGeneratorResult {
        public ProjectItem Item { get; set; }
        public string TypeName { get; set; }
    }
}
