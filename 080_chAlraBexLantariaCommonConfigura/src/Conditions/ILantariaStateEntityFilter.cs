/*
 * Exposes an array of configuration views, and a Filter method that maps one state-entity sequence
 * to another.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Common.Configuration.Conditions;

public interface ILantariaStateEntityFilter
{
    ConfigurationView[] Views { get; }

    IEnumerable<ILantariaStateEntity> Filter(IEnumerable<ILantariaStateEntity> stateEntities);    
}
