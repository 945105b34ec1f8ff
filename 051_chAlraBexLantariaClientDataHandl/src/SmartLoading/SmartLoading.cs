/*
 * Describes named smart loaders identified by a Guid, and keeps for each document type the set of
 * loaders registered for it. Two loaders are equal exactly when their SmartLoaderId matches, so
 * each document type's hash set holds at most one loader per id. The cursor and zoom loaders are
 * fixed singletons that differ in UseForDecimationInformation.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading
{
  public class CursorSmartLoader : SmartLoader
  {
    public static readonly Guid CursorSmartLoaderGuid = new Guid("{DBF19F05-F271-44E5-ADE5-8FB2B3C2BE45}");

    private CursorSmartLoader() : base(CursorSmartLoaderGuid, "Cursor Smart Loading", false)
    {
    }

    public static CursorSmartLoader Instance = new CursorSmartLoader();
  }

  public class SmartLoader : IEquatable<SmartLoader>
  {
    public Guid SmartLoaderId { get; }
    public string Name { get; }
    public bool UseForDecimationInformation { get; }

    /// <summary>
    /// Instantiate a SmartLoader. 
    /// </summary>
    /// <param name="name">An user frriendly name of this SmartLoader</param>
    public SmartLoader(Guid smartLoaderId, string name, bool useForDecimationInformation)
    {
      SmartLoaderId = smartLoaderId;
      Name = name;
      UseForDecimationInformation = useForDecimationInformation;
    }

    /// <summary>
    /// Compares ids only, ignoring the name and the decimation flag. GetHashCode uses the same id,
    /// so hashed collections agree with this equality.
    /// </summary>
    public bool Equals(SmartLoader? other)
    {
      if (other != null)
      {
        return other.SmartLoaderId.Equals(this.SmartLoaderId);
      }
      else
      {
        return false;
      }
    }

    public override bool Equals(object? obj)
    {
      return Equals(obj as SmartLoader);
    }

    public override int GetHashCode()
    {
      return SmartLoaderId.GetHashCode();
    }


  }

  public class ZoomSmartLoader : SmartLoader
  {
    public static readonly Guid ZooomSmartLoaderGuid = new Guid("{4BFFD557-9A2F-4F6F-9419-B3ED261D1F20}");

    private ZoomSmartLoader() : base(ZooomSmartLoaderGuid, "Zoom Smart Loading", true)
    {
    }

    public static ZoomSmartLoader Instance = new ZoomSmartLoader();
  }

  public class SmartLoadingManager
  {

    private readonly Dictionary<Guid, HashSet<SmartLoader>> m_smartLoadersByDocumentType = new Dictionary<Guid, HashSet<SmartLoader>>();



    private SmartLoadingManager()
    {
    }

    /// <summary>
    /// Creates the document type's set on first use. HashSet.Add ignores a loader whose id is
    /// already present, so the first one registered is kept.
    /// </summary>
    public void RegisterSmartLoader(Guid documentType, SmartLoader smartLoader)
    {
      HashSet<SmartLoader> smartLoaders;

      if (!m_smartLoadersByDocumentType.TryGetValue(documentType, out smartLoaders))
      {
        smartLoaders = new HashSet<SmartLoader>();
        m_smartLoadersByDocumentType.Add(documentType, smartLoaders);
      }

      smartLoaders.Add(smartLoader);
    }

    public IEnumerable<SmartLoader> RetrieveSmartLoaders(Guid documentType)
    {
      HashSet<SmartLoader> smartLoaders;

      if (m_smartLoadersByDocumentType.TryGetValue(documentType, out smartLoaders))
      {
        // Returns the stored set itself, so later registrations for this document type show up
        // through the returned sequence.
        return smartLoaders;
      }
      // An unknown document type yields an empty sequence instead of null.
      return new SmartLoader[0];
    }

    public static SmartLoadingManager Instance = new SmartLoadingManager();

  }
}
