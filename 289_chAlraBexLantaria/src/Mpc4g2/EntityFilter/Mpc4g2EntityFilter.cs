/*
 * Recognises MPC4 GII scalar data entities and tells whether such an entity carries speed domain
 * parameters.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.EntityFilter;

namespace ch.AlraBex.Lantaria.Mpc4g2.EntityFilter;

/// <summary>
///   MPC4 GII entity filter.
/// </summary>
public class Mpc4g2EntityFilter : IEntityFilter
{
  #region IEntityFilter Members
  
  /// <inheritdoc />
  public bool IsSpeedEntity(IScalarDataEntity dataEntity)
  {
    // Casts without checking, so passing another entity type throws InvalidCastException; call
    // IsSupported first.
    return ((Mpc4g2ScalarDomainDataEntity)dataEntity).DomainParameters is SpeedDomainParameter;
  }

  /// <inheritdoc />
  public bool IsSupported(IScalarDataEntity scalarDataEntity)
  {
    // A type check only; the entity's domain parameters are not looked at.
    return scalarDataEntity is Mpc4g2ScalarDomainDataEntity;
  }

  #endregion IEntityFilter Members
}
