namespace ch.AlraBex.Lantaria.Controls
{
	public partial class OldWizardProgressPane
	{
		public OldWizardProgressPane()
		{
			InitializeComponent();
		}
	}
}
