/*
 * Builds the design-time smart-tag commands for a scheduler data source, one each for
 * appointments, appointment labels, appointment statuses and resources. The wizard context hands
 * every kind to a wizard command with fixed binding metadata. The mapping context builds a command
 * only when an items source is set and its item fields can be read, either by reflecting the
 * property named by a typed source's path or from a design-data object type. Current mapping
 * entries are matched to those fields by name, and a model is built in which a field bound by one
 * mapping is offered to no other mapping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Windows.Design.Model;
using DevExpress.Xpf.Core.Design;
using DevExpress.Xpf.Core.DataSources;
using System.Reflection;

namespace DevExpress.Xpf.Scheduling.Design {
	class ItemsSourceWizardActionListPropertyLineContext : ItemsSourceActionListPropertyLineContextBase {
		public ItemsSourceWizardActionListPropertyLineContext(FrameworkElementSmartTagPropertiesViewModel context) : base(context) { }
		protected override ItemsSourceActionCommandBase TryCreateAppointmentsCommand(ModelItem ownerDataSourceItem) {
			// Only appointments get custom binding properties from a dedicated builder; the three
			// other kinds use the empty builder's set.
			ItemsSourceMetadataProvider metadataProvider = new AppointmentsSourceMetadataProvider(new AppointmentCustomBindingPropertiesBuilder().Create());
			return new ItemsSourceWizardActionCommand("Appointments", ownerDataSourceItem, metadataProvider);
		}
		protected override ItemsSourceActionCommandBase TryCreateLabelsCommand(ModelItem ownerDataSourceItem) {
			ItemsSourceMetadataProvider metadataProvider = new AppointmentLabelsSourceMetadataProvider(
				EmptyCustomBindingPropertiesBuilder.Instance.Create());
			return new ItemsSourceWizardActionCommand("Appointment Labels", ownerDataSourceItem, metadataProvider);
		}
		protected override ItemsSourceActionCommandBase TryCreateStatusesCommand(ModelItem ownerDataSourceItem) {
			ItemsSourceMetadataProvider metadataProvider = new AppointmentStatusesSourceMetadataProvider(
				EmptyCustomBindingPropertiesBuilder.Instance.Create());
			return new ItemsSourceWizardActionCommand("Appointment Statuses", ownerDataSourceItem, metadataProvider);
		}
		protected override ItemsSourceActionCommandBase TryCreateResourcesCommand(ModelItem ownerDataSourceItem) {
			ItemsSourceMetadataProvider metadataProvider = new ResourcesSourceMetadataProvider(
				EmptyCustomBindingPropertiesBuilder.Instance.Create());
			return new ItemsSourceWizardActionCommand("Resources", ownerDataSourceItem, metadataProvider);
		}
		/// <summary>
		/// The wizard context keeps its menu items as they are, so it has nothing to rebuild here.
		/// </summary>
		protected override void UpdateMenuItems() { }
	}

	class ItemsSourceMappingActionListPropertyLineContext : ItemsSourceActionListPropertyLineContextBase {
		readonly ActionListPropertyLineModelHandler handler;
		public ItemsSourceMappingActionListPropertyLineContext(FrameworkElementSmartTagPropertiesViewModel context) : base(context) {
			// The handler is given a callback that rebuilds Items through CreateMenuItems.
			handler = new ActionListPropertyLineModelHandler(context, () => UpdateMenuItems());
		}
		#region ItemsSourceActionListPropertyLineContextBase implementation
		protected override ItemsSourceActionCommandBase TryCreateAppointmentsCommand(ModelItem ownerDataSourceItem) {
			return TryCreateCommand("Appointments", ownerDataSourceItem, new AppointmentMappingsContext());
		}
		protected override ItemsSourceActionCommandBase TryCreateLabelsCommand(ModelItem ownerDataSourceItem) {
			return TryCreateCommand("Appointment Labels", ownerDataSourceItem, new AppointmentLabelMappingsContext());
		}
		protected override ItemsSourceActionCommandBase TryCreateStatusesCommand(ModelItem ownerDataSourceItem) {
			return TryCreateCommand("Appointment Statuses", ownerDataSourceItem, new AppointmentStatusMappingsContext());
		}
		protected override ItemsSourceActionCommandBase TryCreateResourcesCommand(ModelItem ownerDataSourceItem) {
			return TryCreateCommand("Resources", ownerDataSourceItem, new ResourceMappingsContext());
		}
		protected override void UpdateMenuItems() {
			Items = CreateMenuItems();
		}
		#endregion
		/// <summary>
		/// Each guard below returns null, so no command appears, when the items source is unset or
		/// null, when its fields cannot be read, or when it is neither supported source shape.
		/// </summary>
		ItemsSourceActionCommandBase TryCreateCommand(string commandText, ModelItem ownerDataSourceItem, ItemsSourceMappingsContextBase context) {
			ItemsSourceMetadataProvider metadataProvider = context.CreateMetadataProvider();
			ModelProperty itemsSourceProperty = metadataProvider.GetItemsSourceProperty(ownerDataSourceItem);
			if (itemsSourceProperty == null || !itemsSourceProperty.IsSet) return null;
			object source = itemsSourceProperty.ComputedValue;
			if (source == null) return null;
			var allowedFields = TryCreateFields(source);
			if (allowedFields == null) return null;
			// These MappingInfo objects are the ones CreateModel later fills with allowed fields
			// and a bound field.
			IList<MappingInfo> allowedMappings = metadataProvider.CustomBindingProperties.Cast<MappingInfo>().ToList();
			// The result is null when no mappings object is set; FindFieldInfo then binds every
			// mapping to FieldInfo.Empty.
			ExistingMappingsCollection existingMappings = TryGetExistingMappings(metadataProvider.GetItemsSourceMappingProperty(ownerDataSourceItem),
				allowedFields);
			InitializeContext(context, allowedMappings, allowedFields, existingMappings);
			return new ItemsSourceMappingActionCommand(commandText, ownerDataSourceItem, metadataProvider, context);
		}
		#region Fields
		/// <summary>
		/// Only a TypedSimpleSource or an IEnumerableDataSource can supply fields; any other source
		/// gives null and suppresses the command.
		/// </summary>
		FieldInfoCollection TryCreateFields(object source) {
			TypedSimpleSource typedSimpleSource = source as TypedSimpleSource;
			if (typedSimpleSource != null)
				return TryCreateFieldsCore(typedSimpleSource);
			IEnumerableDataSource enumerableDataSource = source as IEnumerableDataSource;
			if (enumerableDataSource != null)
				return TryCreateFieldsCore(enumerableDataSource);
			return null;
		}
		/// <summary>
		/// Looks for the ContextType property whose name equals Path exactly; DeclaredOnly means an
		/// inherited property of that name is not matched, and no match gives null.
		/// </summary>
		FieldInfoCollection TryCreateFieldsCore(TypedSimpleSource source) {
			Type contextType = source.ContextType;
			if (contextType == null) return null;
			string path = source.Path;
			if (string.IsNullOrEmpty(path)) return null;
			PropertyInfo[] properties = contextType
				.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			foreach (PropertyInfo property in properties) {
				if (property.Name != path) continue;
				// Fields come from the declared public instance properties of the collection's
				// item type, as that type exists at design time.
				var collectionProperties = GetItemType(property.PropertyType)
					.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				return CreateFieldsCore(collectionProperties);
			}
			return null;
		}
		/// <summary>
		/// Arrays give their element type; a type that is IEnumerable&lt;T&gt; or implements it
		/// gives T from the first such interface found; anything else is returned unchanged. For
		/// example, List&lt;Appointment&gt; gives Appointment.
		/// </summary>
		static Type GetItemType(Type collectionType) {
			if (collectionType.IsArray) return collectionType.GetElementType();
			Type enumerableType = collectionType.IsGenericType && collectionType.GetGenericTypeDefinition() == typeof(IEnumerable<>)
				? collectionType
				: collectionType.GetInterfaces().FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));
			return enumerableType != null ? enumerableType.GetGenericArguments()[0] : collectionType;
		}
		/// <summary>
		/// Only a SimpleDataSourceBase with a design data object type works; unlike the path case,
		/// GetProperties() here takes all public properties, inherited ones included.
		/// </summary>
		FieldInfoCollection TryCreateFieldsCore(IEnumerableDataSource source) {
			var design = source as SimpleDataSourceBase;
			if (design == null) return null;
			IDesignDataSettings designData = design.DesignData;
			if (designData == null) return null;
			Type objectType = designData.DataObjectType;
			if (objectType == null) return null;
			return CreateFieldsCore(objectType.GetProperties());
		}
		/// <summary>
		/// One FieldInfo per property, with its name and type, in the order the properties arrive.
		/// </summary>
		FieldInfoCollection CreateFieldsCore(PropertyInfo[] properties) {
			int length = properties.Length;
			FieldInfoCollection fields = new FieldInfoCollection();
			for (int i = 0; i < length; i++) {
				PropertyInfo property = properties[i];
				fields.Add(new FieldInfo(property.Name, property.PropertyType));
			}
			return fields;
		}
		#endregion
		#region Mappings
		/// <summary>
		/// Each property of the mappings item whose computed value is a Mapping becomes an entry
		/// keyed by that property's name.
		/// </summary>
		ExistingMappingsCollection TryGetExistingMappings(ModelProperty mappingsProperty, FieldInfoCollection allowedFields) {
			if (mappingsProperty == null || !mappingsProperty.IsSet) return null;
			ModelItem mappings = mappingsProperty.Value;
			if (mappings == null) return null;
			ExistingMappingsCollection existingMappings = new ExistingMappingsCollection();
			foreach (ModelProperty item in mappings.Properties) {
				Mapping mapping = item.ComputedValue as Mapping;
				if (mapping == null) continue;
				string mappingName = item.Name;
				FieldInfo fieldInfo = allowedFields.FindByName(mapping.FieldName);
				// A field name that the source does not expose is still kept, as a FieldInfo built
				// from the name alone, so that mapping is not dropped.
				if (fieldInfo == null)
					fieldInfo = new FieldInfo(mapping.FieldName);
				existingMappings.Add(mappingName, fieldInfo);
			}
			return existingMappings;
		}
		void InitializeContext(ItemsSourceMappingsContextBase context, IList<MappingInfo> allowedMappings, FieldInfoCollection allowedFields,
				ExistingMappingsCollection existingMappings) {
			context.ExistingMappings = existingMappings;
			context.Model = CreateModel(allowedMappings, allowedFields, existingMappings);
		}
		/// <summary>
		/// Walks the mappings in order and keeps this rule: a field bound by one existing mapping
		/// appears only in that mapping's AllowedFields. Example with fields Start, End and
		/// Subject: if A is bound to Start, A receives all three and Start leaves the pool, so an
		/// unbound B receives only End and Subject; if B were bound to End, End would also be
		/// removed from A's list.
		/// </summary>
		ItemsSourceMappingsModel CreateModel(IList<MappingInfo> allowedMappings, FieldInfoCollection allowedFields, ExistingMappingsCollection existingMappings) {
			ItemsSourceMappingsModel model = new ItemsSourceMappingsModel();
			int count = allowedMappings.Count;
			for (int i = 0; i < count; i++) {
				MappingInfo mapping = allowedMappings[i];
				// The mapping receives what is left in the pool at this point, so fields bound by
				// earlier mappings are already gone.
				mapping.AllowedFields.AddRange(allowedFields);
				FieldInfo field = FindFieldInfo(existingMappings, mapping.MappingName);
				if (field.IsCustom)
					mapping.AllowedCustomField = field;
				else if (!field.IsEmpty) {
					allowedFields.Remove(field);
					// Later mappings never see this field, because it has left the pool, but
					// earlier ones copied it before it was bound, so it is removed from them here.
					for (int i2 = 0; i2 < i; i2++)
						allowedMappings[i2].AllowedFields.Remove(field);
				}
				mapping.Field = field;
				model.Mappings.Add(mapping);
			}
			return model;
		}
		/// <summary>
		/// Without existing mappings, every mapping gets FieldInfo.Empty and the model starts with
		/// nothing bound.
		/// </summary>
		FieldInfo FindFieldInfo(ExistingMappingsCollection existingMappings, string mappingName) {
			if (existingMappings != null)
				return existingMappings.FindFieldByMappingName(mappingName);
			return FieldInfo.Empty;
		}
		#endregion
	}
}
