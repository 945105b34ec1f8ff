/*
 * Event data for a wizard command button click with a Handled flag that handlers can set; only
 * this assembly can create it.
 */
namespace ch.AlraBex.Lantaria.Forms.Wizard
{
    public class WizardCommandButtonClickEventArgs : WizardUserControlEventArgs
    {
        public bool Handled { get; set; }

        internal WizardCommandButtonClickEventArgs(BaseWizardUserControl userControl)
            : base(userControl)
        {
        }
    }
}
