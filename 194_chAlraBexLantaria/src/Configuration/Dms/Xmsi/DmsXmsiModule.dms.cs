using ch.AlraBex.Lantaria.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public sealed partial class DmsXmsiModule
    {
        private void AddCommandEntities()
        {
            _commandEntities.AddRange(new ICommandEntity[]
            {
                new BooleanCommandEntity(this, DmsCommandDefinitionsProvider.TripMultiplyStatus),
                new BooleanCommandEntity(this, DmsCommandDefinitionsProvider.AlarmBypassStatus),
                new BooleanCommandEntity(this, DmsCommandDefinitionsProvider.AlarmResetStatus)
            });
        }
    }
}
