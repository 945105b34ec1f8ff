using System;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Defines an interface for controllers of plot properties panes.
    /// </summary>
    public interface IPlotPropertiesController : IDisposable
    {
        /// <summary>
        /// Applies changes to Model.
        /// </summary>
        void ApplyChanges();

        /// <summary>
        /// Updates view with new model values.
        /// </summary>
        void UpdateGui();

        /// <summary>
        /// Checks whether there are errors in current values.
        /// </summary>
        /// <returns>True, if there are errors. Otherwise false.</returns>
        bool CheckErrors();

        /// <summary>
        /// When <see cref="CheckErrors"/> was executed successfully but there were errors, 
        /// this will focus the first GUI field with error. Otherwise, nothing will happen.
        /// </summary>
        void SetFocusToFirstFieldWithError();
    }
}
