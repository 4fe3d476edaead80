using System.Collections.Specialized;
using System.Runtime.Serialization;
using System.Runtime.Remoting.Messaging;

namespace LANSANIA.Diagnostics.Base
{
	/// <summary> 
	///		Interface for passing diagnostics information in call contexts.
	/// </summary>
	public interface IDiagnosticsCallContextData : ILogicalThreadAffinative, ISerializable
	{
		/// <summary>
		///		Gets a collection of attributes attached to the call context
		/// </summary>
		StringDictionary Attributes { get; }
	}
}
