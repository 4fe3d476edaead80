using System.Security.Principal;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;

namespace LANSANIA.Diagnostics.Logging
{
}
