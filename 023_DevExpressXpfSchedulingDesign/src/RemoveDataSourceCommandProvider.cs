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
			// The model item here is the data source or one of its mappings objects; the scheduler that
			// owns the DataSource property is the nearest SchedulerControl above it.
			IModelItem scheduler = this.modelItem.Parent;
			while(!(scheduler.GetCurrentValue() is SchedulerControl))
				scheduler = scheduler.Parent;
			IModelProperty dataSourceProperty = scheduler.Properties["DataSource"];
			// Clears only when set; the scheduler is selected in either case.
			if(dataSourceProperty != null && dataSourceProperty.IsSet) {
				dataSourceProperty.ClearValue();
			}
			SchedulerSelectionOperations.Select(scheduler);
		}
	}
}
