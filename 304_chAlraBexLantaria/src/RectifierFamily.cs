/*
 * Identifies a rectifier family by a Guid and reads its name and abbreviation from resource
 * strings keyed by that Guid; equality and hashing use only the Guid.
 */
using System;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria
{
  public class RectifierFamily: IEquatable<RectifierFamily>
  {
    public const string GLOBAL_RESOURCES_KEY = "rectFamily";
    public const string NAME_RESOURCE_KEY = "name";
    public const string ABBREVIATION_RESOURCE_KEY = "abbrev";

    public Guid Id { get; }

    public string Abbreviation
    {
      get
      {
        // Each read builds a fresh key and queries the resources, so no text is cached here.
        var key = new LantariaResourceIdentifier(GLOBAL_RESOURCES_KEY, Id, ABBREVIATION_RESOURCE_KEY);
        return LantariaResourceHelper.GetString(key);
      }
    }

    public string Name
    {
      get
      {
        var key = new LantariaResourceIdentifier(GLOBAL_RESOURCES_KEY, Id, NAME_RESOURCE_KEY);
        return LantariaResourceHelper.GetString(key);
      }
    }

    public RectifierFamily(Guid id)
    {
      Id = id;
    }

    public override bool Equals(object obj)
    {
      // A null or non-family object fails the cast and compares unequal.
      return Equals(obj as RectifierFamily);
    }

    public override int GetHashCode()
    {
      return Id.GetHashCode();
    }

    public bool Equals(RectifierFamily other)
    {
      return other != null && other.Id.Equals(Id);
    }

    public override string ToString()
    {
      // Shows the abbreviation, not the full name.
      return Abbreviation;
    }
  }
}
