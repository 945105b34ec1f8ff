/*
 * Contract for classifying a Type as an entity type or an entity base type.
 */
using System;

namespace DevExpress.ExpressApp.Design.DynamicTypesManager {
    public interface IEntityProvider {
        bool IsEntityType(Type type);
        bool IsEntityBaseType(Type type);
    }
}
