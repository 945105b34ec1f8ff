/*
 * View model for the standard mapping page. It builds one row per mapping, required mappings first
 * and optional ones after. Each row lists, in order, the allowed custom field if there is one, the
 * allowed fields and then the empty field. When a row's selected field changes, the model is
 * updated and the whole row list is rebuilt and reassigned through Mappings, which raises a change
 * notification. The page counts as completed only while the model reports no errors.
 */
namespace DevExpress.Xpf.Scheduling.Design {
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using DevExpress.Design.UI;
    using DevExpress.Utils;

    internal class ItemsSourceMappingsStandartConfigurationViewModel : ItemsSourceMappingsPageContentViewModelBase {
        /// <summary>
        /// Holds the Mappings property name, worked out once in the static constructor and passed
        /// to SetProperty.
        /// </summary>
        static readonly string MappingsName;
        IList<ItemsSourceStandartMappingViewModel> mappings;

        public ItemsSourceMappingsStandartConfigurationViewModel(ItemsSourceMappingsContentViewModel parentViewModel, ItemsSourceMappingsContextBase context)
            : base(parentViewModel, context) {
                mappings = CreateMappings();
        }
        public override string Title { get { return Context.StandartPageTitle; } }
        public IList<ItemsSourceStandartMappingViewModel> Mappings {
            get { return mappings; }
            set {
                SetProperty(ref mappings, value, MappingsName, null);
            }
        }
        public bool HasMappings { get { return mappings.Count > 0; } }
        protected override bool CalcIsCompleted(ItemsSourceMappingsContextBase context) {
            return !context.Model.HasErrors;
        }
        protected override void OnEnter(ItemsSourceMappingsContextBase context) {
        }
        protected override void OnLeave(ItemsSourceMappingsContextBase context) {
        }

        IList<ItemsSourceStandartMappingViewModel> CreateMappings() {
            List<ItemsSourceStandartMappingViewModel> list = new List<ItemsSourceStandartMappingViewModel>();
            // The call order fixes the row order: every required mapping appears before any
            // optional one.
            AddMappings(list, MappingCategory.Requared);
            AddMappings(list, MappingCategory.Optional);
            return list;
        }
        void AddMappings(List<ItemsSourceStandartMappingViewModel> mappingCollection, MappingCategory category) {
            ItemsSourceMappingsModel model = this.Context.Model;
            List<MappingInfo> requaredMappings = model.Mappings.GetMappingsByCategory(category);
            for(int i = 0, count = requaredMappings.Count; i < count; i++) {
                MappingInfo mappingInfo = requaredMappings[i];
                ItemsSourceStandartMappingViewModel viewModel = new ItemsSourceStandartMappingViewModel();
                // The row starts on the field the mapping currently holds and is given its own
                // freshly built list of choices.
                viewModel.Initialize(this, mappingInfo, mappingInfo.Field, CreateFields(mappingInfo));
                mappingCollection.Add(viewModel);
            }
        }
        
        /// <summary>
        /// The old rows are dropped, and new rows read their selected fields from the model after
        /// it has applied the change.
        /// </summary>
        internal void ChangeMappings(ItemsSourceStandartMappingViewModel changedViewModel, FieldInfo newField) {
            ItemsSourceMappingsModel model = this.Context.Model;
            model.ChangeMappings(changedViewModel.Mapping, newField);
            Mappings = CreateMappings();
        }

        List<FieldInfo> CreateFields(MappingInfo mappingInfo) {
            List<FieldInfo> fields = new List<FieldInfo>();
            FieldInfo customField = mappingInfo.AllowedCustomField;
            // A null custom field is skipped, so the list then starts with the allowed fields.
            if(customField != null)
                fields.Add(customField);
            fields.AddRange(mappingInfo.AllowedFields.GetEnumerable());
            // Appended last in every case, so even a mapping with no allowed fields still offers
            // the empty choice.
            fields.Add(FieldInfo.Empty);
            return fields;
        }
        static ItemsSourceMappingsStandartConfigurationViewModel() {
            // The name comes from an expression over the Mappings property rather than a string
            // literal.
            MappingsName = GetPropertyName(() => new ItemsSourceMappingsStandartConfigurationViewModel(null, null).Mappings);
        }
    }
}
