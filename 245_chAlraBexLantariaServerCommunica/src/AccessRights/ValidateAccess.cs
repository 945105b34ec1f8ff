using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.AccessRights
{

/// <summary>
/// Request of the Validate RPC call.
/// </summary>
[ProtoContract]
public class ValidateAccessRequest
{
    /// <summary>
    /// Gets the identity of the user to validate.
    /// </summary>
    [ProtoMember(1)] 
    public Lantaria.AccessRights.LantariaIdentity UserIdentity { get; private set; }

    /// <summary>
    /// Parameterless constructor for protobuf-net, which fills UserIdentity during deserialization;
    /// code calling it directly gets a request with no identity.
    /// </summary>
    private ValidateAccessRequest() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="ValidateAccessRequest"/> class with a specified user identity.
    /// </summary>
    /// <param name="userIdentity">The identity of the user requesting validation.</param>
    /// <exception cref="ArgumentNullException">Thrown if the user identity is null.</exception>
    public ValidateAccessRequest(Lantaria.AccessRights.LantariaIdentity userIdentity)
    {
        // A request is never built in code without an identity, so the server can rely on
        // UserIdentity being set for requests created this way.
        UserIdentity = userIdentity ?? throw new ArgumentNullException(nameof(userIdentity));
    }
}

/// <summary>
/// Response of the Validate RPC call.
/// </summary>
[ProtoContract]
public class ValidateAccessReply
{
    /// <summary>
    /// Gets the validated access of the user.
    /// </summary>
    [ProtoMember(1)]
    public Lantaria.AccessRights.LantariaPrincipal Access { get; private set; }

    /// <summary>
    /// The token to use when accessing services for validation.
    /// </summary>
    [ProtoMember(2)]
    public string AccessToken { get; private set; }

    private ValidateAccessReply() { }

    /// <summary>
    /// Neither argument is checked, so a reply may carry a null principal or token.
    /// </summary>
    public ValidateAccessReply(Lantaria.AccessRights.LantariaPrincipal access, string accessToken)
    {
        Access = access;
        AccessToken = accessToken;
    }
}

}
