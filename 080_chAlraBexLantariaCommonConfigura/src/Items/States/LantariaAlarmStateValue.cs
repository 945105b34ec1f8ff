namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States;

using System;

public class LantariaAlarmStateValue : LantariaStateValueBase
{
    public override string Name => GetName(false);

    public LantariaAlarmStateValue(Guid id) : base(id)
    {
        LantariaStateValueManager.Add(this);
    }

    public string GetName(bool appendValue)
    {
        return StatesDefinitionProvider.AlarmState.GetSeverityLevel(this).GetName(appendValue);
    }

    public static LantariaAlarmStateValue Get(Guid id)
    {
        return LantariaStateValueManager.Get(id) as LantariaAlarmStateValue;
    }
}
