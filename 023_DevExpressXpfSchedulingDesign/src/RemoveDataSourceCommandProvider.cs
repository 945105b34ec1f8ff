using DevExpress.Xpf.Core.Design;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Model;
using DevExpress.Design.SmartTags;
namespace DevExpress.Xpf.Scheduling.Design {
	internal class RemoveDataSourceCommandProvider : CommandActionLineProvider {
		IModelItem modelItem;
		public RemoveDataSourceCommandProvider(IPropertyLineContext context) : base(context) {
			this.modelItem = context.ModelItem;
		}
		protected override string GetCommandText() {
			return "Remove Data Source";
		}
		protected override void OnCommandExecute(object param) {
			// The model item here is the data source; its parent is the scheduler that owns the
			// DataSource property.
			IModelItem scheduler = this.modelItem.Parent;
			IModelProperty dataSourceProperty = scheduler.Properties["DataSource"];
			// Clears only when set; the scheduler is selected in either case.
			if(dataSourceProperty != null && dataSourceProperty.IsSet) {
				dataSourceProperty.ClearValue();
			}
			SchedulerSelectionOperations.Select(scheduler);
		}
	}
}
