using System.Linq;
using DevExpress.Xpf.Native.OrmMeta;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DevExpress.Design.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI.Native.ViewGenerator;
using DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework;
using DevExpress.Xpf.Core.Design.Wizards.Mvvm.DataModel;
using DevExpress.Mvvm.DataModel;
using DevExpress.Mvvm.POCO.Mappings;
using DevExpress.Mvvm.DataModel.EF6;
using DevExpress.Mvvm.UI.ModuleInjection;

namespace DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.ViewModels {
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
    public class EntityEditViewModelTemplate : EntityEditViewModelTemplateBase, IT4Template {
        public virtual string TransformText() {
            Init();
            T4TemplateInfo templateInfo = IT4TemplateExtensions.GetTemplateInfo(this);
            TemplateGenerationContext context = (TemplateGenerationContext)templateInfo.Properties["TemplateGenerationContext"];
            Write("using System;\r\nusing System.Linq;\r\nusing System.Linq.Expressions;\r\nusing System.Collections.Generic;\r\nusing System.Collections.ObjectModel;\r\nusing DevExpress.Mvvm;\r\nusing DevExpress.Mvvm.POCO;\r\nusing DevExpress.Mvvm.DataModel;\r\nusing DevExpress.Mvvm.ViewModel;\r\nusing ");
            WriteValue(context.UsingManager.GetDataModelNamespace());
            Write(";\r\nusing ");
            WriteValue(context.UsingManager.GetGeneratedCommonNamespace());
            Write(";\r\n");
            WriteValue(context.UsingManager.GetEntity(EntitySetData.EntityType));
            Write("\r\n\r\nnamespace ");
            WriteValue(IT4TemplateExtensions.GetNamespace(this));
            Write(" {\r\n");
            WriteValue(context.UsingManager.MakeAliases(EntitySetData.EntityType));
            Write("\r\n    /// <summary>\r\n    /// Represents the single ");
            WriteValue(EntitySetData.Type);
            Write(" object view model.\r\n    /// </summary>\r\n    public partial class ");
            WriteValue(ViewModelName);
            Write(" : SingleObjectViewModel<");
            WriteValue(EntitySetData.Type);
            Write(", ");
            WriteValue(EntitySetData.PrimaryKeyType);
            Write(", I");
            WriteValue(DataModel.DbContainer.Name);
            Write("UnitOfWork> {\r\n\r\n        /// <summary>\r\n        /// Creates a new instance of ");
            WriteValue(ViewModelName);
            Write(" as a POCO view model.\r\n        /// </summary>\r\n        /// <param name=\"unitOfWorkFactory\">A factory used to create a unit of work instance.</param>\r\n        public static ");
            WriteValue(ViewModelName);
            Write(" Create(IUnitOfWorkFactory<I");
            WriteValue(DataModel.DbContainer.Name);
            Write("UnitOfWork> unitOfWorkFactory = null) {\r\n            return ViewModelSource.Create(() => new ");
            WriteValue(ViewModelName);
            Write("(unitOfWorkFactory));\r\n        }\r\n\r\n        /// <summary>\r\n        /// Initializes a new instance of the ");
            WriteValue(ViewModelName);
            Write(" class.\r\n        /// This constructor is declared protected to avoid undesired instantiation of the ");
            WriteValue(ViewModelName);
            Write(" type without the POCO proxy factory.\r\n        /// </summary>\r\n        /// <param name=\"unitOfWorkFactory\">A factory used to create a unit of work instance.</param>\r\n        protected ");
            WriteValue(ViewModelName);
            Write("(IUnitOfWorkFactory<I");
            WriteValue(DataModel.DbContainer.Name);
            Write("UnitOfWork> unitOfWorkFactory = null)\r\n            : base(unitOfWorkFactory ?? UnitOfWorkSource.GetUnitOfWorkFactory(), x => x.");
            WriteValue(CreateEntityRepositoryMethod);
            Write(", x => x.");
            WriteValue(DisplayMemberPropertyName);
            Write(") {\r\n        ");
            foreach(EntityToReload entity in EntitiesToReload) {
                Write("            AddLookUpProperty(() => LookUp");
                WriteValue(entity.dbSetName);
                Write(", () => LookUp");
                WriteValue(entity.name);
                Write("Entity, () => new { ");
                WriteValue(entity.foreignKeyProperties);
                Write(" });\r\n        ");
            }
            Write("        }\r\n\r\n");
            foreach(EntityToReload entity in EntitiesToReload) {
                Write("        public virtual ");
                WriteValue(entity.type);
                Write(" LookUp");
                WriteValue(entity.name);
                Write("Entity { get; set; }\r\n");
            }
            Write("\r\n");
            if(ThereAreManyToMany) {
                Write("        protected override void RefreshLookUpCollections(bool raisePropertyChanged) {\r\n            base.RefreshLookUpCollections(raisePropertyChanged);\r\n");
                foreach(NavigationInfo info in Navigations) {
                    var manyTable = info.wrapper.DiscoverManyToManyJunction();
                    var myNav = info.wrapper.BuiltinManyToManyNavigationFromOtherEntity;
                    if(manyTable != null) {
                        var myBridgeKeyExpr = PropertiesToKeyExpression(info.wrapper.ForeignKey.Properties);
                        var nonMyBridgeKeyExpr = PropertiesToKeyExpression(manyTable.GetOtherJunctionForeignKey(info.wrapper.ForeignKey).Properties);
                        Write("                ");
                        WriteValue(info.wrapper.Name);
                        Write("DetailEntities = CreateAddRemoveJunctionDetailEntitiesViewModel(x => x.");
                        WriteValue(info.OtherEntitySetName);
                        Write(", x => x.");
                        WriteValue(manyTable.DbSetName);
                        Write(", x => ");
                        WriteValue(myBridgeKeyExpr);
                        Write(", x => ");
                        WriteValue(nonMyBridgeKeyExpr);
                        Write(");\r\n");
                    }
                    if(myNav != null) {
                        Write("                ");
                        WriteValue(info.wrapper.Name);
                        Write("DetailEntities = CreateAddRemoveDetailEntitiesViewModel(x => x.");
                        WriteValue(info.OtherEntitySetName);
                        Write(", x => x.");
                        WriteValue(info.wrapper.Name);
                        Write(");\r\n");
                    }
                }
                Write("        }\r\n");
            }
            foreach(NavigationInfo info in LookupNavigations) {
                Write("        /// <summary>\r\n        /// The view model that contains a look-up collection of ");
                WriteValue(info.OtherEntitySetName);
                Write(" for the corresponding navigation property in the view.\r\n        /// </summary>\r\n        public IEntitiesViewModel<");
                WriteValue(info.TypeName);
                Write("> LookUp");
                WriteValue(info.OtherEntitySetName);
                Write(" {\r\n            get {\r\n");
                if(info.OtherEntity.MustBeReadonly()) {
                    Write("                return GetLookUpEntitiesViewModel<");
                    WriteValue(ViewModelName);
                    Write(", ");
                    WriteValue(info.TypeName);
                    Write(", ");
                    WriteValue(info.OtherEntity.GetPrimaryKeyType());
                    Write(">(\r\n");
                } else {
                    Write("                return GetLookUpEntitiesViewModel(\r\n");
                }
                Write("                    propertyExpression: (");
                WriteValue(ViewModelName);
                Write(" x) => x.LookUp");
                WriteValue(info.OtherEntitySetName);
                Write(",\r\n                    getRepositoryFunc: x => x.");
                WriteValue(info.OtherEntitySetName);
                Write(");\r\n            }\r\n        }\r\n");
            }
            Write("\r\n");
            foreach(NavigationInfo info in Navigations) {
                var manyTable = info.wrapper.DiscoverManyToManyJunction();
                var myNav = info.wrapper.BuiltinManyToManyNavigationFromOtherEntity;
                var myType = EntitySetData.EntityType;
                var myTypePK = TemplatesCodeGen.PrintPrimaryKeyType(myType);
                if(manyTable != null) {
                    var otherEntityType = manyTable.GetOtherJunctionForeignKey(info.wrapper.ForeignKey).PrincipalEntityType;
                    var otherTypePK = TemplatesCodeGen.PrintPrimaryKeyType(otherEntityType);
                    var viewPK = TemplatesCodeGen.PrintPrimaryKeyType(manyTable);
                    Write("    public virtual AddRemoveJunctionDetailEntitiesViewModel<");
                    WriteValue(myType.ShortName());
                    Write(", ");
                    WriteValue(myTypePK);
                    Write(", ");
                    WriteValue(otherEntityType.ShortName());
                    Write(", ");
                    WriteValue(otherTypePK);
                    Write(", ");
                    WriteValue(manyTable.ShortName());
                    Write(", ");
                    WriteValue(viewPK);
                    Write(", I");
                    WriteValue(DataModel.DbContainer.Name);
                    Write("UnitOfWork> ");
                    WriteValue(info.wrapper.Name);
                    Write("DetailEntities { get; protected set; }\r\n");
                } else if(myNav != null) {
                    var otherEntityType = myNav.DeclaringEntityType;
                    var otherTypePK = TemplatesCodeGen.PrintPrimaryKeyType(otherEntityType);
                    Write("    public virtual AddRemoveDetailEntitiesViewModel<");
                    WriteValue(myType.ShortName());
                    Write(", ");
                    WriteValue(myTypePK);
                    Write(", ");
                    WriteValue(otherEntityType.ShortName());
                    Write(", ");
                    WriteValue(otherTypePK);
                    Write(", I");
                    WriteValue(DataModel.DbContainer.Name);
                    Write("UnitOfWork> ");
                    WriteValue(info.wrapper.Name);
                    Write("DetailEntities { get; protected set; }\r\n");
                }
            }
            foreach(var item in EntitySetData.LookUpTables) {
                GenerateLookUpViewModelProperty(Context, ViewModelName, EntitySetData, EntitySetInfo, item, DataModel);
            }
            Write("    }\r\n}\r\n");
            return GenerationEnvironment.ToString();
        }

