/*
 * Chooses a metadata wrapper from the runtime type of the context object: an EF Core DbContext
 * gives EF7Model, an EF6 DbContext gives EF6Model, and anything else is wrapped as a metadata
 * workspace together with dbContextType. Any exception is rethrown inside
 * DbContextWrappingException.
 */
using System;
using DevExpress.Xpf.Native.OrmMeta.EF6;
using DevExpress.Xpf.Native.OrmMeta.EF7;

namespace DevExpress.Xpf.Native.OrmMeta {
    public static class OrmMetaFactory {
        /// <summary>
        /// Walks the base type chain comparing full names, so neither framework assembly has to be
        /// referenced.
        /// </summary>
        static bool HasAncestor(Type type, string name) {
            for (; type != null; type = type.BaseType)
                if (type.FullName == name)
                    return true;
            return false;
        }
        public static IModel CreateModel(object something, Type dbContextType) {
            try {
                var typeInstance = something.GetType();
                if(HasAncestor(typeInstance, "Microsoft.EntityFrameworkCore.DbContext"))
                    return new EF7Model(something);
                if(HasAncestor(typeInstance, "System.Data.Entity.DbContext"))
                    return new EF6Model(something);
                return new EF6Model(MetadataWorkspaceRuntimeWrapper.Wrap(something), dbContextType);
            } catch(Exception e) {
                throw new DbContextWrappingException(e);
            }
        }
    }
}
