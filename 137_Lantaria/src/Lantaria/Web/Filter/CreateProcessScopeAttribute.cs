using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace Lantaria.Web.Filter
{
	public class CreateProcessScopeAttribute : ActionFilterAttribute
	{
		public const string ProcessScopeKey = "ProcessScope";

		public string ProcessBusinessName { get; set; }

		public bool Force { get; set; }

		public override void OnActionExecuting(HttpActionContext actionContext)
		{
			var properties = actionContext.Request.Properties;
			if (Force || !properties.ContainsKey(ProcessScopeKey))
			{
				properties[ProcessScopeKey] = ProcessBusinessName;
			}
		}
	}
}
