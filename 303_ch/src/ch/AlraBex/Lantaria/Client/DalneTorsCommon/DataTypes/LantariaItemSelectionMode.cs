/*
 * Flags enum for item selection, where Single is the zero value and Multiple is 1.
 */
using System;
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes
{
	[Flags]
	public enum LantariaItemSelectionMode
	{
		Single = 0,
		Multiple = 1
	}
}
