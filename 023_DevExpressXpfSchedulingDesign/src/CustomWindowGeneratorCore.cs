/*
 * Adds a new window to the current Visual Studio project from a template embedded in this
 * assembly. CreateWindow finds the active project item and its language, then writes the
 * template's XAML, code-behind and .vstemplate resources to a fresh temp folder. It expands the
 * .vstemplate into the item's collection under a name that does not clash, opens the new XAML item
 * and deletes the temp folder. Subclasses supply only the resource base name and the name the
 * expanded item gets.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using EnvDTE;
using DevExpress.Utils.Design;

namespace DevExpress.Xpf.Scheduling.Design {
    public abstract class CustomWindowGeneratorCore {
        /// <summary>
        /// Manifest resource base name; the part after its last dot becomes the file name of each
        /// extracted file.
        /// </summary>
        protected abstract string TemplateResourceName { get; }
        /// <summary>
        /// Name given to the added item; AddTemplateToProject appends a count when items containing
        /// this name already exist.
        /// </summary>
        protected abstract string ExpandedTemplateName { get; }

        public void CreateWindow() {
            ProjectItem projectItem = DTEHelper.GetCurrentItem(DTEHelper.GetCurrentDTE());
            LanguageId langId = DTEHelper.GetLanguageId(projectItem.ContainingProject);
            string templateFileName = GetTemplateFromResources(TemplateResourceName, langId);
            ProjectItem newProjectItem = AddTemplateToProject(projectItem.Collection, templateFileName);
            DTEHelper.ActivateItem(newProjectItem);
            // Cleanup comes after expansion, because AddFromTemplate reads the extracted files
            // from this folder.
            DeleteDirectory(Path.GetDirectoryName(templateFileName));
        }

        string GetTemplateFromResources(string templateName, LanguageId langId) {
            // A GUID-named subfolder keeps repeated runs from overwriting each other's extracted
            // files.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            Assembly assembly = GetType().Assembly;
            string rcName = templateName + ".xaml";
            // For a template name such as "A.B.MyWindow", resource "A.B.MyWindow.xaml" is saved as
            // "MyWindow.xaml"; with no dot, LastIndexOf gives -1 and the whole name is used.
            string fileName = Path.Combine(dir, templateName.Substring(templateName.LastIndexOf('.') + 1) + ".xaml");
            SaveResourceToFile(assembly, rcName, fileName);
            rcName = templateName + GetXamlFileExtension(langId);
            fileName = Path.Combine(dir, templateName.Substring(templateName.LastIndexOf('.') + 1) + GetXamlFileExtension(langId));
            SaveResourceToFile(assembly, rcName, fileName);
            rcName = templateName + GetVsTemplateFileExtension(langId);
            // The .vstemplate resource is chosen per language but saved as plain ".vstemplate",
            // and this path is returned because AddFromTemplate takes the template manifest.
            fileName = Path.Combine(dir, templateName.Substring(templateName.LastIndexOf('.') + 1) + ".vstemplate");
            SaveResourceToFile(assembly, rcName, fileName);
            return fileName;
            }
        void SaveResourceToFile(Assembly assembly, string resourceName, string fileName) {
            using(FileStream fs = new FileStream(fileName, FileMode.Create)) {
                Stream s = assembly.GetManifestResourceStream(resourceName);
                s.CopyTo(fs);
                fs.Flush(true);
            }
        }
        string GetXamlFileExtension(LanguageId langId) {
            // Only C# and VB projects are handled; any other language throws
            // NotSupportedException, which reaches CreateWindow after the .xaml resource has
            // already been written.
            if(langId != LanguageId.CSharp && langId != LanguageId.VB) throw new NotSupportedException("Only C# and VB languages are supported");
            return (langId == LanguageId.CSharp) ? ".xaml.cs" : ".xaml.vb";
        }
        string GetVsTemplateFileExtension(LanguageId langId) {
            if(langId != LanguageId.CSharp && langId != LanguageId.VB) throw new NotSupportedException("Only C# and VB languages are supported");
            return (langId == LanguageId.CSharp) ? ".vstemplate.cs" : ".vstemplate.vb";
        }
        ProjectItem AddTemplateToProject(ProjectItems projectItems, string templateFileName) {
            // Counts every existing item whose name contains the expanded name: with "Win.xaml"
            // and "Win1.xaml" present, suffix is 2 and the new item becomes "Win2".
            int suffix = 0;
            foreach(ProjectItem item in projectItems) {
                if(item.Name.Contains(ExpandedTemplateName)) suffix++;
            }
            string fileName = (suffix == 0) ? ExpandedTemplateName : ExpandedTemplateName + suffix;
            projectItems.AddFromTemplate(templateFileName, fileName);
            string expandedXamlFileName = fileName + ".xaml";
            // The new XAML item is found by its expected name after expansion; null is returned if
            // no item matches.
            foreach(ProjectItem item in projectItems) if(item.Name == expandedXamlFileName) return item;
            return null;
        }
        void DeleteDirectory(string path) {
            // An IOException during cleanup is swallowed so a locked temp file does not fail
            // window creation; other exceptions still propagate.
            try {
                if(Directory.Exists(path))
                    this.DeleteFileSystemInfo(new DirectoryInfo(path));
            }
            catch(IOException) {
            }
        }
        /// <summary>
        /// Deletes depth-first, removing a directory's entries before the directory itself, since a
        /// non-recursive Delete fails on a non-empty directory.
        /// </summary>
        void DeleteFileSystemInfo(FileSystemInfo info) {
            DirectoryInfo directoryInfo = info as DirectoryInfo;
            if(directoryInfo != null) {
                var fileSystemEntries = directoryInfo.EnumerateFileSystemInfos();
                foreach(var entryInfo in fileSystemEntries) this.DeleteFileSystemInfo(entryInfo);
            }
            // Resetting attributes clears read-only flags that would otherwise make Delete throw.
            info.Attributes = FileAttributes.Normal;
            info.Delete();
        }
    }
}
