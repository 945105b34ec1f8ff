/*
 * Contract for an editor that exposes a WinForms control and works in two modes: modifying given
 * analysis parameter items, or creating new items for given entities, each mode returning its
 * resulting items.
 */
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lantaria.AnalysisParameter.Editors
{
    internal interface IAnalysisParameterItemEditor
    {
        UserControl Control { get; }
        string EditorName { get;  }
        void ConfigureForItemsModification(IEnumerable<IAnalysisParameterItem> items);
        IEnumerable<IAnalysisParameterItem> GetModifiedItems();
        void ConfigureForItemsCreation(IEnumerable<IAnalysisParameterEntity> entities);
        IEnumerable<IAnalysisParameterItem> GetCreatedItems();
    }
}
