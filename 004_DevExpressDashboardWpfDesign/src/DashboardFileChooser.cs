/*
 * Opens a file dialog limited to XML dashboard files. Every chosen path is kept in a static list
 * shared by all callers in the process, and the smart-tag menu lists these paths as project files.
 */
namespace DevExpress.DashboardWpf.Design {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Win32;

    public static class DashboardFileChooser {
        public static readonly string DashboardFiles = "Dashboard Files (*.xml)|*.xml";
        static readonly List<string> recent = new List<string>();
        public static IEnumerable<string> Recent { get { return recent; } }
        public static string Choose() {
            OpenFileDialog dlg = new OpenFileDialog {
                Filter = DashboardFiles,
                RestoreDirectory = true
            };
            if (dlg.ShowDialog() != true) 
                return null;
            // Paths are compared as exact strings, so each path is stored only once.
            if (!recent.Contains(dlg.FileName)) recent.Add(dlg.FileName);
            return dlg.FileName;
        }
    }
}
