/*
 * Declares access to one server info, with no name argument: a getter and two updates, one taking
 * a whole ServerInfo and one taking a NameValueCollection of values.
 */
namespace LANSANIA.Server.Definition.Services
{
    using System.Collections.Specialized;
    using LANSANIA.Server.Definition.Services.Common;
    using LANSANIA.Server.Definition.Models;

    public interface IServerInfoServices
        : IInfoServices
    {
        ServerInfo UpdateServerInfo(ServerInfo updatedServerInfo);
        ServerInfo UpdateServerInfo(NameValueCollection updatedValues);
        ServerInfo GetServerInfo();
    }
}
