namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States;

using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Resources;

public class LantariaStateDefinition : ILantariaStateDefinition
{
    #region Public resource constants

    public const string RESOURCE_TYPE_KEY = "statedefinition";

    public const string RESOURCE_NAME_KEY = "name";

    public const string RESOURCE_SHORT_NAME_KEY = "shortname";

    #endregion

    private readonly List<ILantariaStateValue> m_stateValues;

    public Guid Id { get; set; }

    public string Name => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(RESOURCE_TYPE_KEY, Id, RESOURCE_NAME_KEY));

    public string ShortName => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(RESOURCE_TYPE_KEY, Id, RESOURCE_SHORT_NAME_KEY)) ?? Name;

    public DataDomain DataDomain { get; }

    public IEnumerable<ILantariaStateValue> StateValues => m_stateValues;

    public ILantariaStateValue InitialStateValue { get; }

    public LantariaStateDefinition(Guid id, DataDomain dataDomain, IEnumerable<ILantariaStateValue> stateValues, ILantariaStateValue initialStateValue)
    {
        Id = id;
        DataDomain = dataDomain;
        m_stateValues = stateValues.ToList();
        InitialStateValue = initialStateValue;

        foreach (var stateValue in m_stateValues.OfType<LantariaStateValueBase>())
        {
            if (stateValue.Definition == null)
            {
                stateValue.Definition = this;
            }
        }
    }

    public ILantariaStateValue GetStateValue(Guid id)
    {
        return m_stateValues.FirstOrDefault(v => v.Id.Equals(id));
    }

    public float GetStateNumericValue(ILantariaStateValue stateValue)
    {
        return m_stateValues.IndexOf(stateValue);
    }

    public bool Equals(ILantariaStateDefinition other)
    {
        return other != null && Id.Equals(other.Id);
    }

    public override bool Equals(object obj)
    {
        return obj is ILantariaStateDefinition definition && Equals(definition);
    }

    public override int GetHashCode()
    {
        return Id.GetHashCode();
    }

    public override string ToString()
    {
        return Name;
    }
}
