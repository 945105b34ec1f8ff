using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace System.Windows.Forms {
    /// <summary>
    /// Simple static class that provides extensions to the class <see cref="System.Windows.Forms.Control"/>.
    /// </summary>
    public static class ControlEx {
        /// <summary>
        /// Gets a value indicating whether this instance is in design mode.
        /// </summary>
        /// <param name="control">The control that need to know if its in design mode.</param>
        /// <returns><c>true</c> if this instance is in design mode; otherwise, <c>false</c>.</returns>
        public static bool IsInDesignMode(this Control control) {
            // LicenseManager.UsageMode reports Designtime while a designer hosts the code,
            // including inside constructors, where Control.DesignMode is still false because no
            // site is assigned yet.
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }
    }
}
