/*
 * Parameterless marker attribute for properties that carries no data.
 */
using System;

namespace DevExpress.ExpressApp.EF.Utils {
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class DelayedAttribute : Attribute {
        public DelayedAttribute() : base() {
        }
    }
}
