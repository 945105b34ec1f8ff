using System;
using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace Lantaria.Web.Filter
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
	public class ModuleAuthorizeAttribute : AuthorizationFilterAttribute
	{
		public ModuleAuthorizeAttribute(string module, string right)
		{
			Module = module;
			Right = right;
		}

		public string Module { get; }

		public string Right { get; }

		public override bool AllowMultiple => true;

		public override void OnAuthorization(HttpActionContext actionContext)
		{
			var principal = actionContext.RequestContext.Principal;
			if (principal?.Identity == null || !principal.Identity.IsAuthenticated)
			{
				actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Unauthorized);
			}
			else if (!principal.IsInRole($"{Module}.{Right}"))
			{
				actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Forbidden);
			}
		}
	}
}
