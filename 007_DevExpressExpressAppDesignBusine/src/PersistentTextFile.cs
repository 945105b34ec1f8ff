/*
 * Provides the Visual Studio document-data and file-persistence plumbing shared by the editor's
 * files; subclasses supply LoadCore, SaveCore and the format description. Load confirms the file
 * can be opened for reading, calls LoadCore, clears the dirty flag and records the name. The
 * OnDocumentLoaded hook then runs whether or not loading succeeded. Save calls SaveCore only when
 * IsDirty is true; when the name is remembered, it adopts that name and clears the flag.
 * Unexpected exceptions in Load and Save are shown through the UI service while ShowError is on,
 * then rethrown. Services come from the given provider until the object is disposed.
 */
using System;
using System.ComponentModel;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.OLE.Interop;
using System.Windows.Forms.Design;
using System.Globalization;
using EnvDTE;
using System.Windows.Forms;
using DevExpress.ExpressApp.Utils;
using IServiceProvider = System.IServiceProvider;
namespace DevExpress.ExpressApp.Design.BusinessObjectEditorUI {
    public abstract partial class PersistentTextFile : IVsPersistDocData, IPersistFileFormat, IPersist, IServiceProvider, IDisposable {
        /// <summary>
        /// Global switch read by ShowException; when false, exceptions are only rethrown, with no
        /// message shown.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public static bool ShowError = true;
        private bool isDisposed;
        private string fileName = string.Empty;
        /// <summary>
        /// Last write time seen on disk. Starting at MinValue means the first check on an existing
        /// file reports it as changed.
        /// </summary>
        private DateTime lastWriteTime = DateTime.MinValue;
        private IServiceProvider serviceProvider;
        private bool isDirty;
        public PersistentTextFile(IServiceProvider serviceProvider) {
            this.serviceProvider = serviceProvider;
        }
        public abstract uint FileFormat { get; }
        public abstract string FileDescription { get; }
        public abstract string FileExtension { get; }
        protected abstract void LoadCore(string fileName);
        protected abstract void SaveCore(string fileName);
        public virtual bool IsDirty { get { return isDirty; } }
        /// <summary>
        /// Zero until OnRegisterDocData records the running document table cookie.
        /// </summary>
        public uint DocCookie { get; protected set; }
        public IVsHierarchy Hierarchy { get; protected set; }
        public uint ItemId { get; protected set; }
        public string FileName {
            get { return fileName; }
        }
        public virtual int Close() {
            Dispose();
            return 0;
        }
        public int GetGuidEditorType(out Guid pClassID) {
            return ((IPersistFileFormat)this).GetClassID(out pClassID);
        }
        public int IsDocDataDirty(out int pfDirty) {
            return ((IPersistFileFormat)this).IsDirty(out pfDirty);
        }
        /// <summary>
        /// Always reports reloadable; ReloadDocData goes through Load with the stored name.
        /// </summary>
        public int IsDocDataReloadable(out int pfReloadable) {
            pfReloadable = 1;
            return VSConstants.S_OK;
        }
        public int LoadDocData(string pszMkDocument) {
            return ((IPersistFileFormat)this).Load(pszMkDocument, 0, 0);
        }
        public int OnRegisterDocData(uint docCookie, IVsHierarchy docHierarchy, uint docItemId) {
            DocCookie = docCookie;
            Hierarchy = docHierarchy;
            ItemId = docItemId;
            return VSConstants.S_OK;
        }
        public int ReloadDocData(uint grfFlags) {
            return ((IPersistFileFormat)this).Load(fileName, grfFlags, 0);
        }
        /// <summary>
        /// The new name is not taken over, so FileName keeps the old path.
        /// </summary>
        public int RenameDocData(uint grfAttribs, IVsHierarchy pHierNew, uint itemidNew, string pszMkDocumentNew) {
            return VSConstants.S_OK;
        }
        /// <summary>
        /// Always saves to the current FileName and never reports a new name or a cancellation; the
        /// result is Save's.
        /// </summary>
        public int SaveDocData(VSSAVEFLAGS dwSave, out string pbstrMkDocumentNew,
            out int pfSaveCanceled) {
            pbstrMkDocumentNew = null;
            pfSaveCanceled = (int)0;
            int hr = ((IPersistFileFormat)this).Save(fileName, 0, 0);
            return hr;
        }

