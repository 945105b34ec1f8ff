using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Rectifiers;

namespace ch.AlraBex.Lantaria
{
  /// <summary>
  /// Defines the value converter used in <see cref="LantariaSpectralResultContribution"/>, used to convert
  /// from/to a default unit and a rectifier.
  /// </summary>
  [Serializable]
  public class Rectifier: IEquatable<Rectifier>
  {
    /// <summary>
    /// Each factory call builds a new instance, so compare rectifiers with == or Equals and never
    /// by reference.
    /// </summary>
    internal Rectifier(Guid rectifierId)
    {
      // The id and the definition are always set together, so Ratio, Offset and Family follow the
      // id.
      SetId(rectifierId);
    }

    public const string GLOBAL_RESOURCES_KEY = "rectifier";
    public const string NAME_RESOURCE_KEY = "name";
    public const string ABBREVIATION_RESOURCE_KEY = "abbrev";

    private Guid m_rectifierId;

    private RectifierDefinition m_rectifierDefinition;

    public RectifierDefinition Definition
    {
      get
      {
        return m_rectifierDefinition;
      }
    }


    /// <summary>
    /// The rectifier type.
    /// </summary>
    public Guid RectifierId
    {
      get
      {
        return m_rectifierId;
      }
      // Assigning a new id re-resolves the definition. The same object then converts and names as
      // a different rectifier.
      set
      {
        SetId(value);
      }
    }

    /// <summary>
    /// The corresponding ratio.
    /// </summary>
    public double Ratio
    {
      get
      {
        return m_rectifierDefinition.Ratio;
      }
    }

    /// <summary>
    /// The corresponding offset.
    /// </summary>
    public double Offset
    {
      get
      {
        return m_rectifierDefinition.Offset;
      }
    }

    /// <summary>
    /// Indicates whether this rectifier is a custom one.
    /// </summary>
    public bool IsCustom
    {
      get
      {
        return m_rectifierDefinition is RectifierCustomDefinition;
      }
    }

    /// <summary>
    /// The system name of a rectifier definition. This string is not compatible with a language change. It is legal to use in code to distinguish different <see cref="Rectifier"/> reliably. 
    /// </summary>
    public string SystemName
    {
      get
      {
        return m_rectifierDefinition.SystemName;
      }
      // Resolves by system name and overwrites the id so both stay consistent.
      private set
      {
        m_rectifierDefinition = RectifierManager.GetRectifier(value);
        m_rectifierId = m_rectifierDefinition.Id;
      }
    }

    /// <summary>
    /// The human readable, but language dependent name. Changes with language.
    /// </summary>
    public string Name
    {
      get
      {
        // Looked up on every call and not cached, so the result follows the current language.
        var key = new LantariaResourceIdentifier(GLOBAL_RESOURCES_KEY, m_rectifierId, NAME_RESOURCE_KEY);
        return LantariaResourceHelper.GetString(key);
      }
    }

    /// <summary>
    /// The abbreviation, but language dependent. Changes with language.
    /// </summary>
    public string Abbreviation
    {
      get
      {
        var key = new LantariaResourceIdentifier(GLOBAL_RESOURCES_KEY, m_rectifierId, ABBREVIATION_RESOURCE_KEY);

        return LantariaResourceHelper.GetString(key);
      }
    }

    /// <summary>
    /// The rectifier's family
    /// </summary>
    public RectifierFamily Family
    {
      get
      {
        return m_rectifierDefinition.Family;
      }
    }

    /// <summary>
    /// Gets the rectifiers compatible to this rectifier.
    /// </summary>
    /// <value>
    /// The compatible rectifiers.
    /// </value>
    public IEnumerable<Rectifier> CompatibleRectifiers
    {
      get
      {
        // Each access creates new Rectifier instances for every definition in this rectifier's
        // group.
        return m_rectifierDefinition.Group.Rectifiers.Select(d => new Rectifier(d.Id));
      }
    }

    /// <summary>
    ///   All available rectifiers.
    /// </summary>
    public static IEnumerable<Rectifier> AllRectifiers
    {
      get
      {
        return RectifierManager.Rectifiers.Select(d => new Rectifier(d.Id));
      }
    }