        void WriteValue(object value) {
            Write(ToStringHelper.ToStringWithCulture(value));
        }

        IEnumerable<NavigationInfo> GetNavigations() {
            var metadata = Context
                .Entities
                .First(x => x.Type.ShortName() == EntitySetData.Type);
            foreach (var fkInfo in metadata.Type.GetNavigations()) {
                if (fkInfo.OtherEntityType().FindPrimaryKey() != null) {
                    yield return new NavigationInfo { wrapper = fkInfo };
                }
            }
        }

        class NavigationInfo {
            public INavigation wrapper;
            public bool IsLookup => wrapper.BuiltinManyToManyNavigationFromOtherEntity == null && wrapper.DiscoverManyToManyJunction() == null;
            public string TypeName => wrapper.OtherEntityType().ShortName();
            public IEntityType OtherEntity => wrapper.OtherEntityType();
            public string OtherEntitySetName => OtherEntity.DbSetName;
        }
        string ViewModelName { get { return IT4TemplateExtensions.GetTemplateInfo(this).Properties["ViewModelName"].ToString(); } }
        string CreateEntityRepositoryMethod { get { return IT4TemplateExtensions.GetTemplateInfo(this).Properties["CreateEntityRepositoryMethod"].ToString(); } }
        EntitySetData EntitySetData { get { return IT4TemplateExtensions.GetTemplateInfo(this).Properties["EntitySetData"] as EntitySetData; } }
        IEntityType EntitySetInfo { get { return IT4TemplateExtensions.GetTemplateInfo(this).Properties["IEntitySetInfo"] as IEntityType; } }
        DataModelInfo DataModel { get { return IT4TemplateExtensions.GetTemplateInfo(this).Properties["DataModel"] as DataModelInfo; } }

