using System;
using ch.AlraBex.Lantaria.Controls.Interfaces;

namespace ch.AlraBex.Lantaria.Controls
{
	/// <summary>
	/// This class handles LantariaRichTextBoxPasteEventArgs
	/// </summary>
	public class LantariaRichTextBoxPasteEventArgs : EventArgs
	{
		/// <summary>
		/// Set once in the constructor; the event never changes which object it carries.
		/// </summary>
		readonly ISelectable m_selectedObject;

		/// <summary>
		/// Constructor of LantariaRichTextBoxPasteEventArgs class
		/// </summary>
		/// <param name="selectedObj">Selected objec</param>

		public LantariaRichTextBoxPasteEventArgs(ISelectable selectedObj)
		{
			// Stored as given, so a null selection reaches the handlers unchanged.
			m_selectedObject = selectedObj;
		}

		/// <summary>
		/// Represents the SelectedObject
		/// </summary>

		public ISelectable SelectedObject
		{
			// Read-only; handlers cannot swap the selected object.
			get { return m_selectedObject; }
		}
	}
}
