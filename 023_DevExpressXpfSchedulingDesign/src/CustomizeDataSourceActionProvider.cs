/*
 * A smart-tag command that ensures the model item's "DataSource" property holds a value. It
 * assigns a new DataSource when the property is not set, then selects that value in the designer.
 */
using DevExpress.Xpf.Core.Design;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Model;
using DevExpress.Design.SmartTags;
namespace DevExpress.Xpf.Scheduling.Design {
	internal class CustomizeDataSourceActionProvider : CommandActionLineProvider {
		IModelItem modelItem;
		public CustomizeDataSourceActionProvider(IPropertyLineContext context) : base(context) {
			this.modelItem = Context.ModelItem;
		}
		protected override string GetCommandText() {
			return "Сustomize Data Source";
		}
		protected override void OnCommandExecute(object param) {
			IModelProperty dataSourceProperty = this.modelItem.Properties["DataSource"];
			if (dataSourceProperty == null || !dataSourceProperty.IsSet) {
				dataSourceProperty.SetValue(new DataSource());
			}
			SchedulerSelectionOperations.Select(dataSourceProperty.Value);
		}
	}
}
