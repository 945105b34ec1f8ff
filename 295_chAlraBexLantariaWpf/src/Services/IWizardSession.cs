using System;

namespace ch.AlraBex.Lantaria.Wpf.Services;

/// <summary>
/// A wizard session is used to pass the model and keeps track of information obtained while running through the wizard steps.
/// </summary>
/// <typeparam name="T">The model that the session is bound to.</typeparam>
public interface IWizardSession<T> : IDisposable
    where T : class
{
    /// <summary>
    /// The payload to fill while collecting information through the wizard steps
    /// </summary>
    T ModelToFill { get; set; }
}