        TemplateGenerationContext Context { get { return (TemplateGenerationContext)IT4TemplateExtensions.GetTemplateInfo(this).Properties["TemplateGenerationContext"]; } }

        string DisplayMemberPropertyName { get { return EditorsSource.GetDisplayMemberPropertyName(EntitySetData.ElementType); } }

        void GenerateLookUpViewModelProperty(TemplateGenerationContext context, string viewModelName, EntitySetData entityDataType, IEntityType entitySetInfo, EntitySetData lookUpTable, DataModelInfo dataModel) {
            IEnumerable<IProperty> foreignKeyProperties;
            string fkPropertiesString, propertyName, dependentToPrincipalPropertyName;
            EntityRepositoryInfo entityRepositoryInfo;
            if (!GetFKPropertiesString(lookUpTable, out foreignKeyProperties, out fkPropertiesString, out propertyName, out dependentToPrincipalPropertyName, out entityRepositoryInfo)) {
                return;
            }
            Write("\r\n        /// <summary>\r\n        /// The view model for the ");
            WriteValue(entitySetInfo.ClrType.Name);
            WriteValue(lookUpTable.PropertyName);
            Write(" detail collection.\r\n        /// </summary>\r\n");
            if(lookUpTable.ReadOnly) {
                Write("        public ReadOnlyCollectionViewModelBase<");
                WriteValue(lookUpTable.Type);
                Write(", ");
                WriteValue(lookUpTable.Type);
                Write(", I");
                WriteValue(DataModel.DbContainer.Name);
                Write("UnitOfWork> ");
                WriteValue(propertyName);
                Write(" {\r\n            get { return GetReadOnlyDetailsCollectionViewModel((");
                WriteValue(viewModelName);
                Write(" x) => x.");
                WriteValue(propertyName);
                Write(", x => x.");
                WriteValue(entityRepositoryInfo.Name);
                Write(", x => ");
                WriteValue(fkPropertiesString);
                Write("); }\r\n        }\r\n");
                return;
            }
            var tableForeignKeyAssignmentsString = GetFKAssignmentString(entityDataType, foreignKeyProperties);
            Write("        public CollectionViewModelBase<");
            WriteValue(lookUpTable.Type);
            Write(", ");
            WriteValue(lookUpTable.Type);
            Write(", ");
            WriteValue(lookUpTable.PrimaryKeyType);
            Write(", I");
            WriteValue(DataModel.DbContainer.Name);
            Write("UnitOfWork> ");
            WriteValue(propertyName);
            Write(" {\r\n            get {\r\n                return GetDetailsCollectionViewModel(\r\n                    propertyExpression: (");
            WriteValue(viewModelName);
            Write(" x) => x.");
            WriteValue(propertyName);
            Write(",\r\n                    getRepositoryFunc: x => x.");
            WriteValue(entityRepositoryInfo.Name);
            Write(",\r\n                    foreignKeyExpression: x => ");
            WriteValue(fkPropertiesString);
            Write(",\r\n                    navigationExpression: x => x.");
            WriteValue(dependentToPrincipalPropertyName);
            Write(");\r\n            }\r\n        }\r\n");
        }

