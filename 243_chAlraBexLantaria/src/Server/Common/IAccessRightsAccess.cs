using System;
using ch.AlraBex.Lantaria.AccessRights;

namespace ch.AlraBex.Lantaria.Server.Common;

public interface IAccessRightsAccess : IAccessRightsStore, IDisposable
{
}
