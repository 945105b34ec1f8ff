using System;

using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base
{
    [Serializable]
    public abstract class BaseMimicNavigationTarget : IMimicNavigationTarget
    {
        public abstract MimicNavigationTargetType TargetType { get; }

        protected BaseMimicNavigationTarget()
        {
        }

        public abstract object Clone();

        public abstract string GetLabel();

        public override string ToString()
        {
            return GetLabel();
        }
    }
}