        bool GetFKPropertiesString(EntitySetData lookUpTable, out IEnumerable<IProperty> foreignKeyProperties, out string fkPropertiesString, out string propertyName, out string dependentToPrincipalPropertyName, out EntityRepositoryInfo entityRepositoryInfo) {
            propertyName = GetLookUpPropertyName(EntitySetInfo, lookUpTable, "Details");
            var lookUpNavigationProperty = EntitySetInfo.GetNavigations().First(x => x.Name == lookUpTable.PropertyName);
            entityRepositoryInfo = DataModel.EntityRepositories.FirstOrDefault(er => er.EntitySet.Type.ClrType.FullName == lookUpTable.TypeFullName);
            fkPropertiesString = "";
            dependentToPrincipalPropertyName = lookUpNavigationProperty.ForeignKey.DependentToPrincipal.Name;
            foreignKeyProperties = lookUpNavigationProperty.ForeignKey.Properties;
            if(foreignKeyProperties == null) {
                return false;
            }
            fkPropertiesString = PropertiesToKeyExpression(foreignKeyProperties);
            return true;
        }

        string GetFKAssignmentString(EntitySetData entityDataType, IEnumerable<IProperty> foreignKeyProperties) {
            var metadata = Context.Entities.First(x => x.Type.ShortName() == entityDataType.Type);
            if(foreignKeyProperties.Count() == 1) {
                return string.Format("x.{0} = key;", foreignKeyProperties.First().Name);
            }
            return foreignKeyProperties.Zip(Enumerable.Range(0, foreignKeyProperties.Count()), (p, i) => string.Format("x.{0} = key.Item{1};", p.Name, i + 1)).Aggregate((l, r) => l + " " + r);
        }

