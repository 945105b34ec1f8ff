using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using NLog;

namespace Lantaria.Logging
{
	public class LobLogAttribute : ActionFilterAttribute
	{
		private static readonly Logger _logger = LogManager.GetLogger(nameof(LobLogAttribute));

		public bool DisableWriteRequestInfo { get; set; }

		public override void OnActionExecuting(HttpActionContext actionContext)
		{
			if (!DisableWriteRequestInfo)
			{
				_logger.Info("{0} {1}", actionContext.Request.Method, actionContext.Request.RequestUri);
			}
		}

		public override void OnActionExecuted(HttpActionExecutedContext actionExecutedContext)
		{
			if (actionExecutedContext.Exception != null)
			{
				_logger.Error(actionExecutedContext.Exception, "{0} {1} failed", actionExecutedContext.Request.Method, actionExecutedContext.Request.RequestUri);
			}
		}
	}
}
