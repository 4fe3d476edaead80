namespace LANSANIA.Server.Services.Common
{
	using System;

	using LANSANIA.Adapter;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Types;
	using LANSANIA.Server.Core;
	using LANSANIA.Server.Definition.Models;

	/// <summary>
	/// Base class for the <see cref="MethodInfo"/> based implementation classes.
	/// </summary>
	public abstract class MethodInfoServicesBase : InfoServicesBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MethodInfoServicesBase"/> class.
		/// </summary>
		/// <param name="coreCollaborationServer">The <see cref="CoreCollaborationServer"/> instance.</param>
		public MethodInfoServicesBase(CoreCollaborationServer coreCollaborationServer)
			: base(coreCollaborationServer)
		{
		}

		#region Internal methods

		/// <summary>
		/// Extends the basic validation logic of an <see cref="IntegrationMethodInfo"/> by checking all required parameter
		/// and return value types.
		/// </summary>
		/// <param name="integrationMethodInfo">The <see cref="IntegrationMethodInfo"/> to valdiate.</param>
		/// <returns>True, if the <see cref="IntegrationMethodInfo"/> is valid, false, otherwise.</returns>
		internal virtual bool ValidateIntegrationMethod(IntegrationMethodInfo integrationMethodInfo)
		{
			// The type is resolved from its assembly-qualified name. Type.GetType returns null
			// when the type cannot be found, and IsAssignableFrom(null) is false, so an
			// unresolvable type fails validation.
			Type parameterType;
			// The checks stop at the first failure. A method with no parameter infos at all is
			// reported as valid.
			foreach (IntegrationParameterInfo integrationParameterInfo in integrationMethodInfo.IntegrationParameterInfos)
			{
				parameterType = Type.GetType(integrationParameterInfo.TypeAssemblyQualifiedName);
				// A negative Position marks the return value, and zero or more marks a real
				// parameter. The two kinds go through separately overridable checks.
				if (integrationParameterInfo.Position < 0)
				{
					if (ValidateReturnValue(parameterType))
					{
						continue;
					}
					else
					{
						// One unsupported return type is enough to reject the whole method.
						return false;
					}
				}
				else
				{
					if (ValidateParameter(parameterType))
					{
						continue;
					}
					else
					{
						// One unsupported parameter type is enough to reject the whole method.
						return false;
					}
				}
			}
			// This is reached only when every entry passed its check, or when there were none.
			return true;
		}

		/// <summary>
		/// Validates the specified <see cref="IntegrationParameterInfo"/> as a return value.
		/// </summary>
		/// <param name="parameterType">The type of the return value.</param>
		/// <returns>True, of the return value is valid, false, otherwise.</returns>
		internal virtual bool ValidateReturnValue(Type parameterType)
		{
			// Return values and parameters accept the same set of types unless a subclass
			// overrides one of them, as ServiceInfoServices does to allow void.
			return IsStandardAisType(parameterType);
		}

		/// <summary>
		/// Validates the specified <see cref="IntegrationParameterInfo"/> as a method parameter.
		/// </summary>
		/// <param name="parameterType">The type of the return value.</param>
		/// <returns>True, of the method parameter is valid, false, otherwise.</returns>
		internal virtual bool ValidateParameter(Type parameterType)
		{
			// Subclasses can widen or narrow the allowed parameter types here without touching the
			// check for return values.
			return IsStandardAisType(parameterType);
		}

		/// <summary>
		/// Checks whether a given type is standard AIS type.
		/// </summary>
		/// <param name="parameterType">Type to be checked.</param>
		/// <returns>True, if given type is an AIS type, false otherwise.</returns>
		private bool IsStandardAisType(Type parameterType)
		{
			// check AisString or string
			if (typeof(AisString).IsAssignableFrom(parameterType))
			{
				// For the Ais wrapper classes, IsAssignableFrom also accepts derived types.
				return true;
			}
			// The primitive and struct checks such as int and DateTime match only the exact type,
			// because nothing can derive from them. Nullable forms like int? do not pass.
			if (typeof(string).IsAssignableFrom(parameterType))
			{
				return true;
			}
			// check AisBoolean or bool
			if (typeof(AisBoolean).IsAssignableFrom(parameterType))
			{
				return true;
			}
			if (typeof(bool).IsAssignableFrom(parameterType))
			{
				return true;
			}
			// check AisInt or int
			if (typeof(AisInt).IsAssignableFrom(parameterType))
			{
				return true;
			}
			if (typeof(int).IsAssignableFrom(parameterType))
			{
				return true;
			}
			// check AisLong or long
			if (typeof(AisLong).IsAssignableFrom(parameterType))
			{
				return true;
			}
			if (typeof(long).IsAssignableFrom(parameterType))
			{
				return true;
			}
			// check AisDateTime or DateTime
			if (typeof(AisDateTime).IsAssignableFrom(parameterType))
			{
				return true;
			}
			if (typeof(DateTime).IsAssignableFrom(parameterType))
			{
				return true;
			}
			// check AisByte or byte
			if (typeof(AisByte).IsAssignableFrom(parameterType))
			{
				return true;
			}
			if (typeof(byte).IsAssignableFrom(parameterType))
			{
				return true;
			}
			// check AisDecimal or decimal
			if (typeof(AisDecimal).IsAssignableFrom(parameterType))
			{
				return true;
			}
			if (typeof(decimal).IsAssignableFrom(parameterType))
			{
				return true;
			}
			// check AisDouble or double
			if (typeof(AisDouble).IsAssignableFrom(parameterType))
			{
				return true;
			}
			if (typeof(double).IsAssignableFrom(parameterType))
			{
				return true;
			}
			// check AisGuid or Guid
			if (typeof(AisGuid).IsAssignableFrom(parameterType))
			{
				return true;
			}
			if (typeof(Guid).IsAssignableFrom(parameterType))
			{
				return true;
			}
			// check AisShort or short
			if (typeof(AisShort).IsAssignableFrom(parameterType))
			{
				return true;
			}
			if (typeof(short).IsAssignableFrom(parameterType))
			{
				return true;
			}
			// check AisSingle or float
			if (typeof(AisSingle).IsAssignableFrom(parameterType))
			{
				return true;
			}
			if (typeof(float).IsAssignableFrom(parameterType))
			{
				return true;
			}
			// check AisBinary or byte[]
			if (typeof(AisBinary).IsAssignableFrom(parameterType))
			{
				return true;
			}
			// Only byte[] passes here. Other arrays, including arrays of the accepted element
			// types, fall through.
			if (typeof(byte[]).IsAssignableFrom(parameterType))
			{
				return true;
			}
			// check AisDocument or AisDocumentCollection
			if (typeof(AisDocument).IsAssignableFrom(parameterType))
			{
				return true;
			}
			// This accepts both a single document and a collection of documents.
			if (typeof(AisDocumentCollection).IsAssignableFrom(parameterType))
			{
				return true;
			}
			// check specific AIS return types
			if (typeof(LANSANIA.Adapter.Integration.Identity).IsAssignableFrom(parameterType))
			{
				// Identity is accepted in addition to the paired wrapper and .NET types.
				return true;
			}
			// Types that match none of the checks above are rejected, including object, enums, and
			// any null returned from a failed type lookup.
			return false;
		}
		#endregion
	}
}
