/*
 * A smart-tag command labeled "Back to DataSource" that selects the parent of the model item
 * captured at construction, moving the designer selection one level up.
 */
using DevExpress.Xpf.Core.Design;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Model;
using DevExpress.Design.SmartTags;
namespace DevExpress.Xpf.Scheduling.Design {
	internal class BackToDataSourceCommandProvider : CommandActionLineProvider {
		IModelItem modelItem;
		public BackToDataSourceCommandProvider(IPropertyLineContext context) : base(context) {
			this.modelItem = context.ModelItem;
		}
		protected override string GetCommandText() {
			return "Back to " + typeof(DataSource).Name;
		}
		protected override void OnCommandExecute(object param) {
			SchedulerSelectionOperations.Select(this.modelItem.Parent);
		}
	}
}
