/*
 * Defines the categories a header field can fall into, and the signature of a parser that turns a
 * ByteBuffer into field values.
 */
namespace LANSANIA.Web.WebServer.Server.Connector
{
    internal enum HeaderFieldCategory
    {
		General, Request, Response, Entity, Unknown
    }

    internal delegate string[] FieldContentParser(ByteBuffer buf);
}
