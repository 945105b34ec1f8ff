using System;

namespace ch.AlraBex.Lantaria.Persistance.Engine
{
    public partial class PersistedElementDefinitionRegistry
    {
        public void RegisterEnum<T>() where T : struct, IConvertible
        {
            RegisterEnum<T>(typeof(T).FullName);
        }
    }
}
