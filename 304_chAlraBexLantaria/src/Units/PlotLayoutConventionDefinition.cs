/*
 * Names a plot layout convention and registers each new instance with UnitManager; an instance
 * flagged as reference also becomes UnitManager's reference convention. DefaultConvention is one
 * shared static choice that falls back to that reference convention while it is unset or set to
 * null.
 */
using System;

namespace ch.AlraBex.Lantaria.Units
{
  internal class PlotLayoutConventionDefinition
  {
    private static PlotLayoutConventionDefinition _defaultConvention;

    internal Guid Id { get; }

    internal string SystemName { get; }

    public static PlotLayoutConventionDefinition ReferenceConvention
    {
      get
      {
        return UnitManager.ReferencePlotLayoutConvention;
      }
    }

    public static PlotLayoutConventionDefinition DefaultConvention
    {
      get
      {
        return _defaultConvention ?? ReferenceConvention;
      }
      set
      {
        _defaultConvention = value;
      }
    }

    public PlotLayoutConventionDefinition(string conventionId, String systemName, bool isReferenceConvention)
      : this(new Guid(conventionId), systemName, isReferenceConvention)
    {
    }

    private PlotLayoutConventionDefinition(Guid conventionId, String systemName, bool isReferenceConvention)
    {
      Id = conventionId;
      SystemName = systemName;

      UnitManager.AddPlotLayoutConvention(this);
      if (isReferenceConvention)
      {
        UnitManager.ReferencePlotLayoutConvention = this;
      }
    }
  }
}
