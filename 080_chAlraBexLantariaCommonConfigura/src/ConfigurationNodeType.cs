/*
 * Describes a configuration node type identified by a Guid, with zero or more parent types that it
 * falls back on for its display name, icon and sort index. Every constructor registers the new
 * instance in a static registry keyed by identifier, which TryGetConfigurationNodeType reads; a
 * duplicate identifier is logged and left unregistered. Icons are built once per culture and
 * identifier inside a lock, in three variants (active, disabled and not active), and are cached
 * even when missing. Is walks parent links to test ancestry. FindCommonType picks the ancestor
 * that a set of types share at the smallest average distance.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration;

using System.Drawing;
using System.Globalization;
using Lantaria.Resources;

public partial class ConfigurationNodeType : IEquatable<ConfigurationNodeType>
{
    #region Fields

    public const string RESOURCE_KEY = "cfgnode";
    public const string NAME_RESOURCE_KEY = "name";
    public const string ICON_RESOURCE_KEY = "icon";
    /// <summary>
    /// The cache is keyed by culture, then node type identifier, then one of three normalized
    /// activation states. It is read and filled only inside the lock in the static GetIcon.
    /// </summary>
    private static readonly Dictionary<CultureInfo, Dictionary<Guid, Dictionary<ActivationState, Image>>> _iconCache = new Dictionary<CultureInfo, Dictionary<Guid, Dictionary<ActivationState, Image>>>();
    private static readonly Guid _defaultIconIdentifier = new Guid("{21AF71A8-2E34-4FB8-94F5-9661DAC2717F}");

    private readonly Guid _identifier;
    private int? _sortIndex;
    private string _localizedName;
    private readonly ConfigurationNodeType[] _parents;

    /// <summary>
    /// TryGetConfigurationNodeType reads this registry. The first instance created for an
    /// identifier stays registered.
    /// </summary>
    private static readonly Dictionary<Guid, ConfigurationNodeType> _allConfigurationNodeTypes = new Dictionary<Guid, ConfigurationNodeType>();
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ConfigurationNodeType));

    #endregion

    #region Properties

    public Guid Id => _identifier;

    public string Name
    {
        get
        {
            if (_localizedName != null)
            {
                return _localizedName;
            }

            var name = LantariaResourceHelper.GetString(new LantariaResourceIdentifier(RESOURCE_KEY, _identifier, NAME_RESOURCE_KEY));
            // The own resource is tried first, then each parent in order until one yields a
            // non-empty name; a null parent counts as empty. Example: if the own name is empty and
            // the parents are [A, B], with A.Name empty and B.Name "X", the result is "X".
            for (var i = 0; string.IsNullOrEmpty(name) && i < _parents.Length; i++)
            {
                name = _parents[i] != null ? _parents[i].Name : string.Empty;
            }

            // The name is cached without a culture key, so a later culture change does not alter a
            // name already resolved. A null result leaves the cache empty, so the lookup runs
            // again on the next call.
            _localizedName = name;
            return name;
        }
    }

    public Image Icon
    {
        get
        {
            var image = GetIcon(ActivationState.Active);

            // GetIcon already substitutes the default icon, so this line covers only the case
            // where the default lookup also returned null.
            image ??= ch.AlraBex.Lantaria.Properties.Resources.DefaultConfigurationNodeIcon;

            return image;
        }
    }

    public int SortIndex => GetSortIndex();

    #endregion

    #region Constructors

    public ConfigurationNodeType(Guid identifier, int? sortId, string localizedName, params ConfigurationNodeType[] parents)
    {
        _identifier = identifier;
        _sortIndex = sortId;
        _localizedName = localizedName;
        _parents = parents;
        // Because registration happens here, simply creating an instance adds it to the global
        // registry.
        RegisterConfigurationNodeType();
    }

    public ConfigurationNodeType(Guid identifier, int? sortId, params ConfigurationNodeType[] parents) : this(identifier, sortId, null, parents) {}

    public ConfigurationNodeType(string guidIdentifier, string localizedName, params ConfigurationNodeType[] parents) : this(ToIdentifier(guidIdentifier), null, localizedName, parents) {}

    public ConfigurationNodeType(string guidIdentifier, params ConfigurationNodeType[] parents) : this(ToIdentifier(guidIdentifier), null, null, parents) {}

    public ConfigurationNodeType(string guidIdentifier, int? sortId, string localizedName, params ConfigurationNodeType[] parents) : this(ToIdentifier(guidIdentifier), sortId, localizedName, parents) {}

    public ConfigurationNodeType(string guidIdentifier, int? sortId, params ConfigurationNodeType[] parents) : this(ToIdentifier(guidIdentifier), sortId, null, parents) {}

    #endregion

    public Image GetIcon(ActivationState activationState)
    {
        return GetIcon(activationState, true);
    }

    public static Image GetDefaultIcon(ActivationState activationState)
    {
        return GetIcon(activationState, _defaultIconIdentifier, Array.Empty<ConfigurationNodeType>());
    }

    /// <inheritdoc />
    public bool Equals(ConfigurationNodeType other)
    {
        // Identity rests on the Guid alone; name, sort index and parents play no part. This is
        // also why dictionaries keyed by this type work by identifier.
        return other != null && _identifier.Equals(other._identifier);
    }

    public override bool Equals(object obj)
    {
        return obj is ConfigurationNodeType type && Equals(type);
    }
    public override int GetHashCode()
    {
        return _identifier.GetHashCode();
    }

    public bool Is(ConfigurationNodeType other)
    {
        if (Equals(other))
        {
            return true;
        }

        // The check recurses through parents. Example: with C → B → A, C.Is(A) is true, while
        // A.Is(C) is false.
        return _parents.Any(p => p != null && p.Is(other));
    }

    public override string ToString()
    {
        return Name;
    }

    private void RegisterConfigurationNodeType()
    {
        if (_allConfigurationNodeTypes.ContainsKey(_identifier))
        {
            _logger.Warning($"There is another configuration node type registered with the same id {_identifier}");
            return;
        }

        _allConfigurationNodeTypes.Add(_identifier, this);
    }

    public static ConfigurationNodeType FindCommonType(IEnumerable<ConfigurationNodeType> types)
    {
        var parentsList = new List<Dictionary<ConfigurationNodeType, int>>();
        // ReSharper disable once UseDeconstruction
        foreach (var type in types)
        {
            var parentDictionary = new Dictionary<ConfigurationNodeType, int>();
            // Each input is mapped to all its ancestors, itself included, with the shortest
            // distance to each.
            GetAllParents(type, 0, parentDictionary);
            parentsList.Add(parentDictionary);
        }

        Dictionary<ConfigurationNodeType, List<int>> candidateDictionary = null;

        // The first input seeds the candidates. Each later input drops the candidates it lacks and
        // appends its own distance to the rest, which leaves each candidate with one distance per
        // input.
        foreach (var parents in parentsList)
        {
            if (candidateDictionary != null)
            {
                // ToArray collects the keys first, because removing from a Dictionary while
                // enumerating its Keys throws.
                var toRemove = candidateDictionary.Keys.Where(p => !parents.ContainsKey(p)).ToArray();
                foreach (var remove in toRemove)
                {
                    candidateDictionary.Remove(remove);
                }

                // ReSharper disable once UseDeconstruction
                foreach (var pair in candidateDictionary)
                {
                    pair.Value.Add(parents[pair.Key]);
                }
            }
            else
            {
                candidateDictionary = new Dictionary<ConfigurationNodeType, List<int>>();
                foreach (var parent in parents)
                {
                    candidateDictionary.Add(parent.Key, new List<int> { parent.Value });
                }
            }
        }

        if (candidateDictionary != null)
        {
            var result = float.MaxValue;
            ConfigurationNodeType commonParent = null;
            // ReSharper disable once UseDeconstruction
            foreach (var candidate in candidateDictionary)
            {
                // ReSharper disable once PossibleMultipleEnumeration
                var average = (float)candidate.Value.Average();
                // The strict comparison keeps the first candidate found when averages tie.
                // Example: if X and Y each have parent P, and P has parent R, then P averages 1
                // and R averages 2, so P wins. A single input returns itself, with average 0. If
                // the inputs share no ancestor, the dictionary ends up empty and null is returned.
                if (average < result)
                {
                    result = average;
                    commonParent = candidate.Key;
                }

            }
            return commonParent;
        }

        // This line is reached only when types is empty.
        return null;
    }

    public static bool TryGetConfigurationNodeType(Guid id, out ConfigurationNodeType configurationNodeType)
    {
        return _allConfigurationNodeTypes.TryGetValue(id, out configurationNodeType);
    }

    private Image GetIcon(ActivationState activationState, bool getDefaultIfNull)
    {
        var image = GetIcon(activationState, _identifier, _parents);
        // Parents are queried with getDefaultIfNull false, so the default icon is used only after
        // the own resource and every parent have failed.
        if (image == null && getDefaultIfNull)
        {
            image = GetDefaultIcon(activationState);
        }

        return image;
    }

    private static Image GetIcon(ActivationState activationState, Guid identifier, ConfigurationNodeType[] parents)
    {
        // The flags are collapsed to one of three cache keys. NotActive with Disabled gives
        // Disabled, and NotActive alone gives NotActive. Anything without NotActive gives Active,
        // including Disabled on its own.
        activationState = (activationState & ActivationState.NotActive) == ActivationState.NotActive ? (activationState & ActivationState.Disabled) == ActivationState.Disabled ? ActivationState.Disabled : ActivationState.NotActive : ActivationState.Active;

        var currentCulture = LantariaCultureInfo.CurrentCulture;

        // Parent lookups re-enter this lock on the same thread, which a C# lock allows.
        lock (_iconCache)
        {
            if (!_iconCache.TryGetValue(currentCulture, out var nodeTypeIconCache))
            {
                nodeTypeIconCache = new Dictionary<Guid, Dictionary<ActivationState, Image>>();
                _iconCache.Add(currentCulture, nodeTypeIconCache);
            }

            if (!nodeTypeIconCache.TryGetValue(identifier, out var iconCache))
            {
                iconCache = new Dictionary<ActivationState, Image>();
                nodeTypeIconCache.Add(identifier, iconCache);

                // The default identifier takes the built-in default resource instead of a resource
                // lookup.
                var image = Equals(identifier, _defaultIconIdentifier) ? ch.AlraBex.Lantaria.Properties.Resources.DefaultConfigurationNodeIcon : LantariaResourceHelper.GetImage(new LantariaResourceIdentifier(RESOURCE_KEY, identifier, ICON_RESOURCE_KEY));
                for (var i = 0; image == null && i < parents.Length; i++)
                {
                    image = parents[i]?.GetIcon(ActivationState.Active, false);
                }

                iconCache.Add(ActivationState.Active, image);

                // The disabled variant is a grayscale Bitmap copy with ChangeLuminosty(50)
                // applied. If there is no image, there is no variant either.
                var disabledImage = image != null ? new Bitmap(image).ToGrayscale().ChangeLuminosty(50) : null;
                iconCache.Add(ActivationState.Disabled, disabledImage);

                Image disabledWithCrossImage = null;
                if (disabledImage != null)
                {
                    disabledWithCrossImage = new Bitmap(disabledImage);

                    using (var gfx = Graphics.FromImage(disabledWithCrossImage))
                    {
                        // DisabledLayer is drawn at the bottom-right corner, and Math.Max clamps
                        // the position to 0 when the layer is larger than the icon. Example: a
                        // 16×16 icon with an 8×8 layer draws the layer at (8, 8).
                        gfx.DrawImage(ch.AlraBex.Lantaria.Properties.Resources.DisabledLayer, Math.Max(disabledWithCrossImage.Width - ch.AlraBex.Lantaria.Properties.Resources.DisabledLayer.Width, 0), Math.Max(disabledWithCrossImage.Height - ch.AlraBex.Lantaria.Properties.Resources.DisabledLayer.Height, 0));
                    }
                }

                // All three states are stored even when their image is null. A missing icon is
                // therefore cached and not looked up again for this culture.
                iconCache.Add(ActivationState.NotActive, disabledWithCrossImage);
            }

            return iconCache[activationState];
        }
    }

    private int GetSortIndex()
    {
        if (!_sortIndex.HasValue && _parents.Length > 0)
        {
            // The method returns its own stored value if it has one. Otherwise it takes the first
            // parent with a stored value, whether set explicitly or cached by an earlier SortIndex
            // call. Failing that, it uses the first parent's SortIndex, resolved recursively.
            // Example: parents [A unset, B = 5] give 5. The result is cached, and a type with no
            // value anywhere gets 0.
            _sortIndex = _parents.FirstOrDefault(p => p._sortIndex.HasValue) != null ? _parents.First(p => p._sortIndex.HasValue)._sortIndex : _parents.First().SortIndex;
        }

        _sortIndex ??= 0;

        return _sortIndex.Value;
    }

    private static void GetAllParents(ConfigurationNodeType type, int currentDistance, Dictionary<ConfigurationNodeType, int> parents)
    {
        // When a type is reached by more than one path, the smallest distance is kept. Its parents
        // are still walked again each time it is reached.
        if (parents.TryGetValue(type, out var distance))
        {
            if (distance > currentDistance)
            {
                parents[type] = currentDistance;
            }
        }
        else
        {
            parents.Add(type, currentDistance);
        }

        foreach (var parent in type._parents)
        {
            GetAllParents(parent, currentDistance + 1, parents);
        }
    }
}
