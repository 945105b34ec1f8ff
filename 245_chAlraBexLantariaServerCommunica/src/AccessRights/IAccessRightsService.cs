/*
 * Declares the access-rights service contract: validating or checking access, reading a rights
 * prefix and changing a password, each as a plain request/reply call. Implementers must also
 * satisfy IService and IDisposable.
 */
using ch.AlraBex.Lantaria.Communication.Declarations;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.AccessRights;
using System;
using System.ServiceModel;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.AccessRights
{
    [ServiceContract]
    public interface IAccessRightsService : IService, IDisposable
    {
        [OperationContract]
        ValidateAccessReply ValidateAccess(ValidateAccessRequest request);

        [OperationContract]
        IsAccessValidReply IsAccessValid(IsAccessValidRequest request);

        [OperationContract]
        GetRightsPrefixReply GetRightsPrefix();

        [OperationContract]
        void ChangePassword(ChangePasswordRequest request);
    }
}
