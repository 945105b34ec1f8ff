/*
 * Attribute allowed on any target that carries a single resource key string, set by the
 * constructor and readable or replaceable through Key.
 */
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors
{
    [AttributeUsage(AttributeTargets.All)]
    public class MimicUserPropertyAttribute : Attribute
    {
        public MimicUserPropertyAttribute(string resourceKey)
        {
            Key = resourceKey;
        }

        public string Key { get; set; }
    }
}
