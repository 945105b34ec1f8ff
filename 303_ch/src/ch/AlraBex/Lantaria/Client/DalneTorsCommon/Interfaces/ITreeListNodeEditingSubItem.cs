/*
 * Sub-item of a tree list node that owns an editing control, which can be removed or destroyed.
 */
using System;
using System.Windows.Forms;
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Interfaces
{
	public interface ITreeListNodeEditingSubItem : IDisposable
	{
		Control EditingControl { get; }
		void RemoveEditingControl();
		void DestroyEditingControl();
	}
}
