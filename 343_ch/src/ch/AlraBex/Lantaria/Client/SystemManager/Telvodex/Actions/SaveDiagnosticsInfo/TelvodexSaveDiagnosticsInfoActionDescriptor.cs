using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SaveDiagnosticsInfo
{
    /// <summary>
    ///     Save whole device debug information to file.
    /// </summary>
    internal class TelvodexSaveDiagnosticsInfoActionDescriptor : SaveDiagnosticsInfoActionDescriptor
    {
        /// <summary>
        ///     Save filename extension. Will be added to wizard filter
        /// </summary>
        protected override string FileExtension
        {
            // Added to the save wizard filter together with FileFilter.
            get { return ".zip"; }
        }

        /// <summary>
        ///     Save wizard filter description
        /// </summary>
        protected override string FileFilter
        {
            get { return "Backup File"; }
        }

        /// <summary>
        ///     Constructor of <see cref="TelvodexSaveDiagnosticsInfoActionDescriptor" />.
        /// </summary>
        public TelvodexSaveDiagnosticsInfoActionDescriptor()
            : base("VmSaveDiagnosticsInfoAction")
        {
        }

        /// <summary>
        ///     Create the save-diagnostics action.
        /// </summary>
        /// <param name="node">
        ///     The node.
        /// </param>
        /// <returns>
        ///     The <see cref="SaveDiagnosticsInfoAction" />.
        /// </returns>
        protected override SaveDiagnosticsInfoAction CreateAction(ISystemManagerNode node)
        {
            // A new action is created per call. A node that is not a TelvodexDeviceNode is
            // rejected only when the diagnostics are fetched, not here.
            return new TelvodexSaveDiagnosticsInfoAction(node);
        }
    }
}
