/*
 * Describes a control that exposes its DevExpress user control and an information message that can
 * be read and set, and that is switched on through Activate and off through Deactivate.
 */
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Vision.Winform.Tools
{
	#region Interfaces - Internal

	#region Interface - IToolControl
	internal interface IToolControl
	{
		#region Properties
		XtraUserControl UserControl { get; }

		string InformationMessage { get; set; }
		#endregion Properties

		#region Methods
		void Activate();

		void Deactivate();
		#endregion Methods
	}
	#endregion Interface

	#endregion Interfaces
}
