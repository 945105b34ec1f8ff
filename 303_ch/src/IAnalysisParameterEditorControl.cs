/*
 * Contract for a user control that edits analysis parameter items, either by modifying given items
 * or by creating items from entities, and then hands back the resulting items.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
internal interface IAnalysisParameterEditorControl
{
	UserControl Control { get; }
	string EditorName { get; }
	void ConfigureForItemsModification(IEnumerable<IAnalysisParameterItem> items);
	IEnumerable<IAnalysisParameterItem> GetModifiedItems();
	void ConfigureForItemsCreation(IEnumerable<IAnalysisParameterEntity> entities);
	IEnumerable<IAnalysisParameterItem> GetCreatedItems();
}
