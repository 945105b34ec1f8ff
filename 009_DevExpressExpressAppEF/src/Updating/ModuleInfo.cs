/*
 * Data holder that implements IModuleInfo, recording a module's identifier, name, version,
 * assembly file name and main-module flag.
 */
using DevExpress.ExpressApp.Updating;
using System.ComponentModel;
namespace DevExpress.ExpressApp.EF.Updating {
    [Browsable(false)]
    public class ModuleInfo : IModuleInfo {
        public ModuleInfo() { }
        /// <summary>
        /// Only this class or a subclass can assign ID.
        /// </summary>
        public int ID { get; protected set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public string AssemblyFileName { get; set; }
        public bool IsMain { get; set; }
    }
}
