/*
 * A mutable result that handlers fill in to report an error; until it is set, HasError is false
 * and ErrorText is null.
 */
using DevExpress.XtraEditors.DXErrorProvider;

namespace ch.AlraBex.Lantaria.Controls;

public class ErrorEventArgs : EventArgs
{
	#region Constructor

	public ErrorEventArgs()
	{
	}

	#endregion

	#region Properties

	public bool HasError { get; set; }

	public string ErrorText { get; set; }

	public ErrorType ErrorType { get; set; }

	#endregion
}
