using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;

namespace RalroRen
{
	public static class ResponseUtil
	{
		public static HttpResponseMessage Pack<T>(T data)
		{
			return new HttpResponseMessage(HttpStatusCode.OK)
			{
				Content = new ObjectContent<T>(data, new JsonMediaTypeFormatter())
			};
		}

		public static HttpResponseMessage PackException(HttpResponseMessage response, ExceptionBox exception)
		{
			response ??= new HttpResponseMessage();
			response.StatusCode = HttpStatusCode.InternalServerError;
			response.Content = new ObjectContent<string>(exception.Message, new JsonMediaTypeFormatter());
			return response;
		}
	}
}
