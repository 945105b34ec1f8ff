/*
 * Resolves views and view models from each other by naming convention within the same assembly,
 * and caches each lookup per type, including misses stored as null. GetViewType strips any generic
 * suffix and requires the name to end in Model. It then tries the name without ViewModel plus
 * View, and after that the name without Model plus View. GetViewModelType appends Model to names
 * ending in View and ViewModel to all others. The class also builds DataTemplates from XAML text
 * and adds templates or resource dictionaries to the application resources.
 */
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
namespace ch.AlraBex.Lantaria.Wpf.Services;
public class ViewService : IViewService
{
    /// <summary>
    /// Keyed by the requested type. A null value records a type that had no match, so the same
    /// failing lookup returns null without searching again.
    /// </summary>
    private readonly Dictionary<Type, Type> _viewModelToViewCache = new();
    private readonly Dictionary<Type, Type> _viewToViewModelCache = new();
    #region Fields
    private const string VIEW_MODEL_END = "ViewModel";
    private const string VIEW_END = "View";
    private const string VIEW_MODEL_ALTERNATIVE_END = "Model";
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ViewService));
    #endregion
    #region PublicMethod
    public Type? GetViewType(Type viewModelType)
    {
        if (_viewModelToViewCache.TryGetValue(viewModelType, out Type? viewType))
        {
            return viewType;
        }
        var fullName = viewModelType.FullName ?? string.Empty;
        // Generic type names carry a backtick and arity, so Shop.ListViewModel`1 is cut to
        // Shop.ListViewModel. An index of -1 (no backtick), or a backtick at position 0, keeps the
        // whole name.
        var genericSeparatorIndex = fullName.IndexOf('`');
        fullName = fullName.Substring(0, genericSeparatorIndex > 0 ? genericSeparatorIndex : fullName.Length);
        var assembly = viewModelType.GetTypeInfo().Assembly.FullName;
        //make sure we have a model or a view model as full name
        if (!fullName.EndsWith(VIEW_MODEL_ALTERNATIVE_END))
        {
            const string message = "Only ViewModel as full name accepted.";
            _logger.Error($"{message} Failing viewModelName:{fullName} in the assembly:{assembly}");
            throw new ArgumentException(message);
        }
        // First attempt, for example: Shop.CartViewModel minus nine characters gives Shop.Cart,
        // and Type.GetType then looks up Shop.CartView in the view model's assembly. Type.GetType
        // returns null rather than throwing when the name is not found.
        var viewTypeName = fullName.Substring(0, fullName.Length - VIEW_MODEL_END.Length);
        viewType = Type.GetType(string.Format(CultureInfo.InvariantCulture, "{0}{1}, {2}", viewTypeName, VIEW_END, assembly));
        if (viewType == null)
        {
            // Second attempt strips only Model: Shop.CartModel becomes Shop.Cart and then
            // Shop.CartView.
            viewTypeName = fullName.Substring(0, fullName.Length - VIEW_MODEL_ALTERNATIVE_END.Length);
            viewType = Type.GetType(string.Format(CultureInfo.InvariantCulture, "{0}{1}, {2}", viewTypeName, VIEW_END, assembly));
        }
        _viewModelToViewCache[viewModelType] = viewType!;
        return viewType; //can be null!!
    }
    public Type? GetViewModelType(Type viewType)
    {
        if (_viewToViewModelCache.TryGetValue(viewType, out Type? viewModelType))
        {
            return viewModelType;
        }
        var fullName = viewType.FullName ?? string.Empty;
        var assembly = viewType.GetTypeInfo().Assembly.FullName;
        // A type named Shop.CartView gets Model appended, giving Shop.CartViewModel; any other
        // name, such as Shop.Cart, gets ViewModel appended. Unlike GetViewType, generic suffixes
        // are not stripped here.
        var viewName = fullName.EndsWith("View") ? VIEW_MODEL_ALTERNATIVE_END : VIEW_MODEL_END;
        viewModelType = Type.GetType(string.Format(CultureInfo.InvariantCulture, "{0}{1}, {2}", fullName, viewName, assembly));
        _viewToViewModelCache[viewType] = viewModelType!;
        return viewModelType; //can be null!!
    }
    public DataTemplate? CreateDataTemplate(Type viewModelType, Type viewType)
    {
        if (viewModelType == null)
        {
            throw new ArgumentNullException(nameof(viewModelType));
        }
        if (viewType == null)
        {
            throw new ArgumentNullException(nameof(viewType));
        }
        // Produces, for example, a DataTemplate whose DataType is x:Type viewModel:CartViewModel
        // and whose content is local:CartView. Only short type names appear, and the prefixes are
        // resolved through the mappings set up below.
        var xamlText = $"<DataTemplate DataType=\"{{x:Type viewModel:{viewModelType.Name}}}\"><local:{viewType.Name} /></DataTemplate>";
        var context = new ParserContext { XamlTypeMapper = new XamlTypeMapper([]) };
        if (viewModelType.Namespace != null)
        {
            // Maps the XML namespace viewModel to the type's CLR namespace and assembly, so the
            // parser can find the short name.
            context.XamlTypeMapper.AddMappingProcessingInstruction("viewModel", viewModelType.Namespace, viewModelType.Assembly.FullName);
        }
        if (viewType.Namespace != null)
        {
            context.XamlTypeMapper.AddMappingProcessingInstruction("local", viewType.Namespace, viewType.Assembly.FullName);
        }
        context.XmlnsDictionary.Add("", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
        context.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
        // The viewModel and local prefixes point at the XML namespaces of the same name, and the
        // type mapper's instructions above link those namespaces to CLR types.
        context.XmlnsDictionary.Add("viewModel", "viewModel");
        context.XmlnsDictionary.Add("local", "local");
        return (DataTemplate)XamlReader.Parse(xamlText, context);
    }
    public void RegisterDataTemplate(DataTemplate dataTemplate)
    {
        if (Application.Current == null)
        {
            return;
        }
        // DataTemplateKey is null when the template has no DataType, and that case is rejected.
        // The key lets WPF apply the template implicitly to instances of that type.
        var key = dataTemplate.DataTemplateKey ?? throw new InvalidOperationException();
        // Adding a second template for the same type throws, because the resource dictionary
        // rejects a duplicate key.
        Application.Current.Resources.Add(key, dataTemplate);
    }
    public void RegisterResourceDictionary(ResourceDictionary resourceDictionary)
    {
        if (Application.Current == null)
        {
            return;
        }
        Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
    }
    #endregion
}