        string GetLookUpPropertyName(IEntityType entitySetInfo, EntitySetData lookUpTable, string suffix) {
            return entitySetInfo.ClrType.Name + lookUpTable.PropertyName + suffix;
        }
        class EntityToReload {
            public string name;
            public string fkAssignmentStatements;
            public string foreignKeyProperties;
            public string type;
            public string dbSetName;
        }

        IEnumerable<EntityToReload> GetEntitiesToReload() {
            var result = new List<EntityToReload>();
            foreach(var fk in EntitySetData.EntityType.GetForeignKeys()) {
                var principalEntityKeyProperties = fk.PrincipalEntityType.FindPrimaryKey().Properties;
                if(Context == null || principalEntityKeyProperties.Count() <= 1)
                    continue;
                if(fk.Properties.Where(x => !x.IsShadowProperty).Count() <= 1)
                    continue;

                var entity = new EntityToReload();
                entity.name = fk.DependentToPrincipal.Name;
                entity.fkAssignmentStatements = fk.Properties.Zip(principalEntityKeyProperties, (p, k) => string.Format(@"Entity.{0} = LookUp{1}Entity.{2};", p.Name, entity.name, k.Name)).Aggregate((l, r) => l + "\r\n" + r);
                entity.foreignKeyProperties = fk.Properties.Zip(principalEntityKeyProperties, (p, k) => string.Format("Entity.{0}", p.Name)).Aggregate((l, r) => l + ", " + r);

                entity.type = fk.PrincipalEntityType.ShortName();
                entity.dbSetName = fk.PrincipalEntityType.DbSetName;
                result.Add(entity);
            }
            return result;
        }
        IEnumerable<NavigationInfo> Navigations { get; set; }
        bool ThereAreManyToMany { get { return Navigations.Any(x => !x.IsLookup); } }
        IEnumerable<NavigationInfo> LookupNavigations { get; set; }
        IEnumerable<EntityToReload> EntitiesToReload { get; set; }
        void Init() {
            IEnumerable<NavigationInfo> navs = GetNavigations();
            Navigations = navs.ToList();
            EntitiesToReload = GetEntitiesToReload().ToArray();
            LookupNavigations = Navigations.Where(x => x.IsLookup).GroupBy(x => x.OtherEntitySetName).Select(g => g.First()).ToList();
        }

        static string PropertiesToKeyExpression(IEnumerable<IProperty> properties) {
            if(properties.Count() == 1)
                return string.Format("x.{0}", properties.Single().Name);
            var keyProperties = string.Join(", ", properties.Select(p => string.Format("x.{0}", p.Name)));
            return string.Format("Tuple.Create({0})", keyProperties);
        }
    }
}
