/*
 * Holds one read-write inversion flag and inherits no other interface.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

public interface IInvertibleFrequencyDomainParameters
{
    bool IsInverted { get; set; }
}
