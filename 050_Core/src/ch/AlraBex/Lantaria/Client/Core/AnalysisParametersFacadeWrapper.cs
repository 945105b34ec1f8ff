/*
 * Adapts an AnalysisParametersFacade to IDataHandlingAnalysisParametersProvider. The save, get and
 * delete calls and the support flag go straight to the facade. The constructor subscribes to the
 * facade's item-changed and support-changed events and re-raises each one from this wrapper, so
 * data-handling code listens here instead of on the facade. Dispose removes those two
 * subscriptions again.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using EventArgs = ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterItemChangedNotification>;

namespace ch.AlraBex.Lantaria.Client.Core;
#nullable enable
 
public class AnalysisParametersFacadeWrapper :
    IDataHandlingAnalysisParametersProvider,
    IDisposable
{
    private readonly AnalysisParametersFacade _analysisParametersFacade;

    /// <summary>
    /// In this file EventArgs is the alias for the Lantaria generic event args over
    /// AnalysisParameterItemChangedNotification, not System.EventArgs. That is why the support
    /// event and its handler name the System types explicitly.
    /// </summary>
    public event System.EventHandler<EventArgs>? AnalysisParameterItemChanged;

    public event System.EventHandler? AnalysisParameterSupportChanged;

    public bool AnalysisParametersSupported => _analysisParametersFacade.AnalysisParametersSupported;

    public AnalysisParametersFacadeWrapper(AnalysisParametersFacade analysisParametersFacade)
    {
        _analysisParametersFacade = analysisParametersFacade;
        // From this point the facade's events hold delegates to this wrapper, so the facade keeps
        // the wrapper reachable until Dispose detaches them.
        RegisterAnalysisParametersFacadeEvents();
    }

    public void SaveAnalysisParameter(IAnalysisParameterItem item)
    {
        _analysisParametersFacade.SaveAnalysisParameter(item);
    }

    public IEnumerable<IAnalysisParameterItem> GetAnalysisParameters(
        IEnumerable<AnalysisParameterEntityIdentifier> identifiers)
    {
        return _analysisParametersFacade.GetAnalysisParameters(identifiers);
    }

    public void DeleteAnalysisParameter(IAnalysisParameterItem item)
    {
        _analysisParametersFacade.DeleteAnalysisParameter(item);
    }

    public void Dispose()
    {
        // Only detaches the two handlers. The facade itself is not disposed here.
        UnregisterAnalysisParametersFacadeEvents();
    }

    private void RegisterAnalysisParametersFacadeEvents()
    {
        _analysisParametersFacade.AnalysisParameterItemChanged += OnAnalysisParametersFacadeAnalysisParameterItemChanged;
        _analysisParametersFacade.AnalysisParameterSupportChanged += OnAnalysisParametersFacadeAnalysisParameterSupportChanged;
    }

    private void UnregisterAnalysisParametersFacadeEvents()
    {
        _analysisParametersFacade.AnalysisParameterItemChanged -= OnAnalysisParametersFacadeAnalysisParameterItemChanged;
        _analysisParametersFacade.AnalysisParameterSupportChanged -= OnAnalysisParametersFacadeAnalysisParameterSupportChanged;
    }

    private void NotifyAnalysisParameterItemChanged(AnalysisParameterItemChangedNotification notification)
    {
        // A new args object wraps the same notification, and subscribers see this wrapper rather
        // than the facade as sender.
        AnalysisParameterItemChanged?.Invoke(this, new EventArgs(notification));
    }

    private void OnAnalysisParametersFacadeAnalysisParameterItemChanged(object? facade, EventArgs args)
    {
        NotifyAnalysisParameterItemChanged(args.Data);
    }

    private void OnAnalysisParametersFacadeAnalysisParameterSupportChanged(AnalysisParametersFacade sender, System.EventArgs args)
    {
        // The facade's args object is passed on unchanged; only the sender is replaced by this
        // wrapper.
        AnalysisParameterSupportChanged?.Invoke(this, args);
    }

}
