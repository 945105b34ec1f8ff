using System;

using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

/// <summary>
/// Provided interface to a service implementing a register to assign specific view-models
/// to element found in a structure of content elements or to specific <see cref="ViewContext"/> s.
/// </summary>
public interface IViewModelRegisterService
{
    /// <summary>
    /// Register a "rule" to provide <paramref name="creator"/> to create
    /// a <see cref="ILantariaViewModel"/> for <paramref name="viewContext"/>, if <paramref name="isApplicable" />
    /// gives a positive result.
    /// </summary>
    /// <param name="viewContext">
    /// A <see cref="ViewContext"/> single or multiple (bit wise or) ViewContext.
    /// </param>
    /// <param name="isApplicable">
    /// A helper to check whether the register "rule" is applicable or not to an <see cref="object"/>.
    /// </param>
    /// <param name="creator">
    /// A helper that will create the ViewModel.
    /// </param>
    /// <param name="viewModelPriority">
    /// The priority, <see cref="ViewModelPriority"/> ot the "rule".
    /// </param>
    void Register(ViewContext viewContext, Func<object, bool> isApplicable, Func<object, IViewModelCreatorParameters, LantariaViewModel> creator, int viewModelPriority = 1024);

    /// <summary>
    /// Find the register entry (rule) with the highest priority which is applicable for the requestor i.e. a
    /// specific node or view. The found <see cref="Type"/> is used to find the best related View.
    /// </summary>
    /// <param name="viewContext">
    /// The <see cref="ViewContext"/> of the requestor.
    /// </param>
    /// <param name="node">
    /// The node (i.e. 'requestor') on which the register entries are to be checked to. If this is 'null'
    /// a register entry is searched, which is not applicable for a node (rule for View only) .
    /// </param>
    /// <param name="parameters">
    /// Additional information passed to the applicable setup in the register (e.g. for localization
    /// of the view name).
    /// </param>
    LantariaViewModel GetViewModel(ViewContext viewContext, object node, IViewModelCreatorParameters parameters);
}
