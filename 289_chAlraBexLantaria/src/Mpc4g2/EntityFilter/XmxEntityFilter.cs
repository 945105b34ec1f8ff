/*
 * Recognises XMX scalar data entities and tells whether such an entity carries speed domain
 * parameters.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Configuration.Utils.EntityFilter;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Mpc4g2.EntityFilter;

/// <summary>
///   XMX entity filter.
/// </summary>
public class XmxEntityFilter : IEntityFilter
{
  #region IEntityFilter Members

  /// <inheritdoc />
  public bool IsSpeedEntity(IScalarDataEntity dataEntity)
  {
    // Casts without checking, so any other entity type throws InvalidCastException; IsSupported
    // must be true first.
    return ((XmxScalarDomainDataEntity)dataEntity).DomainParameters is SpeedDomainParameter;
  }

  /// <inheritdoc />
  public bool IsSupported(IScalarDataEntity scalarDataEntity)
  {
    return scalarDataEntity is XmxScalarDomainDataEntity;
  }

  #endregion IEntityFilter Members
}
