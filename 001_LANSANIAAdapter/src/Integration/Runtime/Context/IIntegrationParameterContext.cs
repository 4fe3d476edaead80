/*
 * One parameter's context: in/out flags, return-value flag, position, .NET type and owning method
 * context.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System;

	public interface IIntegrationParameterContext : IContext
	{
		bool IsIn { get; }
		bool IsOut { get; }
		bool IsRetval { get; }
		int Position { get; }
		Type Type { get; }
		IIntegrationMethodContext IntegrationMethodContext { get; }
	}
}
