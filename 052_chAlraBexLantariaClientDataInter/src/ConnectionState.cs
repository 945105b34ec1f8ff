/*
 * Pairs a connection state value with its display text, both set once in the constructor and
 * read-only afterwards.
 */
using ch.AlraBex.Lantaria.Connectivity;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces;

public class ConnectionState
{
  public ConnectedObjectConnectionState State { get; }
  public string LocalizedText { get; }


  public ConnectionState(ConnectedObjectConnectionState state, string localizedText)
  {
    State = state;
    LocalizedText = localizedText;
  }
}
