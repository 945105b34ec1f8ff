/*
 * Builds an in-memory description of an Entity Framework 6 model from a DbContext's metadata
 * workspace, which it reaches through runtime wrapper types. Both constructors store the workspace
 * and the context type, then call Init. Init reads the conceptual (C-space) item collection and
 * makes one entity info per entity type, holding its properties, primary key, DB set name, CLR
 * type and a view flag. It then turns navigation properties into foreign keys or many-to-many
 * links, sets base types from CLR inheritance, and assigns each navigation to the entity that
 * declares it. GetEntityTypes exposes the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.Xpf.Native.OrmMeta.EF6 {
    class EF6Model : IModel {
        MetadataWorkspaceRuntimeWrapper mw;
        IEnumerable<EF6EntityTypeInfo> entityInfos;

        /// <summary>
        /// Finds an object-space entity type with the given short name and asks the object item
        /// collection for its CLR class. Any exception, including Single finding no match or
        /// several matches, yields null so that FindEntityType can fall back to its other lookups.
        /// </summary>
        System.Type FindEntityTypeInOSpace(string shortName) {
            try {
                var entityTypes = ospace.Value
                    .Where(x => EntityTypeRuntimeWrapper.IsCompatible(x.Object.GetType()))
                    .Select(EntityTypeRuntimeWrapper.Wrap).ToArray();
                if(!entityTypes.Any())
                    return null;
                var et = entityTypes.Single(x => x.ShortName() == shortName);
                var ospaceW = ObjectItemCollectionRuntimeWrapper.Wrap(mw.GetItemCollection(DataSpaceRuntimeWrapper.OSpace).Object);
                return ospaceW.GetClrType(et);
            } catch {
                return null;
            }
        }
        /// <summary>
        /// Tries three lookups in order: object-space metadata, then the context's DbSets by entity
        /// type name, then a type named namespace + "." + shortName in the context's assembly. For
        /// example, context MyApp.Data.ShopContext and name Order give MyApp.Data.Order. GetType is
        /// called with throwOnError true, so a name none of the three lookups resolves throws
        /// instead of returning null.
        /// </summary>
        Type FindEntityType(string shortName) {
            var ospace = FindEntityTypeInOSpace(shortName);
            if(ospace != null)
                return ospace;
            var dbsetInfo = DbContextType
                .GetDbSets()
                .FirstOrDefault(x => x.EntityType.Name == shortName);
            if(dbsetInfo != null)
                return dbsetInfo.EntityType;
            return DbContextType.Assembly.GetType(DbContextType.Namespace + "." + shortName, true);
        }
        /// <summary>
        /// Treats '_' in the first string as matching a space in the second, so "Order_Details"
        /// matches "Order Details" and also itself. The match works in one direction only: with the
        /// arguments swapped, "Order Details" does not match "Order_Details". Strings of different
        /// length never match.
        /// </summary>
        static bool CompareIgnoringEscapedSpaces(string escaped, string notEscaped) {
            if(escaped.Length != notEscaped.Length)
                return false;
            for(int i = 0; i < escaped.Length; i++) {
                if(escaped[i] != '_' || notEscaped[i] != ' ') {
                    if(escaped[i] != notEscaped[i])
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Locates the store-space entity set for the entity and reads its annotations. The set is
        /// sought by the conceptual set's element type name, then by the conceptual set name, then
        /// by the entity name. Finding no store set counts as a view. A generator Type of "Views"
        /// or a non-empty DefiningQuery also counts as a view. A missing Type annotation, or any
        /// exception, gives false.
        /// </summary>
        bool IsView(EntityTypeRuntimeWrapper entity) {
            try {
                var cspaceEntityContainer = cspace
                    .Where(x => EntityContainerRuntimeWrapper.IsCompatible(x.Object.GetType()))
                    .Select(EntityContainerRuntimeWrapper.Wrap).Single();
                var sspaceEntityContainer = sspace.Value
                    .Where(x => EntityContainerRuntimeWrapper.IsCompatible(x.Object.GetType()))
                    .Select(EntityContainerRuntimeWrapper.Wrap).Single();
                var cspaceEntitySet = cspaceEntityContainer.GetEntitySetByName(FindDbSetName(entity, cspaceEntityContainer), true);
                var entitySet = sspaceEntityContainer.EntitySets.FirstOrDefault(x => CompareIgnoringEscapedSpaces(cspaceEntitySet.ElementType.Name, x.Name)) ??
                    sspaceEntityContainer.EntitySets.FirstOrDefault(x => CompareIgnoringEscapedSpaces(cspaceEntitySet.Name, x.Name)) ??
                    sspaceEntityContainer.GetEntitySetByName(entity.Name, true);
                if(entitySet == null)
                    return true;
                var type = entitySet.MetadataProperties.FirstOrDefault(x => x.Name == "http://schemas.microsoft.com/ado/2007/12/edm/EntityStoreSchemaGenerator:Type");
                if(type == null)
                    return false;
                if(type.Value.ToString() == "Views")
                    return true;
                if(!string.IsNullOrEmpty((string)entitySet.MetadataProperties.FirstOrDefault(x => x.Name == "DefiningQuery").Value))
                    return true;
                return false;
            } catch {
                return false;
            }
        }
        /// <summary>
        /// Returns the name of the conceptual set whose element type has the entity's full name.
        /// Failing that, it returns the name of a DbSet property whose entity type has the same
        /// short name. If neither exists, it returns the short name itself.
        /// </summary>
        string FindDbSetName(EntityTypeRuntimeWrapper entity, EntityContainerRuntimeWrapper container) {
            var entitySet = container.BaseEntitySets.FirstOrDefault(x => x.ElementType.FullName == entity.FullName);
            if(entitySet != null)
                return entitySet.Name;
            var dbsetInfo = DbContextType
                .GetDbSets()
                .FirstOrDefault(x => x.EntityType.Name == entity.ShortName());
            if(dbsetInfo != null)
                return dbsetInfo.Name;
            return entity.ShortName();
        }
        /// <summary>
        /// Decides whether a navigation runs from the dependent end to the principal end. This
        /// holds for many-to-one: the from end is Many, the to end is not, and the CLR property is
        /// not a collection. It also holds for a one-to-one navigation that carries dependent
        /// (foreign key) properties. First throws if the CLR type has no property named like the
        /// navigation.
        /// </summary>
        bool IsDependentEnd(NavigationPropertyRuntimeWrapper nav, IEntityType type) {
            var prop = type.ClrType.GetProperties().First(x => x.Name == nav.Name);
            var isToMultiple = typeof(System.Collections.IEnumerable).IsAssignableFrom(prop.PropertyType);
            var fromMultiple = nav.FromEndMember.RelationshipMultiplicity == RelationshipMultiplicityRuntimeWrapper.Many;
            var toMultiple = nav.ToEndMember.RelationshipMultiplicity == RelationshipMultiplicityRuntimeWrapper.Many;
            if(fromMultiple && !toMultiple && !isToMultiple)
                return true;
            return !fromMultiple && !toMultiple && nav.GetDependentProperties().Any();
        }
        /// <summary>
        /// cspace is read at once in Init. ospace and sspace wrap their collections in Lazy, so the
        /// workspace is asked for them on first use.
        /// </summary>
        ItemCollectionRuntimeWrapper cspace;
        Lazy<ItemCollectionRuntimeWrapper> ospace;
        Lazy<ItemCollectionRuntimeWrapper> sspace;
        void Init() {
            cspace = mw.GetItemCollection(DataSpaceRuntimeWrapper.CSpace);
            var allMeta = cspace
                .ToArray();
            ospace = new Lazy<ItemCollectionRuntimeWrapper>(() => mw.GetItemCollection(DataSpaceRuntimeWrapper.OSpace));
            sspace = new Lazy<ItemCollectionRuntimeWrapper>(() => mw.GetItemCollection(DataSpaceRuntimeWrapper.SSpace));
            // Single throws unless the conceptual space holds exactly one entity container.
            var container = allMeta
                .Where(x => EntityContainerRuntimeWrapper.IsCompatible(x.Object.GetType()))
                .Select(EntityContainerRuntimeWrapper.Wrap)
                .Single();
            var entityTypes = allMeta
                .Where(x => EntityTypeRuntimeWrapper.IsCompatible(x.Object.GetType()))
                .Select(EntityTypeRuntimeWrapper.Wrap)
                .ToArray();
            var associationTypes = allMeta
                .Where(x => AssociationTypeRuntimeWrapper.IsCompatible(x.Object.GetType()))
                .Select(AssociationTypeRuntimeWrapper.Wrap).ToArray();
            // Keeps each entity's raw navigations so they can be paired after every entity info
            // exists, since pairing needs the info of the entity at the other end.
            var navMap = new Dictionary<IEntityType, NavigationPropertyRuntimeWrapper[]>();
            entityInfos = entityTypes
                .Select(entityType => {
                    var properties = entityType.Properties
                        .ToArray();
                    var entityInfo = new EF6EntityTypeInfo {
                        DbSetName = FindDbSetName(entityType, container),
                        ClrType = FindEntityType(entityType.ShortName()),
                        Name = entityType.ShortName(),
                        Model = this,
                        IsView = IsView(entityType)
                    };
                    entityInfo.properties = properties
                        .Select(p => {
                            // IsNullable is true only for Nullable<T> value types, so
                            // reference-typed properties such as string are reported as not
                            // nullable.
                            var pi = entityInfo.ClrType.GetProperty(p.Name, BindingFlags.Public | BindingFlags.Instance).PropertyType;
                            return new EF6PropertyInfo {
                                DeclaringEntityType = entityInfo,
                                ClrType = pi,
                                IsNullable = Nullable.GetUnderlyingType(pi) != null,
                                Name = p.Name,
                                IsShadowProperty = false
                            };
                        })
                        .ToArray();
                    // Join keeps the order of the entity's properties, not the order of the key
                    // members.
                    var key = entityInfo.properties.Cast<IProperty>().Join(entityType.KeyMembers, p => p.Name, k => k.Name, (p, k) => p).ToArray();
                    entityInfo.primaryKey = new EF6KeyInfo {
                        Properties = key,
                        DeclaringEntityType = entityInfo
                    };
                    navMap[entityInfo] = entityType.NavigationProperties.ToArray();
                    return entityInfo;
                })
                .ToArray();
            // Makes one EF6NavigationInfo per conceptual navigation up front. Both sides of a
            // relationship then fetch the same info object through GetNavInfo instead of building
            // copies.
            var navInfoMap = entityTypes
                .SelectMany(entity => entity.NavigationProperties, (entity, nav) => new { entity, nav })
                .Select(a => new { a, info = new EF6NavigationInfo { Name = a.nav.Name } })
                .Select(a => new { nav = a.a.nav, info = a.info })
                .ToArray();
            Func<NavigationPropertyRuntimeWrapper, EF6NavigationInfo> GetNavInfo = nav => navInfoMap.First(y => y.nav == nav).info;
            NavigationPropertyRuntimeWrapper depNavSibling;
            RelationshipEndMemberRuntimeWrapper[] ends;
            foreach(var entityInfo in entityInfos) {
                foreach(var depNav in navMap[entityInfo]) {
                    var otherType = depNav.ToEndMember.GetEntityType();
                    var otherTypeInfo = entityInfos.First(x => x.ShortName() == otherType.ShortName());
                    // The sibling is the other entity's navigation with swapped ends, i.e. the
                    // reverse direction, that has no dependent properties.
                    depNavSibling = navMap[otherTypeInfo]
                        .Where(x => !x.GetDependentProperties().Any())
                        .FirstOrDefault(x => x.FromEndMember == depNav.ToEndMember && x.ToEndMember == depNav.FromEndMember);
                    ends = new[] { depNav.FromEndMember, depNav.ToEndMember };
                    // Many-to-many: no foreign key is built. The two infos are linked to each
                    // other, but only the current entity's navigation is added here. The sibling
                    // is added when the loop reaches its own entity.
                    if(ends.All(x => x.RelationshipMultiplicity == RelationshipMultiplicityRuntimeWrapper.Many)) {
                        var nav = GetNavInfo(depNav);
                        if(depNavSibling == null) {
                            entityInfo.navigations.Add(nav);
                        } else {
                            var otherNav = GetNavInfo(depNavSibling);
                            nav.BuiltinManyToManyNavigationFromOtherEntity = otherNav;
                            otherNav.BuiltinManyToManyNavigationFromOtherEntity = nav;
                            entityInfo.navigations.Add(nav);
                        }
                        continue;
                    }
                    // Only dependent-side navigations create foreign keys. A principal-side
                    // navigation is added only as the sibling of some dependent navigation, so one
                    // with no reverse navigation is never added.
                    if(IsDependentEnd(depNav, entityInfo)) {
                        if(depNavSibling == null)
                            depNavSibling = navMap[otherTypeInfo].Where(x => IsDependentEnd(x, otherTypeInfo)).FirstOrDefault(x => x.FromEndMember == depNav.ToEndMember && x.ToEndMember == depNav.FromEndMember);
                        var nav = GetNavInfo(depNav);
                        // Foreign key properties are the entity properties whose names match the
                        // navigation's dependent properties, in dependent-property order.
                        var properties = depNav.GetDependentProperties().Join(entityInfo.GetProperties(), k => k.Name, p => p.Name, (k, p) => p).ToArray();
                        var foreingKey = new EF6ForeignKeyInfo {
                            DeclaringEntityType = entityInfo,
                            PrincipalEntityType = otherTypeInfo,
                            PrincipalKey = otherTypeInfo.FindPrimaryKey(),
                            Properties = properties
                        };
                        // The foreign key is shared by both navigations and points back to each of
                        // them, DependentToPrincipal and, when there is a sibling,
                        // PrincipalToDependent.
                        nav.ForeignKey = foreingKey;
                        if(depNavSibling != null) {
                            var otherNav = GetNavInfo(depNavSibling);
                            otherNav.ForeignKey = foreingKey;
                            otherTypeInfo.navigations.Add(otherNav);
                            foreingKey.PrincipalToDependent = otherNav;
                        }
                        entityInfo.foreignKeys.Add(foreingKey);

                        entityInfo.navigations.Add(nav);
                        foreingKey.DependentToPrincipal = nav;
                    }
                }
            }
            foreach(var info in entityInfos) {
                if(info.ClrType != null) {
                    var baseClrType = info.ClrType.BaseType;
                    if(baseClrType != null) {
                        // Leaves BaseType null when the CLR base class is not one of the model's
                        // entities, for example object.
                        info.BaseType = entityInfos.FirstOrDefault(x => x.ClrType == baseClrType);
                    }
                }
            }
            // Runs after the base types are set, because GetDeclaredNavigations walks the BaseType
            // chain. Each navigation's DeclaringEntityType becomes the entity that lists it when
            // none of that entity's bases list it.
            var navsCoercion = entityInfos.SelectMany(entityInfo => GetDeclaredNavigations(entityInfo).Cast<EF6NavigationInfo>(), (entityInfo, nav) => new { entityInfo, nav }).ToArray();
            foreach(var item in navsCoercion)
                item.nav.DeclaringEntityType = item.entityInfo;
        }
        /// <summary>
        /// Starts from the entity's navigations and removes every navigation listed by any
        /// ancestor. The HashSet also drops duplicates.
        /// </summary>
        IEnumerable<INavigation> GetDeclaredNavigations(IEntityType entity) {
            var result = new HashSet<INavigation>(entity.GetNavigations()); 
            for(var t = entity.BaseType; t != null; t = t.BaseType) {
                result.ExceptWith(t.GetNavigations());   
            }
            return result;
        }
        /// <summary>
        /// Reaches the workspace through the context's ObjectContext and uses the runtime type of
        /// the instance as DbContextType.
        /// </summary>
        public EF6Model(object dbContext) {
            var context = DbContextRuntimeWrapper.Wrap(dbContext);
            mw = context.ObjectContext.MetadataWorkspace;
            this.DbContextType = dbContext.GetType();
            Init();
        }
        /// <summary>
        /// Lets a caller supply the workspace and context type directly, without a DbContext
        /// instance.
        /// </summary>
        internal EF6Model(MetadataWorkspaceRuntimeWrapper mw, System.Type dbContextType) {
            this.mw = mw;
            this.DbContextType = dbContextType;
            Init();
        }
        public System.Type DbContextType { get; private set; }
        public IEnumerable<IEntityType> GetEntityTypes() { return entityInfos; }
        public override string ToString() { return DbContextType.Name; }
    }
}
