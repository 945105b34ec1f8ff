/*
 * Gives read-only access to an owner's speed reference scalar entity.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    public interface IXmxSpeedReferenceOwner
    {
        #region Properties

        IXmxScalarDataEntity SpeedReference { get; }

        #endregion Properties
    }
}
