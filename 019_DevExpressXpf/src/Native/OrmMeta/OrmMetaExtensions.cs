/*
 * Extension helpers over the ORM-neutral metadata interfaces that resolve which entity sits on the
 * other side of a navigation, whether it is one-to-many, built-in many-to-many, or many-to-many
 * through a junction entity type. DiscoverManyToManyJunction finds such a junction, and
 * OtherEntityType and the GetOther helpers use it to step across to the far entity. The internal
 * Equals overloads compare metadata by entity type name, member name and property sequence rather
 * than by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.Xpf.Native.OrmMeta {
    public static class OrmMetaExtensions {
        /// <summary>
        /// Returns null if a built-in many-to-many counterpart exists. Otherwise it returns the
        /// first other entity type whose foreign keys cover all its properties, with exactly two
        /// foreign keys and two navigations, one of which uses this navigation's foreign key.
        /// Example: two single-property keys over two properties matches; a third payload property
        /// does not.
        /// </summary>
        public static IEntityType DiscoverManyToManyJunction(this INavigation nav) {
            if (nav.BuiltinManyToManyNavigationFromOtherEntity != null)
                return null;

            IEnumerable<IEntityType> enumerable = nav.DeclaringEntityType.Model.GetEntityTypes();

            foreach (var current in enumerable) {
                var navigations = current.GetNavigations();
                var foreignKeys = current.GetForeignKeys();
                if (current.GetProperties().Count() == foreignKeys.Sum(x => x.Properties.Count()) && foreignKeys.Count() == 2 &&
                    navigations.Count() == 2)
                    if (navigations.Any(n => Equals(n.ForeignKey, nav.ForeignKey)))
                        if (!Equals(nav.DeclaringEntityType, current))
                            return current;
            }
            return null;
        }
        /// <summary>
        /// Single throws unless exactly one foreign key differs from the given one.
        /// </summary>
        public static IForeignKey GetOtherJunctionForeignKey(this IEntityType junction, IForeignKey foreignKey) {
            return junction.GetForeignKeys().Single(x => !Equals(x, foreignKey));
        }
        public static INavigation GetNavigationFromOtherEntityToJunction(this IEntityType junction, INavigation navigationToJunction) {
            // Takes the principal-to-dependent navigation of the junction's other foreign key,
            // which leads from the far entity into the junction.
            return junction.GetForeignKeys().Where(x => !Equals(x, navigationToJunction.ForeignKey)).Select(x => x.PrincipalToDependent).Single();
        }
        /// <summary>
        /// DbSet`1 and DataServiceQuery`1 are matched by generic type name, and the entity type is
        /// the first generic argument.
        /// </summary>
        internal static IEnumerable<DbSetInfo> GetDbSets(this Type dbContext) {
            return dbContext.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.PropertyType.Name == "DbSet`1" || p.PropertyType.Name == "DataServiceQuery`1")
                .Select(p => new DbSetInfo() { Name = p.Name, EntityType = p.PropertyType.GetGenericArguments().First() });
        }
        /// <summary>
        /// Checks run in order: junction principal, then the built-in counterpart's declaring type,
        /// then the opposite end of the foreign key.
        /// </summary>
        public static IEntityType OtherEntityType(this INavigation navigation) {
            var junction = navigation.DiscoverManyToManyJunction();
            if (junction != null)
                return junction.GetForeignKeys().Where(x => !Equals(x, navigation.ForeignKey)).Single().PrincipalEntityType;
            var toOther = navigation.BuiltinManyToManyNavigationFromOtherEntity;
            if (toOther != null)
                return toOther.DeclaringEntityType;
            if (navigation.DeclaringEntityType ==
                navigation.ForeignKey.PrincipalEntityType)
                return navigation.ForeignKey.DeclaringEntityType;
            return navigation.ForeignKey.PrincipalEntityType;
        }
        /// <summary>
        /// Keeps the text after the last dot, so "Sales.Order" gives "Order".
        /// </summary>
        public static string ShortName(this IEntityType type) {
            return type.Name.Split('.').Last();
        }
        public static bool IsCollection(this INavigation navigation) {
            if (navigation.BuiltinManyToManyNavigationFromOtherEntity != null)
                return true;
            // Otherwise the CLR property type must be assignable to IEnumerable.
            return typeof(System.Collections.IEnumerable).IsAssignableFrom(navigation.DeclaringEntityType.ClrType.GetProperty(navigation.Name).PropertyType);
        }
        public static bool IsNullable(this IProperty property) {
            // True only for Nullable<T> value types; reference types give false.
            return Nullable.GetUnderlyingType(property.ClrType) != null;
        }
        internal static bool Equals(IEntityType left, IEntityType right) {
            return left.Name == right.Name;
        }
        internal static bool Equals(IForeignKey left, IForeignKey right) {
            // Same-named declaring types and the same properties in the same order.
            return Equals(left.DeclaringEntityType, right.DeclaringEntityType) && left.Properties.SequenceEqual(right.Properties);
        }
        internal static bool Equals(IKey left, IKey right) {
            return Equals(left.DeclaringEntityType, right.DeclaringEntityType) && left.Properties.SequenceEqual(right.Properties);
        }
        internal static bool Equals(INavigation left, INavigation right) {
            return left.Name == right.Name && Equals(left.DeclaringEntityType, right.DeclaringEntityType);
        }
        internal static bool Equals(IProperty left, IProperty right) {
            return Equals(left.DeclaringEntityType, right.DeclaringEntityType) && left.Name == right.Name;
        }
        internal class DbSetInfo {
            public string Name;
            public Type EntityType;
        }
    }
}
