/*
 * Offers "Save Mpc4g2 diagnostics info" for Standard devices and sets how the saved file is named:
 * the .vmdiag extension and a matching file-dialog filter.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Standard.UI
{
    internal class Mpc4g2StandardSaveDiagnosticsInfoActionDescriptor : SaveDiagnosticsInfoActionDescriptor
    {
        #region Public properties

        /// <inheritdoc />
        protected override string FileExtension
        {
            // Includes the leading dot.
            get { return ".vmdiag"; }
        }

        /// <inheritdoc />
        protected override string FileFilter
        {
            // Uses the description|pattern pair format, so the dialog shows the description text
            // and lists only files ending in .vmdiag.
            get { return "Diagnostics files (*.vmdiag)|*.vmdiag"; }
        }

        #endregion

        #region Construction and destruction

        /// <summary>
        /// Constructor
        /// </summary>
        public Mpc4g2StandardSaveDiagnosticsInfoActionDescriptor()
            : base("Save Mpc4g2 diagnostics info")
        {
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override SaveDiagnosticsInfoAction CreateAction(ISystemManagerNode node)
        {
            // Any node not an Common.Mpc4g2StandardNode throws here.
            return new Mpc4g2StandardSaveDiagnosticsInfoAction((Common.Mpc4g2StandardNode)node);
        }

        #endregion
    }
}
