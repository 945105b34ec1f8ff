/*
 * Plain metadata holders that let EF6 model information be used through the shared IEntityType,
 * IForeignKey, IKey, INavigation and IProperty interfaces. Each class keeps only the values it was
 * given and computes nothing. Setters and collection fields are internal, so these objects are
 * filled in inside the assembly and are read-only through the interfaces. EF6EntityTypeInfo hands
 * out its own list, set and array rather than copies, so anything added to them later shows up for
 * every caller.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.Xpf.Native.OrmMeta.EF6 {
    class EF6EntityTypeInfo : IEntityType {
        /// <summary>
        /// Null when the entity has no key. FindPrimaryKey then returns null, which the scaffolding
        /// helpers treat as keyless, for example by making the entity read-only.
        /// </summary>
        internal IKey primaryKey;
        internal List<IForeignKey> foreignKeys = new List<IForeignKey>();
        /// <summary>
        /// A HashSet, so adding the same navigation twice keeps one entry, as judged by the
        /// navigation's equality.
        /// </summary>
        internal HashSet<INavigation> navigations = new HashSet<INavigation>();
        /// <summary>
        /// Stays null until it is assigned, and GetProperties then returns null rather than an
        /// empty sequence.
        /// </summary>
        internal IProperty[] properties;

        public IEntityType BaseType {
            get;
            set;
        }
      
        public IKey FindPrimaryKey() {
            return primaryKey;
        }

        public IEnumerable<IForeignKey> GetForeignKeys() {
            // Returns the stored list itself, so foreign keys added later appear when an earlier
            // result is enumerated afterwards.
            return foreignKeys;
        }

        public IEnumerable<INavigation> GetNavigations() {
            return navigations;
        }

        public IEnumerable<IProperty> GetProperties() {
            return properties;
        }

        public Type ClrType {
            get;
            set;
        }

        public string DbSetName {
            get;
            set;
        }

        public bool IsView {
            get;
            set;
        }

        public IModel Model {
            get;
            set;
        }

        public string Name {
            get;
            set;
        }

        /// <summary>
        /// Returns Name, which is null until Name is set.
        /// </summary>
        public override string ToString() {
            return Name;
        }
    }

    class EF6ForeignKeyInfo : IForeignKey {
        public IEntityType DeclaringEntityType {
            get;
            internal set;
        }

        public INavigation DependentToPrincipal {
            get;
            internal set;
        }

        public bool IsRequired {
            get;
            internal set;
        }

        public bool IsUnique {
            get;
            internal set;
        }

        public IEntityType PrincipalEntityType {
            get;
            internal set;
        }

        public IKey PrincipalKey {
            get;
            internal set;
        }

        public INavigation PrincipalToDependent {
            get;
            internal set;
        }

        public IEnumerable<IProperty> Properties {
            get;
            internal set;
        }
    }

    class EF6KeyInfo : IKey {
        public IEntityType DeclaringEntityType {
            get;
            internal set;
        }

        public IEnumerable<IProperty> Properties {
            get;
            internal set;
        }
    }

    class EF6PropertyBaseInfo : IPropertyBase {
        public IEntityType DeclaringEntityType {
            get;
            internal set;
        }

        public string Name {
            get;
            internal set;
        }
    }

    /// <summary>
    /// Adds only two settable references to the shared DeclaringEntityType and Name.
    /// </summary>
    class EF6NavigationInfo : EF6PropertyBaseInfo, INavigation {
        public INavigation BuiltinManyToManyNavigationFromOtherEntity {
            get;
            internal set;
        }

        public IForeignKey ForeignKey {
            get;
            internal set;
        }
    }

    class EF6PropertyInfo : EF6PropertyBaseInfo, IProperty {
        public Type ClrType {
            get;
            internal set;
        }

        public bool IsNullable {
            get;
            internal set;
        }

        public bool IsReadOnlyAfterSave {
            get;
            internal set;
        }

        public bool IsReadOnlyBeforeSave {
            get;
            internal set;
        }

        public bool IsShadowProperty {
            get;
            internal set;
        }

        public bool RequiresValueGenerator {
            get;
            internal set;
        }
    }    
}
