/*
 * Correlation context: the source and target .NET types with their identity providers, the
 * CorrelationType, whether it runs both ways, and the collaboration context.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System;

	public interface ICorrelationContext : IContext
	{
		bool Bidirectional { get; }
		CorrelationType CorrelationType { get; }
		System.Type SourceType { get; }
		IIdentityProvider SourceIdentityProvider { get; }
		System.Type TargetType { get; }
		IIdentityProvider TargetIdentityProvider { get; }
		ICollaborationContext CollaborationContext { get; }
	}
}
