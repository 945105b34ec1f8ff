using System;
using System.Windows;

namespace ch.AlraBex.Lantaria.Wpf.Services;

/// <summary>
/// Interface to map between views and view models.
/// </summary>
public interface IViewService
{
    /// <summary>
    /// Returns view type corresponding to the given view model type.
    /// </summary>
    /// <param name="viewModelType"></param>
    /// <returns></returns>
    Type GetViewType(Type viewModelType);

    /// <summary>
    /// Returns view model type corresponding to the given view type.
    /// </summary>
    /// <returns></returns>
    Type GetViewModelType(Type viewType);

    /// <summary>
    /// Creates a data template for a specific view model type and view type.
    /// </summary>
    /// <param name="viewModelType">View model type.</param>
    /// <param name="viewType">View type. It is used directly or to construct ContentControl content.</param>
    DataTemplate CreateDataTemplate(Type viewModelType, Type viewType);

    /// <summary>
    /// Registers a cached data template.
    /// </summary>
    /// <param name="dataTemplate">Data template.</param>
    void RegisterDataTemplate(DataTemplate dataTemplate);

    /// <summary>
    /// Registers a resource dictionary.
    /// </summary>
    /// <param name="resourceDictionary">Resource dictionary.</param>
    void RegisterResourceDictionary(ResourceDictionary resourceDictionary);
}
