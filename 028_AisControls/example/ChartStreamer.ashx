<%@ WebHandler Language="C#" Class="ChartStreamer" %>
// Serves a chart's image from the cache the charts fill (keyed by the UniqueID in their image URL).
public class ChartStreamer : System.Web.IHttpHandler
{
	public bool IsReusable { get { return true; } }

	public void ProcessRequest(System.Web.HttpContext context)
	{
		byte[] image = context.Cache[context.Request.QueryString["UniqueID"] ?? ""] as byte[];
		if (image == null) {
			context.Response.StatusCode = 404;
			return;
		}
		context.Response.ContentType = "image/png";
		context.Response.BinaryWrite(image);
	}
}
