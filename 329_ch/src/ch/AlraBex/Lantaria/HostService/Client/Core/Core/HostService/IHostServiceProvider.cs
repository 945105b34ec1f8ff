/*
 * Base contract for the providers, exposing only whether a connection is currently up.
 */
using System;

namespace ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService
{
  public interface IHostServiceProvider
  {
    Boolean IsConnected { get; }
  }
}
