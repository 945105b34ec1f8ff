/*
 * Smart-tag command that opens a mappings object for editing. It reads the property named at
 * construction from the model item, creates and assigns a mappings object when that property is
 * unset, and then selects the property's value. The command text serves both as the button caption
 * and as the name of the editing scope.
 */
using System;
using DevExpress.Xpf.Core.Design;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Model;
using DevExpress.Design.SmartTags;
namespace DevExpress.Xpf.Scheduling.Design {
	internal class CustomizeMappingsActionProvider : CommandActionLineProvider {
		IModelItem modelItem;
		string commandText;
		string propertyName;
		Func<MappingsBase> createModelMappings;
		public CustomizeMappingsActionProvider(IPropertyLineContext context, string commandText, string propertyName, Func<MappingsBase> createModelMappings) : base(context) {
			this.modelItem = Context.ModelItem;
			this.commandText = commandText;
			this.propertyName = propertyName;
			this.createModelMappings = createModelMappings;
		}
		protected override string GetCommandText() {
			return this.commandText;
		}
		protected override void OnCommandExecute(object param) {
			IModelProperty property = this.modelItem.Properties[this.propertyName];
			if(property == null || !property.IsSet) {
				using (IModelEditingScope scope = modelItem.BeginEdit(this.commandText)) {
					MappingsBase mappings = createModelMappings();
					IModelItem mappingsModelItem = property.SetValue(mappings);
					// The assignment goes through the designer model and returns a model item for
					// the new object. Clearing each of that item's properties leaves none of them
					// set explicitly.
					foreach (IModelProperty prop in mappingsModelItem.Properties) {
						prop.ClearValue();
					}
					scope.Complete();
				}
			}
			SchedulerSelectionOperations.Select(property.Value);
		}
	}
}
