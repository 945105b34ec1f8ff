/*
 * Turns entity metadata into scaffolding text and passes entity properties to the editor
 * generation code. GetPrimaryKeyConstructor and GetPrimaryKeyType render a primary key as a C#
 * lambda and as a type name, and MustBeReadonly decides from the key and IsView whether an entity
 * can be edited. On the editor paths, an entity's properties, plus its navigations turned into
 * properties by NavigationToPropertyAdapter, are wrapped in
 * EdmPropertyInfoEditorSourceWorkaroundProxy objects that EditorsSource can consume. Adapt
 * converts a foreign-key callback so that it receives the IProperty behind each proxy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Mvvm.UI.Native.ViewGenerator;
using DevExpress.Entity.Model;
using DevExpress.Xpf.Core.Mvvm.UI.ViewGenerator.Metadata;
namespace DevExpress.Xpf.Native.OrmMeta {
    static class OrmMetaScaffoldingExtensions {
        /// <summary>
        /// Returns an empty string for a keyless entity. Example: a single key Id that is reported
        /// nullable gives "(Order x) =&gt; x.Id.Value", with Order taken from ShortName(). A key
        /// made of A and B gives "(Order x) =&gt; Tuple.Create(x.A, x.B)", using ClrType.Name
        /// instead.
        /// </summary>
        public static string GetPrimaryKeyConstructor(this IEntityType self) {
            var key = self.FindPrimaryKey();
            if(key == null)
                return "";
            if(key.Properties.Count() == 1) {
                var p = key.Properties.Single();
                return string.Format("({0} x) => x.{1}{2}", self.ShortName(), p.Name, GetValueSuffix(p));
            } else {
                var types = key.Properties.Select(p => string.Format("x.{0}{1}", p.Name, GetValueSuffix(p)));
                return string.Format("({0} x) => Tuple.Create({1})", self.ClrType.Name, types.Aggregate((l, r) => l + ", " + r));
            }
        }
        static IEnumerable<string> GetKeyNames(IKey key) {
            return key.Properties.Select(p => {
                // Unwraps Nullable<T>, so a nullable key maps to the keyword for T. Non-nullable
                // types pass through unchanged.
                var type = Nullable.GetUnderlyingType(p.ClrType) ?? p.ClrType;
                return DevExpress.Entity.Model.Constants.TypeNameToKeyword(type.Name);
            });
        }
        static string GetValueSuffix(IProperty property) {
            // Appending .Value makes the generated lambda yield the underlying value, which
            // matches GetPrimaryKeyType, since that method also strips Nullable.
            return OrmMetaExtensions.IsNullable(property) ? ".Value" : "";
        }
        public static string GetPrimaryKeyType(this IEntityType self) {
            var key = self.FindPrimaryKey();
            if(key == null)
                return "";
            // names is a lazy query, so Count, Single and Aggregate each run the selection again.
            var names = GetKeyNames(key);
            if(names.Count() == 1)
                return names.Single();
            // Example: two key properties give "Tuple<k1, k2>", where each k is the keyword
            // returned by Constants.TypeNameToKeyword.
            return string.Format("Tuple<{0}>", names.Aggregate((l, r) => l + ", " + r));
        }
        /// <summary>
        /// Views and keyless entities are always read-only. Otherwise only the key size decides:
        /// eight key properties return true, and seven return false.
        /// </summary>
        public static bool MustBeReadonly(this IEntityType self) {
            if(self.IsView)
                return true;
            var key = self.FindPrimaryKey();
            if(key == null)
                return true;
            return key.Properties.Count() > 7; 
        }
        public static string GetImagePropertyName(this IEntityType type) {
            // Any exception thrown inside is swallowed and reported as null, meaning no image
            // property was found.
            try {
                return EditorsSource.GetImagePropertyName(new EntityTypeInfoEditorSourceWorkaroundProxy(type));
            }
            catch {
                return null;
            }
        }
        /// <summary>
        /// Each argument must be an EdmPropertyInfoEditorSourceWorkaroundProxy, because the cast
        /// runs before the null check. When func is null, every lookup returns null.
        /// </summary>
        static Func<IEdmPropertyInfo, ForeignKeyInfo> Adapt(Func<IProperty, ForeignKeyInfo> func) {
            return edm => {
                var p = ((EdmPropertyInfoEditorSourceWorkaroundProxy)edm).Property;
                return func == null ? null : func(p);
            };
        }
        public static void GenerateEditors(IEntityType type, EditorsGeneratorBase generator, GenerateEditorOptions options, Func<IProperty, ForeignKeyInfo> getForegnKeyProperty = null) {
            EditorsSource.GenerateEditors(new EntityPropertiesEditorSourceWorkaroundProxy(type), generator, options, Adapt(getForegnKeyProperty));
        }
        public static void GenerateEditors(LayoutGroupInfo rootGroupInfo, IEnumerable<IProperty> properties, IEnumerable<INavigation> navigations, IGroupGenerator generator, EditorsGeneratorBase availableItemsGenerator, GenerateEditorOptions options, bool allItemsAreAvailable, bool filterAndSortProperties = true, Func<IProperty, ForeignKeyInfo> getForegnKeyProperty = null, bool usePreFiltering = true) {
            // Collection navigations are dropped, and the remaining navigations become properties
            // through NavigationToPropertyAdapter. Shadow properties are then filtered out, and
            // ToArray materializes the set once for EditorsSource.
            var proxies = 
                    properties.Concat(navigations.Where(x => !x.IsCollection()).Select(x => new NavigationToPropertyAdapter(x))).
                    Where(x => !x.IsShadowProperty).
                    Select(x => new EdmPropertyInfoEditorSourceWorkaroundProxy(x)).
                    ToArray();
            EditorsSource.GenerateEditors(rootGroupInfo, proxies, generator, availableItemsGenerator, options, allItemsAreAvailable, filterAndSortProperties, Adapt(getForegnKeyProperty), usePreFiltering);
        }
        class EntityTypeInfoEditorSourceWorkaroundProxy : IEntityTypeInfo {
            private IEntityType type;
            public EntityTypeInfoEditorSourceWorkaroundProxy(IEntityType type) {
                this.type = type;
            }
            #region IEntityTypeInfo Members
            public IEnumerable<IEdmPropertyInfo> AllProperties {
                get {
                    // Unlike both GenerateEditors paths, this keeps collection navigations. It
                    // also builds a new array of proxies on every get.
                    return type.GetProperties().Concat(type.GetNavigations().Select(x => new NavigationToPropertyAdapter(x))).
                    Where(x => !x.IsShadowProperty).
                    Select(x => new EdmPropertyInfoEditorSourceWorkaroundProxy(x)).
                    ToArray();
                }
            }
            public IEnumerable<IEdmPropertyInfo> KeyMembers {
                get { throw new NotImplementedException(); }
            }
            public IEnumerable<IEdmAssociationPropertyInfo> LookupTables {
                get { throw new NotImplementedException(); }
            }
            public System.Type Type {
                get { throw new NotImplementedException(); }
            }
            #endregion
            #region IEntityProperties Members
            public IEdmPropertyInfo GetDependentProperty(IEdmPropertyInfo foreignKey) {
                throw new NotImplementedException();
            }
            public IEdmPropertyInfo GetForeignKey(IEdmPropertyInfo dependentProperty) {
                throw new NotImplementedException();
            }
            #endregion
        }
        /// <summary>
        /// Presents an IProperty as an IEdmPropertyInfo. Members based on reflection are resolved
        /// through the CLR type of the declaring entity.
        /// </summary>
        public class EdmPropertyInfoEditorSourceWorkaroundProxy : IEdmPropertyInfo {
            private IProperty property;
            public EdmPropertyInfoEditorSourceWorkaroundProxy(IProperty property) {
                this.property = property;
            }
            /// <summary>
            /// Recomputed on each access. First throws when the CLR type has no property with this
            /// name, so every wrapped property must exist on DeclaringEntityType.ClrType.
            /// </summary>
            PropertyDescriptor Descriptor { get { return TypeDescriptor.GetProperties(property.DeclaringEntityType.ClrType).Cast<PropertyDescriptor>().First(x => x.Name == property.Name); } }
            #region IEdmPropertyInfo Members
            public DataColumnAttributes Attributes {
                // Attributes are read from the CLR property descriptor, so attributes declared on
                // the entity class drive editor generation.
                get { return DataColumnAttributesProvider.GetAttributes(Descriptor, null, null); }
            }
            public object ContextObject {
                get { return Descriptor; }
            }
            public string DisplayName {
                get { return null; }
            }
            public bool IsForeignKey {
                // A navigation adapter never counts as a foreign key. A scalar property counts
                // when any foreign key of its declaring entity lists it, as matched by Contains.
                get { return !IsNavigationProperty && property.DeclaringEntityType.GetForeignKeys().Any(x => x.Properties.Contains(property)); }
            }
            public bool IsNavigationProperty {
                get { return property is NavigationToPropertyAdapter; }
            }
            public bool IsReadOnly {
                get { throw new NotImplementedException(); }
            }
            public string Name {
                get { return property.Name; }
            }
            public IProperty Property {
                get { return property; }
            }
            public Type PropertyType {
                get { return property.ClrType; }
            }
            public IEdmPropertyInfo AddAttributes(IEnumerable<Attribute> newAttributes) {
                throw new NotImplementedException();
            }
            #endregion
        }
        class EntityPropertiesEditorSourceWorkaroundProxy : IEntityProperties {
            public EntityPropertiesEditorSourceWorkaroundProxy(IEntityType type) {
                // Built once at construction, with the same filtering as GenerateEditors. Later
                // changes to the entity's metadata are not reflected here.
                this.AllProperties = type.GetProperties().Concat(type.GetNavigations().Where(x => !x.IsCollection()).Select(x => new NavigationToPropertyAdapter(x))).
                    Where(x => !x.IsShadowProperty).
                    Select(x => new EdmPropertyInfoEditorSourceWorkaroundProxy(x)).
                    ToArray();
            }
            public IEnumerable<IEdmPropertyInfo> AllProperties { get; private set; }
        }

        /// <summary>
        /// Lets a navigation pass as a scalar property. All of its flags are fixed to false, so it
        /// is never removed as a shadow property.
        /// </summary>
        public class NavigationToPropertyAdapter : IProperty {
            private INavigation navigation;
            public NavigationToPropertyAdapter(INavigation navigation) {
                this.navigation = navigation;
            }
            public Type ClrType {
                get {
                    // Reads the declared property type by reflection. Only a type declared exactly
                    // as IEnumerable<T> is reduced to T; List<T>, ICollection<T> and non-generic
                    // types are returned as declared.
                    var type = navigation.DeclaringEntityType.ClrType.GetProperty(navigation.Name).PropertyType;
                    var nullable = Nullable.GetUnderlyingType(type);
                    if(type.IsGenericType)
                        if(type.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                            return type.GetGenericArguments().Single();
                    return type;
                }
            }
            public IEntityType DeclaringEntityType {
                get { return navigation.DeclaringEntityType; }
            }
            public bool IsNullable {
                get { return false; }
            }
            public bool IsReadOnlyAfterSave {
                get { return false; }
            }
            public bool IsReadOnlyBeforeSave {
                get { return false; }
            }
            public bool IsShadowProperty {
                get { return false; }
            }
            public string Name {
                get { return navigation.Name; }
            }
            public bool RequiresValueGenerator {
                get { return false; }
            }
        }
    }
}