    /// <summary>
    /// Converts a value to another rectifier. Values are first converted to the default unit of this rectifier, and then converted from the default unit of the given conversion rectifier.
    /// </summary>
    /// <param name="rectifier">
    /// The conversion rectifier.
    /// </param>
    /// <param name="value">
    /// The value to convert.
    /// </param>
    /// <exception cref="ArgumentNullException"><paramref name="rectifier"/> is <c>null</c>.</exception>
    /// <returns>
    /// The converted value.
    /// </returns>
    public float ConvertTo(Rectifier rectifier, float value)
    {
      if (rectifier == null)
      {
        throw new ArgumentNullException("rectifier");
      }
      return m_rectifierDefinition.ConvertTo(rectifier.m_rectifierDefinition, true, value);
    }

    /// <summary>
    /// Converts all values in <paramref name="values"/> to another rectifier. Values are first converted to the default unit of this rectifier, and then converted from the default unit of the given conversion rectifier.
    /// </summary>
    /// <param name="rectifier">
    /// The conversion rectifier.
    /// </param>
    /// <param name="values">
    /// The values to convert.
    /// </param>
    /// <exception cref="ArgumentNullException"><paramref name="rectifier"/> is <c>null</c>.</exception>
    /// <returns>
    /// The converted value.
    /// </returns>
    public float[] ConvertTo(Rectifier rectifier, float[] values)
    {
      if (rectifier == null)
      {
        throw new ArgumentNullException("rectifier");
      }
      return m_rectifierDefinition.ConvertTo(rectifier.m_rectifierDefinition, true, values);
    }

    /// <summary>
    /// Converts all values in <paramref name="values"/> to another rectifier. Values are first converted to the default unit of this rectifier, and then converted from the default unit of the given conversion rectifier.
    /// </summary>
    /// <param name="rectifier">
    /// The conversion rectifier.
    /// </param>
    /// <param name="values">
    /// The values to convert.
    /// </param>
    /// <exception cref="ArgumentNullException"><paramref name="rectifier"/> is <c>null</c>.</exception>
    /// <returns>
    /// The converted value.
    /// </returns>
    public IEnumerable<float> ConvertTo(Rectifier rectifier, IEnumerable<float> values)
    {
      // Materializes the input eagerly and returns an array, not a lazy sequence. A null values
      // argument throws from ToArray before the rectifier check.
      return ConvertTo(rectifier, values.ToArray());
    }

    public bool Equals(Rectifier other)
    {
      // Equality depends only on the id. Two instances with the same id are equal whatever their
      // definition objects are.
      return other != null && m_rectifierId.Equals(other.m_rectifierId);
    }

    public override bool Equals(object obj)
    {
      return (obj is Rectifier) && Equals((Rectifier)obj);
    }

    public override int GetHashCode()
    {
      return m_rectifierId.GetHashCode();
    }

    public override string ToString()
    {
      return Name + " (" + Abbreviation + ")";
    }

    public static bool operator ==(Rectifier a, Rectifier b)
    {
      // ReferenceEquals handles both sides being null. A null left side with a non-null right side
      // yields false without calling Equals.
      return ReferenceEquals(a,b) || (!ReferenceEquals(a, null) && a.Equals(b));
    }

    public static bool operator !=(Rectifier a, Rectifier b)
    {
      return !(a == b);
    }

    /// <summary>
    /// Gets the system defined <see cref="Rectifier"/>s.
    /// </summary>
    public static Rectifier Get(string systemName)
    {
      return new Rectifier(RectifierManager.GetRectifier(systemName).Id);
    }

    public static bool TryGetQualifiersFromName(string displayName, out IEnumerable<Rectifier> qualifier)
    {
      if (!string.IsNullOrEmpty(displayName))
      {
        // Select is deferred, so each enumeration of qualifier creates fresh Rectifier instances.
        qualifier = RectifierManager.GetRectifiersFromName(displayName, true).Select(q => new Rectifier(q.Id));
        return qualifier.Any();
      }
      // Null or empty input gives a null qualifier. Input with no match gives an empty sequence
      // instead.
      qualifier = null;
      return false;
    }

    public static bool TryGetQualifiersFromAbbreviation(string abbreviation, out IEnumerable<Rectifier> qualifier)
    {
      if (!string.IsNullOrEmpty(abbreviation))
      {
        qualifier = RectifierManager.GetRectifiersFromAbbreviation(abbreviation, true).Select(q => new Rectifier(q.Id));
        return qualifier.Any();
      }
      qualifier = null;
      return false;
    }

    private void SetId(Guid id)
    {
      m_rectifierId = id;
      m_rectifierDefinition = RectifierManager.GetRectifier(m_rectifierId);
    }
  }
}
