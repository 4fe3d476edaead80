/*
 * Turns a source value into a correlated target value in one of two ways, chosen by the
 * configuration. It either runs a CorrelationExpression compiled from user-supplied code, or calls
 * a configured sequence of functoid methods and joins their string results. The compiled
 * expression is built once in the constructor and reused by every Get, while functoid instances
 * are looked up through the parent's context and cached per package name. In field-mapping mode
 * Get hands off to PerformGetOnFieldMapping, which calls InvokeExecutionInfo for each step, and
 * that uses MapValueToType to turn stored parameter strings into typed arguments. Only Get
 * produces results: the storage-style operations do nothing, the non-inverted iterators return
 * null and every inverted operation throws.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Server.Extension.Correlation;
using LANSANIA.Server.Extension.Correlation.UI.ExpressionBased;
using System;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Text;
using System.Collections;

namespace LANSANIA.Server.Extension.Correlation
{
	/// <summary>
	/// Implementation of a expression based correlation.
	/// </summary>
	internal class ExpressionBasedCorrelationImplementation : CorrelationImplementationBase
	{
		/// <summary>
		/// Owner of this implementation; it supplies the name used in every CorrelationException,
		/// the target type for output conversion and, through its Parent, the functoid contexts and
		/// functoids.
		/// </summary>
		private Correlation correlation;
		private CollaborationBase collaboration;
		/// <summary>
		/// Chooses the mode: IsCustomizedCode selects the compiled expression, otherwise
		/// FunctoidExecutionInfos drive field mapping.
		/// </summary>
		private CorrelationConfig correlationConfig;
		/// <summary>
		/// Stays null in field-mapping mode, and also when compilation or instantiation fails;
		/// PerformGetOnCustomCode turns that null into an exception at call time rather than at
		/// construction.
		/// </summary>
		private CorrelationExpression expression;
		/// <summary>
		/// Maps a functoid package name to its FunctoidBase so repeated Get calls skip the context
		/// lookup; it lives as long as this instance.
		/// </summary>
		private Hashtable cachedFunctoids;

		/// <summary>
		/// Creates a instance of a expression based correlation implementation.
		/// </summary>
		/// <param name="correlation">The correlation that owns the instance of ExpressionBasedCorrelationImplementation</param>
		internal ExpressionBasedCorrelationImplementation(Correlation correlation) : this(correlation, correlation.Parent, (CorrelationConfig) correlation.GetConfiguration())
		{
		}

		/// <summary>
		/// OK to have a special constructor so that internal component can use this implementation
		/// </summary>
		/// <param name="correlation"></param>
		/// <param name="collaboration"></param>
		/// <param name="config"></param>
		internal ExpressionBasedCorrelationImplementation(Correlation correlation, CollaborationBase collaboration, CorrelationConfig config)
		{
			this.correlation = correlation;
			this.collaboration = collaboration;
			this.correlationConfig = config;
			this.expression = null;
			this.cachedFunctoids = new Hashtable();

			// Get a instance of the customized code.
			if (this.correlationConfig.IsCustomizedCode)
			{
				// Because compilation errors are swallowed below, broken custom code never throws
				// from the constructor; the failure only surfaces when Get is called.
				this.expression = CreateExecutionInstance();
			}
		}

		#region Internal overrides from CorrelationImplementationBase

		#region CRUD-methods

		internal override void OnCreate()
		{
		}

		internal override void OnRemove()
		{
		}

		internal override void OnRename(string oldName, string newName)
		{
		}

		internal override void Add(object sourceValue, object targetValue)
		{
		}

		internal override void Update(object sourceValue, object targetValue)
		{
		}

		internal override void Update(object originalSourceValue, object originalTargetValue, object updatedSourceValue, object updatedTargetValue)
		{
		}

		internal override void Delete(object sourceValue)
		{
		}

		internal override bool Exist(object sourceValue)
		{
			// No pairs are stored by this implementation, so the existence check reports false
			// whatever the value.
			return false;
		}

		internal override object Get(object sourceValue)
		{
			// Both branches compute the value afresh on each call; apart from the functoid cache,
			// nothing is remembered between calls.
			if (correlationConfig.IsCustomizedCode)
			{
				return PerformGetOnCustomCode(sourceValue);
			}
			else
			{
				return PerformGetOnFieldMapping(sourceValue);
			}
		}

		internal override IteratorBaseCorrelation GetCorrelationIterator()
		{
			// The non-inverted iterator methods return null instead of throwing, so callers have
			// to check for null.
			return null;
		}

		internal override IteratorBaseCorrelation GetCorrelationIterator(object startValue, int maxNumberOfCorrelations)
		{
			return null;
		}

		internal override IteratorBaseCorrelation GetCorrelationIteratorFiltered(string sourcePrefix, string targetPrefix, string logicalOperator)
		{
			return null;
		}

		internal override IteratorBaseCorrelation GetCorrelationIteratorEquals(object sourceValue)
		{
			return null;
		}
		#endregion

		#region Inverted CRUD-methods
		internal override void AddInverted(object targetValue, object sourceValue)
		{
			// Every inverted operation throws ApplicationException, so this correlation can only
			// be used in the source-to-target direction.
			throw new ApplicationException("Not supported");
		}
		internal override void UpdateInverted(object targetValue, object sourceValue)
		{
			throw new ApplicationException("Not supported");
		}
		internal override void DeleteInverted(object targetValue)
		{
			throw new ApplicationException("Not supported");
		}
		internal override bool ExistInverted(object targetValue)
		{
			throw new ApplicationException("Not supported");
		}
		internal override object GetInverted(object targetValue)
		{
			throw new ApplicationException("Not supported");
		}
		#endregion

		#region Inverted Iterator methodsb
		internal override IteratorBaseCorrelation GetCorrelationIteratorInverted()
		{
			throw new ApplicationException("Not supported");
		}
		internal override IteratorBaseCorrelation GetCorrelationIteratorInverted(object startValue, int maxNumberOfCorrelations)
		{
			throw new ApplicationException("Not supported");
		}
		internal override IteratorBaseCorrelation GetCorrelationIteratorFilteredInverted(string targetPrefix, string sourcePrefix, string logicalOperator)
		{
			throw new ApplicationException("Not supported");
		}
		internal override IteratorBaseCorrelation GetCorrelationIteratorEqualsInverted(object targetValue)
		{			
			throw new ApplicationException("Not supported");
		}
		#endregion
		#endregion Internal overrides from CorrelationImplementationBase

		#region Private helpers

		private CorrelationExpression CreateExecutionInstance()
		{
			string code = correlationConfig.CustomCode;
			CodeFactory codeFactory = new CodeFactory();

			// The custom code is compiled as a single source unit in the language stored in the
			// configuration.
			CompilerResults compilerResults = codeFactory.CompileCode(new string[]{code}, (LANSANIA.Controls.CodeEditor.CodeLanguages) correlationConfig.CodeLanguage, null, null);
			try
			{
				// Any exception from reading the assembly or creating the instance is swallowed,
				// which leaves null as the result.
				if (compilerResults.Errors.Count == 0 || compilerResults.CompiledAssembly != null)
				{
					return CreateExpressionInstance(compilerResults.CompiledAssembly);
				}
			}
			catch (Exception)
			{
			}
			return null;
		}

		private CorrelationExpression CreateExpressionInstance(Assembly expressionAssembly)
		{
			CorrelationExpression correlationExpression = null;

			// Only the first type returned by GetTypes that derives from CorrelationExpression is
			// used, and Init hands it the owning correlation before it is returned. An assembly
			// without such a type yields null.
			foreach (Type type in expressionAssembly.GetTypes())
			{
				if (type.IsSubclassOf(typeof(CorrelationExpression)))
				{
					correlationExpression = (CorrelationExpression) expressionAssembly.CreateInstance(type.FullName);
					correlationExpression.Init(correlation);
					return correlationExpression;
				}
			}

			return null;
		}

		private object PerformGetOnCustomCode(object source)
		{
			// The expression is null when the code was not customized or could not be compiled;
			// either way the caller gets a CorrelationException naming this correlation.
			if (expression != null)
			{
				return expression.Correlate(source);
			}
			else
			{
				throw new CorrelationException(correlation.Name, "No suitable expression found to execute.");
			}
		}

		private object PerformGetOnFieldMapping(object source)
		{
			// A null source is rejected up front, as is an Identity whose inner value is null; an
			// Identity is unwrapped to its raw value before it is passed to the functoids.
			if (source == null)
			{
				throw new CorrelationException(correlation.Name, "Source can not be null.");
			}

			object value;

			if (source is Identity)
			{
				value = ((Identity) source).Value.Value;

				if (value == null)
				{
					throw new CorrelationException(correlation.Name, "Source Identity value can not be null.");
				}
			}
			else
			{
				value = source;
			}

			object functoidReturnValue;
			StringBuilder correlationValue = new StringBuilder();
			
			// InvokeExecutionInfo
			foreach ( FunctoidExecutionInfo executionInfo in correlationConfig.FunctoidExecutionInfos )
			{
				// Each step receives the same unwrapped value, and its string result is appended
				// in configuration order. Example: steps returning " AB " (with TrimWhitespace)
				// and "12" give "AB12". A null result from any step stops the whole Get with a
				// CorrelationException naming the package and method. With no steps configured,
				// the value is an empty string.
				functoidReturnValue = InvokeExecutionInfo(executionInfo, value);
				if (functoidReturnValue == null)
				{
					string message = String.Format("Execution of Functoid '{0}:{1}' returned null.", executionInfo.Functoid, executionInfo.Method);
					throw new CorrelationException(correlation.Name, message);
				}

				if (executionInfo.TrimWhitespace)
				{
					correlationValue.Append(functoidReturnValue.ToString().Trim());
				}
				else
				{
					correlationValue.Append(functoidReturnValue.ToString());
				}

			}

			string correlationValueToReturn = correlationValue.ToString();

			// This trim applies to the joined result after any per-step trims, so spaces inside
			// the value kept by untrimmed steps stay in place.
			if (correlationConfig.TrimWhiteSpace)
			{
				correlationValueToReturn = correlationValueToReturn.Trim();
			}

			// Convert to outputtype
			try
			{
				// The output shape follows the correlation's TargetType: an Identity for the
				// target provider (parsed to int when that provider uses int values), a plain
				// Int32, or the string itself. Example: "0042" with an Int32 target gives 42,
				// while "AB12" fails to parse and is rethrown as a CorrelationException carrying
				// the parse error.
				if (correlation.TargetType == typeof(Identity))
				{
					if (correlation.TargetIdentityProvider.IdentityValueType == typeof(int))
					{
						return new Identity(correlation.TargetIdentityProvider, (object) Int32.Parse(correlationValueToReturn));
					}
					else
					{
						return new Identity(correlation.TargetIdentityProvider, (object) correlationValueToReturn);
					}
				}
				else if (correlation.TargetType == typeof(Int32))
				{
					return Int32.Parse(correlationValueToReturn);
				}
				else
				{
					return correlationValueToReturn;
				}
			}
			catch (Exception conversationException)
			{
				throw new CorrelationException(correlation.Name, "Can't create output value", conversationException);
			}
		}

		private object InvokeExecutionInfo(FunctoidExecutionInfo executionInfo, object sourceValue)
		{
			// The functoid package is resolved by name through the parent's context; a missing
			// package or method ends in ArgumentException, not CorrelationException.
			IFunctoidContext functoidContext = correlation.Parent.Context.FunctoidContexts[executionInfo.Functoid];

			if (functoidContext == null)
			{
				String message = "The functoid '{1}' can't be invoked since a functoid package with the name '{0}' doesn't exist.";
				string exceptionMessage = string.Format(message, executionInfo.Functoid, executionInfo.Method);
				throw new ArgumentException(exceptionMessage);
			}

			IIntegrationMethodContext methodInfo = functoidContext.IntegrationMethodContexts[executionInfo.Method];

			if (methodInfo == null)
			{
				String message = "A functoid with the name '{0}' doesn't exist in the functoid package '{1}'.";
				string exceptionMessage = string.Format(message, executionInfo.Method, executionInfo.Functoid);
				throw new ArgumentException(exceptionMessage);	
			}

			// Parameter context 0 is skipped, so argument i comes from ParameterInfos[i-1].
			// Example: a method with three parameter contexts gets a two-element argument list
			// filled from ParameterInfos[0] and [1]. A parameter flagged UseCorrelationInputValue
			// receives the source value's string form instead of its stored value, and every
			// argument is converted by MapValueToType using the declared parameter type name.
			object[] paramList = new object[methodInfo.IntegrationParameterContexts.Count - 1];
			for (int index = 1; index < methodInfo.IntegrationParameterContexts.Count; index ++)
			{
				paramList[index - 1] = MapValueToType(methodInfo.IntegrationParameterContexts[index].Type.FullName, executionInfo.ParameterInfos[index - 1].UseCorrelationInputValue ? sourceValue.ToString() : executionInfo.ParameterInfos[index - 1].Value);
			}

			// The cache is checked first; a lookup that finds nothing stores null, so the next
			// call tries the context again.
			FunctoidBase functoid = cachedFunctoids[executionInfo.Functoid] as FunctoidBase;
			if (functoid == null)
			{
				functoid = correlation.Parent.Context.Functoids[executionInfo.Functoid];
				cachedFunctoids[executionInfo.Functoid] = functoid;
			}

			if (functoid == null)
			{
				String message = "The functoid '{1}' can't be invoked since a functoid package with the name '{0}' doesn't exist.";
				string exceptionMessage = String.Format(message, executionInfo.Functoid, executionInfo.Method);
				throw new ArgumentException(exceptionMessage);
			}

			// The method is invoked by name on the functoid with the converted arguments, and its
			// return value goes back unchanged.
			return functoid.Execute(executionInfo.Method, paramList);
		}

		/// <summary>
		/// Converts a stored string to a parameter value by comparing the declared type's full name
		/// against a fixed set of CLR and Ais types. For Ais types, a null string gives that type's
		/// Null value, while plain CLR types go through Convert, which yields the type's default
		/// for a null string. A failed conversion and an unlisted type name both return null.
		/// </summary>
		internal static object MapValueToType(string typeName, string parameterValue)
		{
			try
			{
				// Basic CLR types
				if (typeName == typeof(String).FullName)
				{
					// Strings pass through unchanged, null included.
					return parameterValue;
				}
				if (typeName == typeof(LANSANIA.Adapter.Data.Types.AisString).FullName)
				{
					return new LANSANIA.Adapter.Data.Types.AisString(parameterValue);
				}
				else if (typeName == typeof(Boolean).FullName)
				{
					// Convert.ToBoolean accepts only "True" or "False" in any letter case, with
					// surrounding whitespace allowed; any other text throws and ends in the null
					// return below.
					return Convert.ToBoolean(parameterValue);
				}
				else if (typeName == typeof(LANSANIA.Adapter.Data.Types.AisBoolean).FullName)
				{
					if (parameterValue == null)
					{
						return LANSANIA.Adapter.Data.Types.AisBoolean.Null;
					}
					return new LANSANIA.Adapter.Data.Types.AisBoolean(Convert.ToBoolean(parameterValue));
				}
				else if (typeName == typeof(Byte).FullName)
				{
					return Convert.ToByte(parameterValue);
				}
				else if (typeName == typeof(LANSANIA.Adapter.Data.Types.AisByte).FullName)
				{
					if (parameterValue == null)
					{
						return LANSANIA.Adapter.Data.Types.AisByte.Null;
					}
					return new LANSANIA.Adapter.Data.Types.AisByte(Convert.ToByte(parameterValue));
				}
				else if (typeName == typeof(DateTime).FullName)
				{
					return Convert.ToDateTime(parameterValue);
				}
				else if (typeName == typeof(LANSANIA.Adapter.Data.Types.AisDateTime).FullName)
				{
					if (parameterValue == null)
					{
						return LANSANIA.Adapter.Data.Types.AisDateTime.Null;
					}
					return new LANSANIA.Adapter.Data.Types.AisDateTime(Convert.ToDateTime(parameterValue));
				}
				else if (typeName == typeof(Decimal).FullName)
				{
					return Convert.ToDecimal(parameterValue);
				}
				else if (typeName == typeof(LANSANIA.Adapter.Data.Types.AisDecimal).FullName)
				{
					if (parameterValue == null)
					{
						return LANSANIA.Adapter.Data.Types.AisDecimal.Null;
					}
					return new LANSANIA.Adapter.Data.Types.AisDecimal(Convert.ToDecimal(parameterValue));
				}
				else if (typeName == typeof(Double).FullName)
				{
					return Convert.ToDouble(parameterValue);
				}
				else if (typeName == typeof(LANSANIA.Adapter.Data.Types.AisDouble).FullName)
				{
					if (parameterValue == null)
					{
						return LANSANIA.Adapter.Data.Types.AisDouble.Null;
					}
					return new LANSANIA.Adapter.Data.Types.AisDouble(Convert.ToDouble(parameterValue));
				}
				else if (typeName == typeof(Int16).FullName)
				{
					return Convert.ToInt16(parameterValue);
				}
				else if (typeName == typeof(LANSANIA.Adapter.Data.Types.AisShort).FullName)
				{
					if (parameterValue == null)
					{
						return LANSANIA.Adapter.Data.Types.AisShort.Null;
					}
					return new LANSANIA.Adapter.Data.Types.AisShort(Convert.ToInt16(parameterValue));
				}
				else if (typeName == typeof(Int32).FullName)
				{
					return Convert.ToInt32(parameterValue);
				}
				else if (typeName == typeof(LANSANIA.Adapter.Data.Types.AisInt).FullName)
				{
					if (parameterValue == null)
					{
						return LANSANIA.Adapter.Data.Types.AisInt.Null;
					}
					return new LANSANIA.Adapter.Data.Types.AisInt(Convert.ToInt32(parameterValue));
				}
				else if (typeName == typeof(Int64).FullName)
				{
					return Convert.ToInt64(parameterValue);
				}
				else if (typeName == typeof(LANSANIA.Adapter.Data.Types.AisLong).FullName)
				{
					if (parameterValue == null)
					{
						return LANSANIA.Adapter.Data.Types.AisLong.Null;
					}
					return new LANSANIA.Adapter.Data.Types.AisLong(Convert.ToInt64(parameterValue));
				}
				else if (typeName == typeof(Single).FullName)
				{
					return Convert.ToSingle(parameterValue);
				}
				else if (typeName == typeof(LANSANIA.Adapter.Data.Types.AisSingle).FullName)
				{
					if (parameterValue == null)
					{
						return LANSANIA.Adapter.Data.Types.AisSingle.Null;
					}
					return new LANSANIA.Adapter.Data.Types.AisSingle(Convert.ToSingle(parameterValue));
				}
			}
			catch(Exception)
			{
			}
			// Reached when no type name matched or a conversion threw, so callers cannot tell an
			// unsupported type from bad input.
			return null;
		}

		#endregion Private helpers
	}
}
