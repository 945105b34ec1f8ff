/*
 * Enforces role-based access on gRPC calls, as both a client and a server interceptor. Every
 * override first calls CheckRights with the call's headers and method name, then passes to the
 * base continuation, so a refused call throws before the continuation runs. CheckRights finds a
 * public method of the same name on type A by reflection. Only methods carrying AuthorizeAttribute
 * are checked. For those, the header's access token must be valid and its identity must hold one
 * of the attribute's roles.
 */
using ch.AlraBex.Lantaria.Server.Common;
using Grpc.Core;
using Grpc.Core.Interceptors;
using Microsoft.AspNetCore.Authorization;
using System;
using System.Linq;
using System.Threading.Tasks;


namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.Infrastructure
{
    /// <summary>
    /// A is used only as the type whose methods are searched for AuthorizeAttribute.
    /// </summary>
    class AuthorizationInterceptor<A> : Interceptor
    {
        readonly IAccessRightsManager _accessRightsManager;

        public AuthorizationInterceptor(IAccessRightsManager accessRightsManager)
        {
            _accessRightsManager = accessRightsManager;
        }

        /// <summary>
        /// Server-side method strings are full paths, so "/pkg.Service/ChangePassword" yields
        /// "ChangePassword". A string with no '/' comes back whole.
        /// </summary>
        static string ExtractMethodName(string methodUri)
        {
            return methodUri.Split('/').LastOrDefault();
        }

        public override AsyncServerStreamingCall<TResponse> AsyncServerStreamingCall<TRequest, TResponse>(TRequest request, ClientInterceptorContext<TRequest, TResponse> context, AsyncServerStreamingCallContinuation<TRequest, TResponse> continuation)
        {
            // On the client side Method.Name is already the bare method name, so no extraction is
            // needed.
            CheckRights(context.Options.Headers, context.Method.Name);
            return base.AsyncServerStreamingCall(request, context, continuation);
        }
        public override AsyncClientStreamingCall<TRequest, TResponse> AsyncClientStreamingCall<TRequest, TResponse>(ClientInterceptorContext<TRequest, TResponse> context, AsyncClientStreamingCallContinuation<TRequest, TResponse> continuation)
        {

            CheckRights(context.Options.Headers, context.Method.Name);
            return base.AsyncClientStreamingCall(context, continuation);
        }
        public override AsyncDuplexStreamingCall<TRequest, TResponse> AsyncDuplexStreamingCall<TRequest, TResponse>(ClientInterceptorContext<TRequest, TResponse> context, AsyncDuplexStreamingCallContinuation<TRequest, TResponse> continuation)
        {

            CheckRights(context.Options.Headers, context.Method.Name);
            return base.AsyncDuplexStreamingCall(context, continuation);
        }
        public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(TRequest request, ClientInterceptorContext<TRequest, TResponse> context, AsyncUnaryCallContinuation<TRequest, TResponse> continuation)
        {

            CheckRights(context.Options.Headers, context.Method.Name);
            return base.AsyncUnaryCall(request, context, continuation);
        }
        public override TResponse BlockingUnaryCall<TRequest, TResponse>(TRequest request, ClientInterceptorContext<TRequest, TResponse> context, BlockingUnaryCallContinuation<TRequest, TResponse> continuation)
        {

            CheckRights(context.Options.Headers, context.Method.Name);
            return base.BlockingUnaryCall(request, context, continuation);
        }

        public override Task<TResponse> ClientStreamingServerHandler<TRequest, TResponse>(IAsyncStreamReader<TRequest> requestStream, ServerCallContext context, ClientStreamingServerMethod<TRequest, TResponse> continuation)
        {

            // Server handlers get the full path from ServerCallContext.Method and reduce it to the
            // bare name to match the method names on A.
            CheckRights(context.RequestHeaders, ExtractMethodName(context.Method));
            return base.ClientStreamingServerHandler(requestStream, context, continuation);
        }

        public override Task DuplexStreamingServerHandler<TRequest, TResponse>(IAsyncStreamReader<TRequest> requestStream, IServerStreamWriter<TResponse> responseStream, ServerCallContext context, DuplexStreamingServerMethod<TRequest, TResponse> continuation)
        {

            CheckRights(context.RequestHeaders, ExtractMethodName(context.Method));
            return base.DuplexStreamingServerHandler(requestStream, responseStream, context, continuation);
        }
        public override Task ServerStreamingServerHandler<TRequest, TResponse>(TRequest request, IServerStreamWriter<TResponse> responseStream, ServerCallContext context, ServerStreamingServerMethod<TRequest, TResponse> continuation)
        {

            CheckRights(context.RequestHeaders, ExtractMethodName(context.Method));
            return base.ServerStreamingServerHandler(request, responseStream, context, continuation);
        }

        public override Task<TResponse> UnaryServerHandler<TRequest, TResponse>(TRequest request, ServerCallContext context, UnaryServerMethod<TRequest, TResponse> continuation)
        {

            CheckRights(context.RequestHeaders, ExtractMethodName(context.Method));
            return base.UnaryServerHandler(request, context, continuation);
        }

        void CheckRights(Metadata metadata, string methodName)
        {
            // The lookup is by name only. If A has no public method with this name, methodInfo is
            // null, attr is null, and the call passes with no check.
            var methodInfo = typeof(A).GetMethod(methodName);
            var attr = methodInfo?.GetCustomAttributesData()?.FirstOrDefault(a => a.AttributeType == typeof(AuthorizeAttribute));
            if (attr != null)
            {
                // Metadata.Get returns the entry for the token header name, or null when the
                // caller sent none.
                var tokenKey = metadata.Get(AccessRightsConstants.AccessTokenName);
                // A missing header and a token the manager rejects fail the same way. The identity
                // is only used after IsValid has returned true.
                if (tokenKey == null || !_accessRightsManager.IsValid(tokenKey.Value, out var identity))
                {
                    throw new RpcException(new Status(StatusCode.PermissionDenied, "Invalid Access Token."));
                }

                // Admin is the required role whenever the attribute names no Roles.
                var role = @"Admin";
                if (attr.NamedArguments != null)
                {
                    // FirstOrDefault over the named arguments yields a default entry with a null
                    // value when Roles is absent. Then ?? keeps "Admin", so a bare [Authorize]
                    // still demands Admin.
                    role = attr.NamedArguments.FirstOrDefault(a => a.MemberName == nameof(AuthorizeAttribute.Roles)).TypedValue.Value?.ToString() ?? role;
                }
                // Example: Roles "Admin, Operator" splits into "Admin" and " Operator", and
                // trimming gives "Operator". An identity in either role is enough.
                if (!role.Split(',').Any(r => identity.IsInRole(r.Trim())))
                {
                    throw new RpcException(new Status(StatusCode.PermissionDenied, "Not authorized."));
                }
            }
        }
    }
}
