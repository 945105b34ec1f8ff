/*
 * Describes a state item: a state value between a begin and end timestamp for one state entity.
 * GetUpdatedState and GetClosedState take a new end timestamp and return an ILantariaStateItem;
 * the interface exposes no setter for TimeStampEnd.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States
{
  public interface ILantariaStateItem : ILantariaItem, IEquatable<ILantariaStateItem>
  {
    ILantariaStateEntityIdentifier EntityIdentifier { get; }

    ILantariaStateItemIdentifier Identifier { get; }

    ILantariaStateEntity Configuration { get; set; }

    ILantariaStateValue StateValue { get; }

    DateTime TimeStampBegin { get; }

    DateTime TimeStampEnd { get; }

    Boolean IsClosed { get; }

    ILantariaStateItem GetUpdatedState(DateTime timeStampEnd);

    ILantariaStateItem GetClosedState(DateTime timeStampEnd);

    Boolean IsMatchingClosedItem(ILantariaStateItem other);
  }
}