        public int SetUntitledDocPath(string pszDocDataPath) {
            // We are handling only one format.
            return ((IPersistFileFormat)this).InitNew(FileFormat);
        }
        public int GetClassID(out Guid pClassID) {
            pClassID = GuidList.guidBusinessObjectEditorEditorFactory;
            return VSConstants.S_OK;
        }
        /// <summary>
        /// Sets the flag only when CanEditFile allows. The return value is the resulting flag, so
        /// it is true if the file was already dirty, even when editing is now refused.
        /// </summary>
        public virtual bool SetIsDirty() {
            if(CanEditFile()) isDirty = true;
            return isDirty;
        }
        public int GetCurFile(out string ppszFilename, out uint pnFormatIndex) {
            pnFormatIndex = FileFormat;
            ppszFilename = fileName;
            return VSConstants.S_OK;
        }
        /// <summary>
        /// Builds the filter as description with pattern, pattern, then a blank line, using '\n' as
        /// separator. Example: description D and extension .bo give "D (*.bo)\n*.bo\n\n".
        /// </summary>
        public int GetFormatList(out string ppszFormatList) {
            char nullChar = '\n';
            string fmtList = string.Format(CultureInfo.InvariantCulture,
                "{0} (*{1}){2}*{1}{2}{2}", FileDescription,
                FileExtension, nullChar);
            ppszFormatList = fmtList;
            return VSConstants.S_OK;
        }
        /// <summary>
        /// Only the single FileFormat index is accepted.
        /// </summary>
        public int InitNew(uint nFormatIndex) {
            if(nFormatIndex != FileFormat) {
                return VSConstants.E_INVALIDARG;
            }
            isDirty = false;
            return VSConstants.S_OK;
        }
        int IPersistFileFormat.IsDirty(out int pfIsDirty) {
            if(IsDirty) {
                pfIsDirty = 1;
            } else {
                pfIsDirty = 0;
            }
            return VSConstants.S_OK;
        }
        /// <summary>
        /// grfMode and fReadOnly are not used. Opening a StreamReader makes a missing or unreadable
        /// file throw before LoadCore runs.
        /// </summary>
        public int Load(string pszFilename, uint grfMode, int fReadOnly) {
            if(pszFilename == null) {
                return VSConstants.E_INVALIDARG;
            }
            try {
                using(StreamReader reader = new StreamReader(pszFilename)) {
                    if(reader == null) {
                        return VSConstants.E_ACCESSDENIED;
                    }
                    reader.Close();
                }
                LoadCore(pszFilename);
                isDirty = false;
                FileAttributes fileAttributes = File.GetAttributes(pszFilename);
                // The stored name changes only when it is empty or differs ignoring case, so a
                // path differing only in case keeps the earlier spelling.
                if(string.IsNullOrEmpty(fileName) || string.Compare(fileName, pszFilename, true) != 0) {
                    fileName = pszFilename;
                }
            } catch (Exception e) {
                ShowException(e);
                throw;
            } finally {
                // OnDocumentLoaded runs after a failed load too; an exception from it is also
                // shown and rethrown.
                try {
                    OnDocumentLoaded();
                } catch(Exception ex) {
                    ShowException(ex);
                    throw;
                }

            }
            return VSConstants.S_OK;
        }
        protected virtual void OnDocumentLoaded() {
        }
        /// <summary>
        /// Returns true when the file on disk is newer than the recorded time, and records the new
        /// time. A bad path or a missing file returns false and keeps the old time.
        /// </summary>
        private bool UpdateLastWriteTime() {
            bool result = false;
            FileInfo fileInfo = null;
            try {
                fileInfo = new FileInfo(FileName);
            } catch {
            }
            if(fileInfo != null && fileInfo.Exists) {
                result = lastWriteTime < fileInfo.LastWriteTime;
                lastWriteTime = fileInfo.LastWriteTime;
            }
            return result;
        }
        /// <summary>
        /// Reacts only to the window showing this file. A newer file on disk is reloaded at once
        /// when there are no unsaved edits; otherwise it is reloaded only if the user answers Yes.
        /// </summary>
        private void WindowEvents_WindowActivated(Window GotFocus, Window LostFocus) {
            if(GotFocus.Document != null && GotFocus.Document.FullName == FileName) {
                if(UpdateLastWriteTime()) {
                    if(!isDirty || DialogResult.Yes == GetUIService().ShowMessage(
                        string.Format(Resources.Resources.ReloadChangedFileQuestion, Path.GetFileName(FileName)),
                        Resources.Resources.BusinessObjectEditor,
                        MessageBoxButtons.YesNo)) {
                        LoadDocData(FileName);
                    }
                }
            }
        }
        public bool CanEditFile() {
            return Core.ProjectWrapper.CanEditFile(
                new string[] { FileName }, 
                this
            );
        }
        /// <summary>
        /// Passing null or the current name always remembers it. When the file is not dirty,
        /// SaveCore is skipped, but remembering still clears the flag. An ArgumentException or
        /// IOException from SaveCore returns E_FAIL with the name and flag unchanged; other
        /// exceptions are shown and rethrown.
        /// </summary>
        public int Save(string pszFilename, int fRemember, uint nFormatIndex) {
            int result = VSConstants.S_OK;
            try {
                if(pszFilename == null || pszFilename == fileName) {
                    fRemember = 1;
                }
                if(IsDirty) {
                    try {
                        SaveCore(pszFilename);
                        // Records this write so the next window activation does not treat it as an
                        // outside change.
                        UpdateLastWriteTime();
                    } catch(ArgumentException) {
                        result = VSConstants.E_FAIL;
                    } catch(IOException) {
                        result = VSConstants.E_FAIL;
                    }
                }
                if(VSConstants.E_FAIL == result) {
                    return result;
                }
                if(fRemember != 0) {
                    // With a null name, the stored one is kept.
                    if(pszFilename != null && !fileName.Equals(pszFilename)) {
                        fileName = pszFilename;
                    }
                    isDirty = false;
                }
            } catch(Exception e) {
                ShowException(e);
                throw;
            }
            return result;
        }
        public int SaveCompleted(string pszFilename) {
            return VSConstants.S_OK;
        }
        /// <summary>
        /// After disposal, no services are handed out.
        /// </summary>
        public object GetService(Type serviceType) {
            if(isDisposed) {
                return null;
            }
            return serviceProvider.GetService(serviceType);
        }
        private IUIService GetUIService() {
            return ObjectFactory.CreateInstance(() => this.GetService<IUIService>());
        }
        public T GetService<T>() {
            return (T)GetService(typeof(T));
        }
        protected virtual void ShowException(Exception e) {
            if(ShowError) {
                GetUIService().ShowError(e);
            }
        }
    }

}
