using System;
using LANSANIA.Diagnostics.Logging;
using System.Collections;
using System.Collections.Specialized;

using LANSANIA.Server.Resources;
using LANSANIA.Server.Core;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Toolkit;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.Server.Definition.Models.AssemblySource;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Services.Common;

using AisLogLevel = LANSANIA.Diagnostics.Logging.LogLevel;
using LANSANIA.Adapter.Integration.Generic;
using LANSANIA.Adapter.Integration.Runtime;

namespace LANSANIA.Server.Services
{
	/// <summary>
	/// Summary description for IntegrationMethodInfoServices.
	/// </summary>
	public class IntegrationMethodInfoServices : ServicesBase, IIntegrationMethodInfoServices, IInfoServices
	{
		///<summary>
		///Max character length of the value of displayName.
		///</summary>
		protected const int maxDisplayNameLength = 80;
		/// <summary>
		/// The name of the 'IntegrationMethod' component.
		/// </summary>
		protected const string integrationMethodComponentName = "IntegrationMethod";
		/// <summary>
		/// The name of the 'IntegrationParameter' component.
		/// </summary>
		protected const string integrationParameterComponentName = "IntegrationParameter";

		#region Fields (1) 

		/// <summary>
		/// Given that this object is within a CoreCollaborationObject, this is a reference to the parent.
		/// </summary>
		protected CoreCollaborationServer coreCollaborationServer;

		#endregion Fields 

		///<summary>
		///Initializes an instance of the LANSANIA.Server.Services.IntegrationMethodInfoServices class.
		///</summary>
		///<param name="coreCollaborationServer">The LANSANIA.Server.Core.CoreCollaborationServer this service uses.</param>
		public IntegrationMethodInfoServices(CoreCollaborationServer coreCollaborationServer)
		{
			this.coreCollaborationServer = coreCollaborationServer;
		}

		private void AppendDynamicMethods(DocumentBase parentDocument, DynamicMethodInfo[] dynamicMethodInfos, IntegrationMethodInfos integrationMethodInfos)
		{
			//The method will never return a null reference. If the IDynamicMethods interface is not implemented,
			//the returning array will contain no elements. Use the length of the array, to find out if there are
			//dynamic methods.

			IntegrationMethodInfo curIntegrationMethodInfo = null;
			DocumentBase methodDocument = null;
			string exceptionText = String.Empty;
			string exceptionMessage = String.Empty;

			//delete exisiting dynamic method infos before re-adding them
			RemoveDynamicMethods(integrationMethodInfos);

			//exit if there are no dynamic methods
			if (dynamicMethodInfos == null)
				return;

			// Any failure in the loop removes every dynamic method already added, so the
			// collection never stays half-populated. Then the original exception is rethrown.
			try
			{
				//convert dynamic method infos to AIS method infos
				int i = 0;
				foreach(DynamicMethodInfo curDynamicMethodInfo in dynamicMethodInfos)
				{
					//note, that the database table stores only the name, so at this point we
					//have not display name
					curIntegrationMethodInfo = CreateDynamicIntegrationMethodInfo(parentDocument, curDynamicMethodInfo, i);

					//method may not already exist
					if(integrationMethodInfos.FindDocumentWithName(curIntegrationMethodInfo.Name) != null)
					{
						exceptionText = AisRes.GetString("Exception.DynamicIntegrationMethod.DuplicateMethodName");
						exceptionMessage = String.Format(exceptionText, curDynamicMethodInfo.Name);

						throw new NamingConflictException(curDynamicMethodInfo.Name, NamingConflictType.NameAlreadyExists, NameType.Name, exceptionMessage);
					}

					//check for duplication of display name (only if dynamic method has display name set
					if (curIntegrationMethodInfo.DisplayName != null && curIntegrationMethodInfo.DisplayName.Length > 0) 
					{
						methodDocument = integrationMethodInfos.FindDocumentWithDisplayName(curIntegrationMethodInfo.DisplayName);
						// A display name may be reused only by the method that has the same name.
						if (methodDocument != null && methodDocument.Name != curDynamicMethodInfo.Name)
						{
							exceptionText = AisRes.GetString("Exception.DynamicIntegrationMethod.DuplicateMethodDisplayName");
							exceptionMessage = String.Format(exceptionText, curIntegrationMethodInfo.DisplayName);
							throw new NamingConflictException(curIntegrationMethodInfo.DisplayName, NamingConflictType.NameAlreadyExists, NameType.DisplayName, exceptionMessage);
						}
					}

					//check, if all parameters types are supported and if the out parameters correspond to the number of
					//restrictions, that AIS has about the number of output parameters, i.e. at max 0 or 1
					if (!((MethodInfoServicesBase)parentDocument.Service).ValidateIntegrationMethod(curIntegrationMethodInfo))
					{
						exceptionText = AisRes.GetString("Exception.DynamicIntegrationMethod.InvalidIntegrationMethod");
						exceptionMessage = String.Format(exceptionText, curIntegrationMethodInfo.DisplayName);
						throw new System.ArgumentException("dynamicMethodInfo", exceptionMessage);
					}

					integrationMethodInfos.Add(curIntegrationMethodInfo);

					// Counts methods for error messages only; it does not affect ordering.
					i++;
				}
			}
			catch
			{
				// A failure during cleanup is only logged, so it does not replace the exception
				// that caused the rollback.
				try
				{
					RemoveDynamicMethods(integrationMethodInfos);
				}
				catch(Exception ex)
				{
					AppendLogEntry(AisLogLevel.Exception, "Exception removing dynamic methods after error.", ex, parentDocument.GetPath("/"));
				}

				throw;
			}
		}

		/// <summary>
		/// methodNumber appears only in error messages.
		/// </summary>
		private IntegrationMethodInfo CreateDynamicIntegrationMethodInfo(DocumentBase parentDocument, DynamicMethodInfo dynamicMethodInfo, int methodNumber)
		{
			IntegrationMethodInfo retVal;
			string displayName;
			DynamicParameterInfo retvalDynamicParameterInfo;
			int position;

			string exceptionText ;
			string exceptionMessage;

			//method info must not be null
			if (dynamicMethodInfo == null)
			{
				exceptionText = AisRes.GetString("Exception.DynamicIntegrationMethod.MethodInfoNull");
				exceptionMessage = String.Format(exceptionText, methodNumber);
				throw new System.ArgumentNullException("dynamicMethodInfo", exceptionMessage);
			}

			//name of method info must not be null
			if (dynamicMethodInfo.Name == null)
			{
				exceptionText = AisRes.GetString("Exception.DynamicIntegrationMethod.MethodInfoNameNull");
				exceptionMessage = String.Format(exceptionText, methodNumber);
				throw new System.ArgumentException("dynamicMethodInfo", exceptionMessage);
			}

			//check valid name

			if(!IsNameValid(dynamicMethodInfo.Name))
			{
				exceptionText =  AisRes.GetString("Exception.DynamicIntegrationMethod.MethodInfoNameInvalid");
				exceptionMessage = String.Format(exceptionText, methodNumber, dynamicMethodInfo.Name);

				throw new NamingConflictException(dynamicMethodInfo.Name, NamingConflictType.InvalidName, NameType.Name, exceptionMessage);
			}

			//Prepare display name

			displayName = (dynamicMethodInfo.DisplayName == null) ? dynamicMethodInfo.Name : dynamicMethodInfo.DisplayName;
			if(!IsDisplayNameValid(displayName))
			{
				exceptionText = AisRes.GetString("Exception.DynamicIntegrationMethod.MethodInfoDisplayNameInvalid");
				exceptionMessage = String.Format(exceptionText, methodNumber, displayName, maxDisplayNameLength);

				throw new NamingConflictException(displayName, NamingConflictType.InvalidName, NameType.DisplayName, exceptionMessage);
			}
				
			DateTime currentDate = DateTime.UtcNow;
			retVal = new IntegrationMethodInfo();

			//assign name
			retVal.Name = dynamicMethodInfo.Name;

			retVal.ComponentName = integrationMethodComponentName;
			retVal.DisplayName = displayName;
			retVal.Description = dynamicMethodInfo.Description;
			retVal.AssemblyName = parentDocument.AssemblyName;
			retVal.AssemblyType = parentDocument.AssemblyType;
			retVal.IsDynamic = true;

			//AIS does not support method-overloading, so you can not identify the method by
			//it's name and number of arguments. Integration method names need to be unique.

			//begin add IntegrationMethod parameter informations

			retvalDynamicParameterInfo = dynamicMethodInfo.ReturnValue;

			//Create return value - no supported type or no type at all are valid return values
			if (retvalDynamicParameterInfo != null)
			{
				//create IntegrationParameterInfo
				position = -1;
				IntegrationParameterInfo retval = CreateDynamicIntegrationParameter(parentDocument, retvalDynamicParameterInfo, position, true);
				retval.DateCreated = currentDate;
				retval.DateModified = currentDate;
				retVal.IntegrationParameterInfos.Add(retval);
			}

			//create in/out parameters
			if (dynamicMethodInfo.Parameters != null)
			{
				position = 0;
				//create in/out parameters
				foreach(DynamicParameterInfo curDynamicParameterInfo in dynamicMethodInfo.Parameters)
				{
					//create IntegrationParameterInfo
					retVal.IntegrationParameterInfos.Add(this.CreateDynamicIntegrationParameter(parentDocument, curDynamicParameterInfo, position, false));
					position++;
				}
			}

			//end add IntegrationMethod parameter informations

			retVal.IsReferencing = true;
			retVal.IsConfigured = parentDocument.IsConfigured;
			retVal.DateCreated = currentDate;
			retVal.DateModified = currentDate;

			return retVal;
		}

		private void RemoveDynamicMethods(IntegrationMethodInfos integrationMethodInfos)
		{
			//remove dynamic method infos by traversing backwards thru collection (see ( deleting items perfomance) and
			//testing standard development tips - for DotNet
			int count = integrationMethodInfos.Count;
			IntegrationMethodInfo curIntegrationMethodInfo;
			// Walks backwards so that removing an item does not shift the indexes still to be
			// visited.
			for (int i = count - 1; i >= 0; i--)
			{
				curIntegrationMethodInfo = integrationMethodInfos[i];
				if (curIntegrationMethodInfo.IsDynamic)
				{
					integrationMethodInfos.Remove(curIntegrationMethodInfo);
				}
			}
		}

		private IntegrationParameterInfo CreateDynamicIntegrationParameter(DocumentBase parentDocument, DynamicParameterInfo dynamicParameterInfo, int position, bool retval)
		{
			IntegrationParameterInfo retVal;
			string displayName;
			string exceptionText;
			string exceptionMessage;

			//parameter info must not be null
			if (dynamicParameterInfo == null)
			{
				exceptionText = AisRes.GetString("Exception.DynamicIntegrationMethod.ParameterInfoNull");
				exceptionMessage = String.Format(exceptionText, position);
				throw new System.ArgumentNullException("dynamicParameterInfo", exceptionMessage);
			}

			//name of parameter info must not be null
			if (dynamicParameterInfo.Name == null)
			{
				exceptionText = AisRes.GetString("Exception.DynamicIntegrationMethod.ParameterInfoNameNull");
				exceptionMessage = String.Format(exceptionText, position);
				throw new System.ArgumentException("dynamicParameterInfo", exceptionMessage);
			}

			//check valid name
			if (!IsNameValid(dynamicParameterInfo.Name))
			{
				exceptionText = AisRes.GetString("Exception.DynamicIntegrationMethod.ParameterInfoNameInvalid");
				exceptionMessage = String.Format(exceptionText, position, dynamicParameterInfo.Name);
				throw new NamingConflictException(dynamicParameterInfo.Name, NamingConflictType.InvalidName, NameType.Name, exceptionMessage);
			}

			//Prepare display name
			displayName = (dynamicParameterInfo.DisplayName == null) ? dynamicParameterInfo.Name : dynamicParameterInfo.DisplayName;
			if(!IsDisplayNameValid(displayName))
			{
				exceptionText = AisRes.GetString("Exception.DynamicIntegrationMethod.ParameterInfoDisplayNameInvalid");
				exceptionMessage = String.Format(exceptionText, position, dynamicParameterInfo.Name, displayName, maxDisplayNameLength);
				throw new NamingConflictException(displayName, NamingConflictType.InvalidName, NameType.DisplayName, exceptionMessage);
			}

			//type must not be null
			if (dynamicParameterInfo.Type == null)
			{
				exceptionText = AisRes.GetString("Exception.DynamicIntegrationMethod.ParameterInfoTypeNull");
				exceptionMessage = String.Format(exceptionText, position, dynamicParameterInfo.Name);
				throw new System.ArgumentException("dynamicParameterInfo", exceptionMessage);
			}

			// A normal parameter must carry In, Out or both. The return value skips this check
			// because its direction is fixed below.
			if (!retval)
			{
				if ( (dynamicParameterInfo.Direction & DynamicParameterDirection.In) != DynamicParameterDirection.In
					&& (dynamicParameterInfo.Direction & DynamicParameterDirection.Out) != DynamicParameterDirection.Out)
				{
					exceptionText = AisRes.GetString("Exception.DynamicIntegrationMethod.ParameterInfoDirectionInvalid");
					exceptionMessage = String.Format(exceptionText, position, dynamicParameterInfo.Name);
					throw new System.ArgumentException("dynamicParameterInfo", exceptionMessage);
				}
			}

			retVal = new IntegrationParameterInfo();

			//assign name
			retVal.Name = dynamicParameterInfo.Name;

			retVal.ComponentName = integrationParameterComponentName;
			retVal.DisplayName = displayName;
			retVal.Description = dynamicParameterInfo.Description;
			retVal.AssemblyName = parentDocument.AssemblyName;
			retVal.AssemblyType = parentDocument.AssemblyType;
			retVal.IsDynamic = true;

			retVal.TypeFullName = dynamicParameterInfo.Type.FullName;
			retVal.TypeAssemblyQualifiedName = dynamicParameterInfo.Type.AssemblyQualifiedName;

			if (retval)
			{
				retVal.IsIn = false;
				retVal.IsOut = false;
				retVal.IsRetval = true;
			}
			else
			{
				retVal.IsIn = ((dynamicParameterInfo.Direction & DynamicParameterDirection.In) == DynamicParameterDirection.In);
				retVal.IsOut = ((dynamicParameterInfo.Direction & DynamicParameterDirection.Out) == DynamicParameterDirection.Out);
				retVal.IsRetval = false;
			}

			retVal.Position =  position;

			return retVal;
		}

		internal void ReloadPredefinedIntegrationMethodInfos(DocumentBase parentDocument, IntegrationMethodInfos integrationMethodInfos)
		{
			if (integrationMethodInfos == null)
				throw new System.ArgumentNullException("methods");

			foreach(IntegrationMethodInfo childMethod in integrationMethodInfos)
			{
				if (childMethod.IsPredefined)
				{
					// A predefined method whose base is gone stays in the list but is marked not
					// referencing and logged, then the loop continues with the others.
					IntegrationMethodInfo baseMethod = integrationMethodInfos.FindDocumentWithName(childMethod.BaseDocumentName) as IntegrationMethodInfo;
					if (baseMethod == null)
					{
						childMethod.IsReferencing = false;
						AppendLogEntry(AisLogLevel.Error, 
							String.Format(AisRes.GetString("Exception.PredefinedIntegrationMethod.BaseMethodNotExisting"), childMethod.BaseDocumentName, childMethod.Name),  parentDocument.GetPath(".", "Name"));
						continue;
					}
					ReloadPredefinedIntegrationMethod(parentDocument, baseMethod, childMethod);
				}
			}
		}

		private void ReloadPredefinedIntegrationMethod(DocumentBase parentDocument, IntegrationMethodInfo baseMethod, IntegrationMethodInfo childMethod)
		{
			// The checks run in order and stop at the first problem. Only that problem is logged,
			// and only the flag it concerns is cleared.
			if (!baseMethod.IsConfigured)
			{
				childMethod.IsConfigured = false;
				AppendLogEntry(AisLogLevel.Error, 
					String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.BaseMethodNotConfiguredAndChangeConfigured"), baseMethod.Name, childMethod.Name), 
					parentDocument.GetPath(".", "Name"));
				return;
			}

			if (!baseMethod.IsReferencing)
			{
				childMethod.IsReferencing = false;
				AppendLogEntry(AisLogLevel.Error, 
					String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.BaseMethodNotReferencingAndChangeReferencing"), baseMethod.Name, childMethod.Name), 
					parentDocument.GetPath(".", "Name"));

				return;
			}

			// The signature is checked structurally only. Constant values are not validated during
			// reload.
			if(!CheckPredefinedIntegrationMethod(baseMethod, childMethod, true, false, false))
			{
				childMethod.IsReferencing = false;
				AppendLogEntry(AisLogLevel.Error, 
					String.Format(AisRes.GetString("Exception.PredefinedIntegrationMethod.DifferentSignature"), baseMethod.Name, childMethod.Name), 
					parentDocument.GetPath(".", "Name"));
				return;
			}

			foreach(InvocationInfo curChildInvocation in childMethod.InvocationInfos)
			{
				IntegrationParameterInfo basePara = baseMethod.IntegrationParameterInfos.FindDocumentWithName(curChildInvocation.Name) as IntegrationParameterInfo;
				if (basePara != null)
				{
					// The stored constant type, display type and position must still match the
					// base parameter. A changed dynamic base method therefore invalidates the
					// derived method.
					if (!curChildInvocation.ConstantType.Equals(basePara.TypeAssemblyQualifiedName))
					{
						childMethod.IsReferencing = false;
						AppendLogEntry(AisLogLevel.Error, 
							String.Format(AisRes.GetString("Exception.PredefinedIntegrationMethod.DifferentSignature"), baseMethod.Name, childMethod.Name), 
							parentDocument.GetPath(".", "Name"));
						return;
					}

					if (curChildInvocation.TypeFullName != basePara.TypeFullName)
					{
						childMethod.IsReferencing = false;
						AppendLogEntry(AisLogLevel.Error, 
							String.Format(AisRes.GetString("Exception.PredefinedIntegrationMethod.DifferentSignature"), baseMethod.Name, childMethod.Name), 
							parentDocument.GetPath(".", "Name"));
						return;
					}

					if (curChildInvocation.BaseParameterPosition != basePara.Position)
					{
						childMethod.IsReferencing = false;
						AppendLogEntry(AisLogLevel.Error, 
							String.Format(AisRes.GetString("Exception.PredefinedIntegrationMethod.DifferentSignature"), baseMethod.Name, childMethod.Name),
							parentDocument.GetPath(".", "Name"));
						return;
					}

					// An inactive constant is only a warning. It marks the method not configured
					// but keeps checking the remaining invocations.
					if (!curChildInvocation.ConstValueActive)
					{
						childMethod.IsConfigured = false;
						AppendLogEntry(AisLogLevel.Warning, 
							String.Format(AisRes.GetString("Exception.PredefinedIntegrationMethod.ConstValueInactive"), childMethod.Name, curChildInvocation.Name), 
							parentDocument.GetPath(".", "Name"));
					}
				}
				else
				{
					childMethod.IsReferencing = false;
					AppendLogEntry(AisLogLevel.Error, 
						String.Format(AisRes.GetString("Exception.PredefinedIntegrationMethod.DifferentSignature"), baseMethod.Name, childMethod.Name), 
						parentDocument.GetPath(".", "Name"));
					return;
				}
			}
		}

		/// <summary>
		/// Returns false on the first failed rule, or throws instead when throwException is true.
		/// With doBaseMethodCheck false, baseMethod is never read, so callers may pass null.
		/// </summary>
		private bool CheckPredefinedIntegrationMethod(IntegrationMethodInfo baseMethod, IntegrationMethodInfo childMethod, bool doBaseMethodCheck, bool doConstValueCheck, bool throwException)
		{
			// check, if numbers of parameters corresponds
			// if these methods should be checked during update and save, than the following statements 
			// are true (assuming, it is a well configured parent integration method)

			// all InvocationInfos of the child method number of impotant integrationParamterInfos
			//		+ normal InvocationInfos across the whole child methods = 
			//		all integrationParamterInfos from the parent method (if the prant method isn't a predefined integration method)
			// else this number is equals to the number of integration parameters of the base method

			// The previous check ensures, that the invocation infos contain no more entries as the
			// IntegrationParameterInfos list.

			if (doBaseMethodCheck)
			{
				// The child needs one invocation info per base parameter entry that is not the
				// return value. For example, a base with 3 parameters and a return value requires
				// 3 invocation infos.
				int baseInvocationCount = 0;
				foreach (IntegrationParameterInfo baseParameter in baseMethod.IntegrationParameterInfos)
				{
					if (!baseParameter.IsRetval)
						baseInvocationCount++;
				}
				if (childMethod.InvocationInfos.Count != baseInvocationCount)
				{
					if (throwException)
					{
						throw new System.ArgumentException(String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.NotWellConfigured"), childMethod.Name, baseMethod.Name));
					}
					return false;
				}

				//second Full-Equality-Check : additional entries to the child method
				// have to be invocation infos
				int noOfParameter = 0;
				foreach( InvocationInfo childInvocationInfo in childMethod.InvocationInfos )
				{
					if(childInvocationInfo.InvocationType == InvocationType.LiteralBased)
					{
						noOfParameter++;
					}
				}
				// Literal invocations plus the child's own parameter entries must equal the base's
				// parameter count. For example, a base with 4 entries and a child with 3 allows
				// exactly 1 literal.
				if(noOfParameter + childMethod.IntegrationParameterInfos.Count - 1 != baseMethod.IntegrationParameterInfos.Count - 1)
				{
					if(throwException)
					{
						throw new System.ArgumentException(String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.NotWellConfigured"), childMethod.Name, baseMethod.Name));
					}
					return false;
				}
			}

			//Third check, if all invocation infos are represented as parameters and
			//do not have to be represented as invocation infos
			IntegrationParameterInfo baseParameterInfo = null;
			foreach(IntegrationParameterInfo childParameterInfo in childMethod.IntegrationParameterInfos)
			{
				if (doBaseMethodCheck)
				{
					baseParameterInfo = baseMethod.IntegrationParameterInfos.FindDocumentWithName(childParameterInfo.Name) as IntegrationParameterInfo;

					if(baseParameterInfo == null)
					{
						if(throwException) 
						{
							throw new System.ArgumentException(String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.NotWellConfigured.ParameterMissingInBaseMethod"), 
								childMethod.Name, baseMethod.Name, childParameterInfo.Name));
						}

						return false;
					}
					if (baseParameterInfo.TypeAssemblyQualifiedName != childParameterInfo.TypeAssemblyQualifiedName)
					{
						if(throwException) 
						{
							throw new System.ArgumentException(String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.NotWellConfigured.ParameterTypeNotAccepted"), 
								childMethod.Name, baseMethod.Name, childParameterInfo.Name, baseParameterInfo.TypeAssemblyQualifiedName));
						}

						return false;
					}
				}

				// Every non-return parameter of the child must also appear as a pass-through
				// invocation with the same name.
				if( ! childParameterInfo.IsRetval )
				{
					InvocationInfo invocationInfo = childMethod.InvocationInfos.FindDocumentWithName(childParameterInfo.Name) as InvocationInfo;

					if( invocationInfo == null || invocationInfo.InvocationType != InvocationType.Passthru )
					{
						if(throwException) 
						{
							throw new System.ArgumentException(String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.NotWellConfigured.EntryMissingInInvocationInfos"), childParameterInfo.Name, childMethod.Name));
						}
						
						return false;
					}
				}
			}

			InvocationInfo baseInvocationInfo = null;

			//fourth check, check invocation infos
			foreach (InvocationInfo childInvocationInfo in childMethod.InvocationInfos)
			{
				if (doBaseMethodCheck)
				{
					baseParameterInfo = baseMethod.IntegrationParameterInfos.FindDocumentWithName(childInvocationInfo.Name) as IntegrationParameterInfo;

					if(baseParameterInfo == null)
					{
						if(throwException) 
						{
							throw new System.ArgumentException(String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.NotWellConfigured.EntryMissingInParentIntegrationParameterInfos"), 
								childMethod.Name, childInvocationInfo.Name));
						}

						return false;
					}

					if(baseMethod.IsPredefined)
					{
						baseInvocationInfo = baseMethod.InvocationInfos.FindDocumentWithName(childInvocationInfo.Name) as InvocationInfo;

						if(baseInvocationInfo == null)
						{
							if(throwException) 
							{
								throw new System.ArgumentException(String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.NotWellConfigured.EntryMissingInParentInvocationInfos"), 
									childMethod.Name, childInvocationInfo.Name));
							}

							return false;
						}
					}
				}

				// A pass-through invocation is valid only if it has a matching parameter. It skips
				// the remaining checks for this entry.
				if (childInvocationInfo.InvocationType == InvocationType.Passthru)
				{
					//if parameter is available as an integration parameter info it is ok
					if(childMethod.IntegrationParameterInfos.FindDocumentWithName(childInvocationInfo.Name) as IntegrationParameterInfo != null)
						continue;
	
					if(throwException) 
					{
						throw new System.ArgumentException(String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.NotWellConfigured.EntryMissingInIntegrationInfos"), childInvocationInfo.Name, childMethod.Name));
					}

					return false;
				}
				// ok, the child method contains an invocation info for this position, also
				// the parent method declares this parameter, so that has to be an IntegrationParameterInfo
				//and not an InvocationInfo

				if(childMethod.IntegrationParameterInfos.FindDocumentWithName(childInvocationInfo.Name) != null)
				{
					if(throwException) 
					{
						throw new System.ArgumentException(String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.NotWellConfigured.EntryInIntegrationMethodInfosNotAllowed"), 
							childMethod.Name, childInvocationInfo.Name));
					}

					return false;
				}

				//check, if correspondenting parameter in parent method is a constant parameter -> no change permitted
				if (doBaseMethodCheck)
				{
					// baseInvocationInfo was set in the first base-check block for this same
					// entry. That happens only when the base is predefined, which the first
					// operand guards.
					if(baseMethod.IsPredefined && baseInvocationInfo.InvocationType == InvocationType.LiteralBased)
					{
						if(throwException) 
						{
							throw new System.ArgumentException(String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.NotWellConfigured.BaseParameterIsConstant"), childInvocationInfo.Name, childMethod.Name, baseMethod.Name));
						}

						return false;
					}

					// A return value cannot be given a constant.
					if(baseParameterInfo.IsRetval)
					{
						if(throwException)
						{
							throw new System.ArgumentException(String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.ParameterIsReturnParameterCannotBeSet"), childInvocationInfo.Name));
						}

						return false;
					}

					// parameter does not exsist in parent method, so we don't bother about type
					Type constantType = Type.GetType(baseParameterInfo.TypeAssemblyQualifiedName); 
					if(!InvocationInfoHelper.IsSupportedConstantType(constantType))
					{
						if(throwException) 
						{
							throw new System.ArgumentException(String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.ParameterTypeNotAccepted"), constantType.FullName, childInvocationInfo.Name));
						}

						return false;
					}
				}

				//check const type an constValue
				if(doConstValueCheck)
				{
					// The constant value is validated only while it is active. An inactive
					// constant passes unchecked.
					if (childInvocationInfo.ConstValueActive)
					{
						if(!InvocationInfoHelper.ValidateConstValue(childInvocationInfo))
						{
							if (throwException) 
							{
								throw new System.ArgumentException(String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.ConstantValueNotValid"), 
									childInvocationInfo.ConstValue, childInvocationInfo.Name, childMethod.Name));
							}

							return false;
						}
					}
				}
			}

			// Custom positions must cover 0 to Count-1 without gaps. For example, 3 invocations
			// need positions 0, 1 and 2.
			for(int position = 0; position < childMethod.InvocationInfos.Count; position++)
			{
				InvocationInfo curInvocation = childMethod.InvocationInfos.FindInvocationInfoWithCustomPosition(position);

				if (curInvocation == null)
				{
					if(throwException) 
					{
						throw new System.ArgumentException("The 'custom position' check failed.");
					}

					return false;
				}
			}
			
			//all checks were successful
			return true;
		}

		/// <summary>
		/// Gets a collection of integration method infos by a parent document.
		/// </summary>
		/// <param name="parentDocument">Name of the parent docuemnt the integration method informations should be queried from.</param>
		/// <param name="throwException">True, if exception should be thrown if no methods are available, false if null should be returned instead.</param>
		/// <returns>Collection of integration method infos.</returns>
		/// <exception cref="System.ArgumentException">Thrown if method or model for the integration method informations in the configuration document is not available.</exception>
		protected IntegrationMethodInfos GetIntegrationMethods(DocumentBase parentDocument, bool throwException)
		{
			IntegrationMethodInfos methods = parentDocument["IntegrationMethodInfos"] as IntegrationMethodInfos;

			if (methods == null)
			{
				if (throwException)
				{
					throw new ArgumentException(string.Format(AisRes.GetString("Exception.IntegrationMethod.NotSupported"), parentDocument.GetType().FullName));
				}
			}

			return methods;
		}

		/// <summary>
		/// Checks, if the given parent is configured with predefined integration methods.
		/// </summary>
		/// <param name="parentDocument">The configuration object the check should run ontop.</param>
		/// <returns>Returns true, if at least one predefined integration method is configured.</returns>
		/// <exception cref="System.ArgumentException">Thrown if method or model for the integration method informations in the configuration document is not available.</exception>
		protected bool HasPredefinedIntegrationMethods(DocumentBase parentDocument)
		{
			IntegrationMethodInfos methods = GetIntegrationMethods(parentDocument, false); 

			if (methods != null)
			{
				foreach(IntegrationMethodInfo method in methods)
				{
					if (method.IsPredefined)
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Gets an instance of the LANSANIA.Server.Definition.Models.IntegrationMethodInfo class from an 
		/// LANSANIA.Server.Definition.Models.DocumentBase matching the given method name.
		/// </summary>
		/// <param name="documentBase">The LANSANIA.Server.Definition.Models.DocumentBase the method should be found within.</param>
		/// <param name="methodName">The name of the method to be found.</param>
		/// <param name="throwException">true, if an exception should be thrown if the required method was not found, otherwise false and null will be returned.</param>
		/// <returns>An instance of the LANSANIA.Server.Definition.Models.IntegrationMethodInfo class.</returns>
		/// <exception cref="System.ArgumentException">Thrown if the method does not exist.</exception>
		protected IntegrationMethodInfo GetIntegrationMethod(DocumentBase documentBase, string methodName, bool throwException)
		{
			IntegrationMethodInfos methods = GetIntegrationMethods(documentBase, throwException);

			return GetIntegrationMethod(methods, methodName, throwException);
		}

		/// <summary>
		/// Gets an instance of the LANSANIA.Server.Definition.Models.IntegrationMethodInfo class from the LANSANIA.Server.Definition.Models.IntegrationMethodInfos that has the given method name.
		/// </summary>
		/// <param name="methods">The LANSANIA.Server.Definition.Models.IntegrationMethodInfos to be queried for the given method name.</param>
		/// <param name="methodName">The name of the method to be found.</param>
		/// <param name="throwException">true, if an exception should be thrown if the required method was not found, otherwise false and null will be returned.</param>
		/// <returns>An instance of the LANSANIA.Server.Definition.Models.IntegrationMethodInfo class.</returns>
		/// <exception cref="System.ArgumentException">Thrown if the method does not exist.</exception>
		protected IntegrationMethodInfo GetIntegrationMethod(IntegrationMethodInfos methods, string methodName, bool throwException)
		{
			IntegrationMethodInfo retVal = methods == null ? null : methods.FindDocumentWithName(methodName) as IntegrationMethodInfo;

			if (retVal == null)
			{
				if (throwException)
				{
					throw new ArgumentException(string.Format(AisRes.GetString("Exception.IntegrationMethod.NotExisting"), methodName));
				}
			}

			return retVal;
		}

		/// <summary>
		/// Gets an instance of the LANSANIA.Server.Definition.Models.IntegrationMethodInfo class from an 
		/// LANSANIA.Server.Definition.Models.DocumentBase matching the given method name.
		/// The method will be thrown an exception, if the method which should be found does not exist or is not predefined.
		/// </summary>
		/// <param name="documentBase">The LANSANIA.Server.Definition.Models.DocumentBase the method should be queried from.</param>
		/// <param name="methodName">The name of the method to be found.</param>
		/// <param name="throwException">true, if an exception should be thrown if the required method was not found, otherwise false and null will be returned.</param>
		/// <returns>An instance of the LANSANIA.Server.Definition.Models.IntegrationMethodInfo class.</returns>
		/// <exception cref="System.ArgumentException">Thrown if the method does not exist.</exception>
		protected IntegrationMethodInfo GetPredefinedIntegrationMethod(DocumentBase documentBase, string methodName, bool throwException)
		{
			IntegrationMethodInfos methods = GetIntegrationMethods(documentBase, throwException);

			return GetPredefinedIntegrationMethod(methods, methodName, throwException);
		}

		/// <summary>
		/// Gets an instance of the LANSANIA.Server.Definition.Models.IntegrationMethodInfo class from the LANSANIA.Server.Definition.Models.IntegrationMethodInfos that has the given method name.
		/// The method will be thrown an exception, if the method which should be found does not exist or is not predefined.
		/// </summary>
		/// <param name="methods">The LANSANIA.Server.Definition.Models.IntegrationMethodInfos to be queried for the given method name.</param>
		/// <param name="methodName">The name of the method to be found.</param>
		/// <param name="throwException">true, if an exception should be thrown if the required method was not found, otherwise false and null will be returned.</param>
		/// <returns>An instance of the LANSANIA.Server.Definition.Models.IntegrationMethodInfo class.</returns>
		/// <exception cref="System.ArgumentException">Thrown if the method does not exist.</exception>
		protected IntegrationMethodInfo GetPredefinedIntegrationMethod(IntegrationMethodInfos methods, string methodName, bool throwException)
		{
			IntegrationMethodInfo retVal = methods.FindDocumentWithName(methodName) as IntegrationMethodInfo;

			if (retVal == null)
			{
				if (throwException)
				{
					throw new ArgumentException(string.Format(AisRes.GetString("Exception.IntegrationMethod.NotExisting"), methodName));
				}
			}

			if (retVal != null && ! retVal.IsPredefined)
			{
				// This throws for a non-predefined method even when throwException is false.
				throw new ArgumentException(string.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.IsNotPredefinableMethod"), methodName));
			}
			return retVal;
		}

		/// <summary>
		/// Creates a new predefined method info from the documentBase corresponding to the given method but without the integration parameter infos.
		/// </summary>
		/// <param name="documentBase">LANSANIA.Server.Definition.Model.DocumentBase from which to retrieve the new integration methodInfo.</param>
		/// <param name="newMethod">The method with the changed data.</param>
		/// <param name="fast">If true, do not create IDs.</param>
		/// <returns>A predefined integration method info with property values corresponding to the given method info.</returns>
		internal IntegrationMethodInfo CreateParameterlessIntegrationMethodInfo(DocumentBase documentBase, IntegrationMethodInfo newMethod, bool fast)
		{
			DateTime currentDateTime;

			IntegrationMethodInfo retVal = new IntegrationMethodInfo();
			retVal.Name = newMethod.Name ;
			retVal.ComponentName = integrationMethodComponentName;
			retVal.DisplayName = newMethod.DisplayName;
			retVal.Description = newMethod.Description;
			retVal.OperationSemantics = newMethod.OperationSemantics;
			
			retVal.AssemblyName = documentBase.AssemblyName;
			retVal.AssemblyType = documentBase.AssemblyType;

			currentDateTime = DateTime.UtcNow;
			retVal.DateCreated = currentDateTime;
			retVal.DateModified = currentDateTime;

			return retVal;
		}

		/// <summary>
		/// Creats a new instance of the LANSANIA.Server.Definition.Models.IntegrationMethodInfos used for this service.
		/// </summary>
		/// <returns>An instance of the LANSANIA.Server.Definition.Models.IntegrationMethodInfos used for this service.</returns>
		protected virtual IntegrationMethodInfos CreateNewIntegrationMethodInfosInstance()
		{
			return new IntegrationMethodInfos();
		}

		/// <summary>
		/// Merges <paramref name="integrationMethodInfo"/> with the instance of the LANSANIA.Server.Definition.Service.AssemblySource.AssemblyComponentMethodInfo given.
		/// </summary>
		/// <param name="assemblyComponentMethodProxy">The LANSANIA.Server.Definition.Service.AssemblySource.Proxies.AssemblyComponentMethodProxy the given instance of the LANSANIA.Server.Definition.Models.IntegrationMethodInfo class should be merged with.</param>
		/// <param name="assemblyComponentProxy">The LANSANIA.Server.Definition.Models.AssemblyComponentProxy the given instance of the LANSANIA.Server.Definition.Service.AssemblySource.Proxies.AssemblyComponentMethodProxy class belongs to.</param>
		/// <param name="integrationMethodInfo">The IntegrationMethodInfo the AssemblyComponentMethodInfo's informations should be copied to.</param>
		protected virtual void MergeNewIntegrationMethodInfo(AssemblyComponentMethodProxy assemblyComponentMethodProxy, AssemblyComponentProxy assemblyComponentProxy, IntegrationMethodInfo integrationMethodInfo)
		{
			AssemblyComponentMethodInfo assemblyComponentMethodInfo = assemblyComponentMethodProxy.Info;

			integrationMethodInfo.Name = assemblyComponentMethodInfo.Name;
			integrationMethodInfo.ComponentName = integrationMethodComponentName;
			integrationMethodInfo.DisplayName = assemblyComponentMethodInfo.DisplayName;
			integrationMethodInfo.Description = assemblyComponentMethodInfo.Description;
			integrationMethodInfo.AssemblyName = assemblyComponentProxy.AssemblyName;
			integrationMethodInfo.AssemblyType = assemblyComponentProxy.AssemblyProxy.AssemblyType;
			integrationMethodInfo.OperationSemantics = assemblyComponentMethodInfo.OperationSemantics;
			integrationMethodInfo.IsPredefined = false;
			integrationMethodInfo.BaseDocumentName = null;
			integrationMethodInfo.DateCreated = DateTime.UtcNow;
			integrationMethodInfo.DateModified = DateTime.UtcNow;

			// A method without parameters keeps whatever IntegrationParameterInfos the new element
			// already had.
			if (assemblyComponentMethodInfo.AssemblyComponentParameterInfos != null && assemblyComponentMethodInfo.AssemblyComponentParameterInfos.Count > 0)
			{
				integrationMethodInfo.IntegrationParameterInfos = new IntegrationParameterInfos();
				foreach(AssemblyComponentParameterInfo assemblyComponentParameterInfo in assemblyComponentMethodInfo.AssemblyComponentParameterInfos)
				{
					IntegrationParameterInfo integrationParameterInfo = new IntegrationParameterInfo();

					integrationParameterInfo.Name = assemblyComponentParameterInfo.Name;
					integrationParameterInfo.ComponentName = integrationParameterComponentName;
					integrationParameterInfo.DisplayName = assemblyComponentParameterInfo.Name;
					integrationParameterInfo.Description = assemblyComponentParameterInfo.Description;
					integrationParameterInfo.TypeFullName = assemblyComponentParameterInfo.TypeFullName;
					integrationParameterInfo.TypeAssemblyQualifiedName = assemblyComponentParameterInfo.TypeAssemblyQualifiedName;
					integrationParameterInfo.AssemblyType = AssemblyType.System.ToString();
					integrationParameterInfo.IsIn = assemblyComponentParameterInfo.IsIn;
					integrationParameterInfo.IsOut = assemblyComponentParameterInfo.IsOut;
					integrationParameterInfo.IsRetval = assemblyComponentParameterInfo.IsRetval;
					integrationParameterInfo.Position = assemblyComponentParameterInfo.Position;

					integrationMethodInfo.IntegrationParameterInfos.Add(integrationParameterInfo);
				}
			}
		}

		/// <summary>
		/// Checks if the name is valid. It is not allowed to have empty names ore other invalid
		/// characters in the name.
		/// </summary>
		/// <param name="name">The name to be checked.</param>
		/// <returns>True if the name is valid, false otherwise.</returns>
		protected bool IsNameValid(string name)
		{
			// Name rules are delegated to the component services of the server.
			return coreCollaborationServer.ComponentServices.ValidateComponentName(name);
		}

		/// <summary>
		/// Checks if the display name is valid.  Display names are limited in size based on the maxDisplayNameLength.
		/// </summary>
		/// <param name="displayName">The display name to be checked.</param>
		/// <returns>True if the display name is valid, false otherwise.</returns>
		protected bool IsDisplayNameValid(string displayName)
		{
			// A null display name counts as valid. Only the length is limited, up to 80
			// characters.
			return ( displayName == null || displayName.Length <= maxDisplayNameLength);
		}

		/// <summary>
		/// Reorders the collection so every base method comes before the methods derived from it.
		/// Add, update, rename and delete all call this before saving, so the saved list keeps that
		/// order.
		/// </summary>
		private void TopSortIntegrationMethods(IntegrationMethodInfos integrationMethodInfos)
		{
			//change method order - the base methods are infront of the referenced integration methods
			IntegrationMethodInfo[,] adjMatrix = CreateAdjMatrix(integrationMethodInfos);
			CreateTopOrder(integrationMethodInfos, adjMatrix);
		}

		/// <summary>
		/// Builds an n-by-n matrix over the collection in its current order. Indexes here must stay
		/// aligned with integrationMethodInfos[i] in CreateTopOrder and TopSort, so the collection
		/// must not change between building the matrix and sorting.
		/// </summary>
		private IntegrationMethodInfo[,] CreateAdjMatrix(IntegrationMethodInfos originalMethodCollection)
		{
			int length = originalMethodCollection.Count;
			IntegrationMethodInfo[,] adjMatrix = new IntegrationMethodInfo[length,length];

			int lineIndex = 0;
			int colIndex;

			IntegrationMethodInfo integrationMethodInfo;
			foreach(object entryObject in originalMethodCollection)
			{
				integrationMethodInfo = (IntegrationMethodInfo)entryObject;

				colIndex = 0; 
				foreach(IntegrationMethodInfo entry in originalMethodCollection)
				{	
					// Row = base method, column = method derived from it. If method A (index 0) is
					// the base of method B (index 2), then adjMatrix[0, 2] holds B. A method whose
					// BaseDocumentName matches no name in the collection gets no entry at all.
					if(integrationMethodInfo.Name.Equals(entry.BaseDocumentName))
					{
						adjMatrix[lineIndex, colIndex] = entry;	 // if method refers to other method
					}
					colIndex++;
				}
				lineIndex++;
			}
			return adjMatrix;
		}

		private void CreateTopOrder(IntegrationMethodInfos integrationMethodInfos, IntegrationMethodInfo[,] adjMatrix)
		{
			bool rootMethod = false;
			ArrayList sortedMethodNames;

			// The matrix is always square, so its side is the square root of its cell count. For
			// example, 5 methods give 25 cells and a side of 5.
			int rowCount = Convert.ToInt32(Math.Sqrt(adjMatrix.Length));
			sortedMethodNames = new ArrayList(integrationMethodInfos.Count);

			int[] referenceFlags = new int[rowCount];

			//list with method references
			for(int i = 0; i < rowCount; i++)
			{
				rootMethod = true;
				for(int j = 0; j < rowCount; j++)
				{
					// An empty column means no method in the collection is the base of method i,
					// so it is a root. It is emitted first, followed by its descendants.
					if(adjMatrix[j,i] != null)
					{
						rootMethod = false;
						break;
					}
				}
				if(rootMethod)
				{
					rootMethod = false;
					referenceFlags[i] = 1;
					sortedMethodNames.Add(integrationMethodInfos[i].Name);
					TopSort(adjMatrix, sortedMethodNames, referenceFlags, i, integrationMethodInfos);
				}
			}

			//change order of methods list by given method order in sortedMethodNames
			int newIndex;
			IntegrationMethodInfo tempMethodInfo;

			// Swaps each method into the slot given by its position in sortedMethodNames.
			// sortedMethodNames must contain every method name. A name that was never added gives
			// IndexOf = -1.
			for(int i=0; i<integrationMethodInfos.Count; i++)
			{
				newIndex = sortedMethodNames.IndexOf(integrationMethodInfos[i].Name);
				if(newIndex != i)
				{
					tempMethodInfo = integrationMethodInfos[newIndex];
					integrationMethodInfos[newIndex] = integrationMethodInfos[i];
					integrationMethodInfos[i] = tempMethodInfo;
				}
			}
		}

		private void TopSort(IntegrationMethodInfo[,] adjMatrix, ArrayList sortedMethodNames, int[] referenceFlags, int line, IntegrationMethodInfos originalMethodCollection)
		{
			bool rootMethod = false;
			bool addNewName = true;
			int rowCount = Convert.ToInt32(Math.Sqrt(adjMatrix.Length));

			for(int j=0; j < rowCount; j++)
			{
				if(adjMatrix[line,j] != null)
				{
					rootMethod = true;
					for(int i=0; i<rowCount; i++)
					{
						// A derived method j is flagged as placed only when every row that
						// references it (each of its bases) is already flagged. Its name is
						// therefore added after all of its bases.
						if(referenceFlags[i] == 0 && adjMatrix[i,j] != null)
						{
							rootMethod = false;
							break;
						}
					}
					if(rootMethod)
					{
						referenceFlags[j] = 1;
						addNewName = true;
						// A method reached along several paths could otherwise be listed twice.
						// The recursion below still runs for it each time.
						if(sortedMethodNames.Contains(originalMethodCollection[j].Name))
						{
							addNewName = false;
						}
					}
					if(addNewName)
					{
						sortedMethodNames.Add(originalMethodCollection[j].Name);
					}
					TopSort(adjMatrix, sortedMethodNames, referenceFlags, j, originalMethodCollection);
				}
			}
		}

		internal void AddIntegrationMethodInfos(DocumentBase parentDocument, AssemblyComponentProxy assemblyComponentProxy)
		{
			// Documents without the property, or components without methods, are left untouched.
			if  (! parentDocument.HasProperty("IntegrationMethodInfos") 
				|| assemblyComponentProxy.AssemblyComponentMethods == null 
				|| assemblyComponentProxy.AssemblyComponentMethods.Count <= 0)
			{
				return;
			}

			IntegrationMethodInfos childIntegrationMethodInfos = CreateNewIntegrationMethodInfosInstance();
			IntegrationMethodInfo childIntegrationMethodInfo;
			foreach(AssemblyComponentMethodProxy assemblyComponentMethodProxy in assemblyComponentProxy.AssemblyComponentMethods)
			{
				childIntegrationMethodInfo = childIntegrationMethodInfos.CreateElementInstance();
				MergeNewIntegrationMethodInfo(assemblyComponentMethodProxy, assemblyComponentProxy, childIntegrationMethodInfo);
				childIntegrationMethodInfos.Add(childIntegrationMethodInfo);
			}

			// Replaces the whole collection, discarding any previous entries.
			parentDocument["IntegrationMethodInfos"] = childIntegrationMethodInfos;
		}

		internal virtual IntegrationMethodInfos ReloadInfosWithoutSave(DocumentBase parentDocument)
		{
			IntegrationMethodInfos integrationMethodInfos = null;

			// Dynamic additions are detected by comparing the count before and after the merge.
			bool anyDynMethodAdded = false;
			// Documents without this property return null.
			if (parentDocument.HasProperty("IntegrationMethodInfos"))
			{
				integrationMethodInfos = GetIntegrationMethods(parentDocument, true);
				
				//step 1: populate the readonly attributes
				foreach(IntegrationMethodInfo curIntMethodInfo in integrationMethodInfos)
				{
					// These flags are reset on every reload. The steps below may clear them again
					// for methods that fail their checks.
					curIntMethodInfo.Service = this;
					curIntMethodInfo.IsReferencing = true;
					curIntMethodInfo.IsConfigured = parentDocument.IsConfigured;
				}

				//step 2: merge dynamic methods
				//also execute this step, if parent document integration method is not configured
				int noOfMethods;
				try
				{
					noOfMethods = integrationMethodInfos.Count;
					ReloadDynamicIntegrationMethodInfo(parentDocument, integrationMethodInfos);
					anyDynMethodAdded = (noOfMethods < integrationMethodInfos.Count);
				}
				catch(Exception ex)
				{
					//only save exception, but process to next steps
					AppendLogEntry(AisLogLevel.Error, "Could not add dynamic methods.", ex, parentDocument.GetPath(".", "Name"));
				}

				//check for the need of resort predefined methods
				if (anyDynMethodAdded && HasPredefinedIntegrationMethods(parentDocument))
				{
					TopSortIntegrationMethods(integrationMethodInfos);
				}

				//step 3: validate predefined methods (validation against new or updated dynamic base methods)
				try
				{
					ReloadPredefinedIntegrationMethodInfos(parentDocument, integrationMethodInfos);
				}
				catch(Exception ex)
				{
					//only save exception, but process to next steps
					AppendLogEntry(AisLogLevel.Error, "Could not validate (reload) predefined methods.", ex, parentDocument.GetPath(".", "Name")); 
				}
			}

			return integrationMethodInfos;
		}

		internal virtual IntegrationMethodInfos ReloadInfos(DocumentBase parentDocument)
		{
			IntegrationMethodInfos integrationMethodInfos = ReloadInfosWithoutSave(parentDocument);

			return integrationMethodInfos;
		}

		internal void ReloadDynamicIntegrationMethodInfo(DocumentBase parentDocument, IntegrationMethodInfos integrationMethodInfos)
		{
			ComponentBase component = null;
			DynamicMethodInfo[] dynamicMethodInfos = null;

			//Only if def. component derive from "Component" (has reference type and is not null) we can add custom methods
			//else the property Document will be null
			if (parentDocument.Reference != null && parentDocument.Reference is IDynamicMethods)
			{
				component = parentDocument.Reference as ComponentBase;

				//add new method infos
				if (component != null)
				{
					dynamicMethodInfos = (component as IDynamicMethods).GetDynamicMethods();
					AppendDynamicMethods(parentDocument, dynamicMethodInfos, integrationMethodInfos);
				}
			}
		}

		private IntegrationMethodInfos ReloadIntegrationMethodInfosImp(DocumentBase parentDocument)
		{
			return ReloadInfos(parentDocument);
		}

		private IntegrationMethodInfo GetIntegrationMethodImp(DocumentBase parentDocument, string methodName)
		{
			return GetIntegrationMethod(parentDocument, methodName, false);
		}

		/// <summary>
		/// Adds a predefined method to the parent document, adding the given method to this document, and base method
		/// information from existing name.
		/// </summary>
		/// <param name="parentDocument">The document that contains the collection of IntegrationMethodInfo that the new method should be added to.</param>
		/// <param name="childMethod">The method info that contains the new method information.  The BaseMethodInfoName must be assigned with an integration method info name that already exists in the documentBase.</param>
		/// <returns>A reference to the new IntegrationMethodInfo.</returns>
		private IntegrationMethodInfo AddPredefinedIntegrationMethodImp(DocumentBase parentDocument, IntegrationMethodInfo childMethod)
		{
			IntegrationMethodInfo baseMethod;

			//get documents
			baseMethod = GetIntegrationMethod(parentDocument, childMethod.BaseDocumentName, true);
			IntegrationMethodInfos methods = GetIntegrationMethods(parentDocument, true);

			//check base method state if configured and referencing
			if (!baseMethod.IsConfigured || ! baseMethod.IsReferencing)
			{
				throw new System.ArgumentException(String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.MethodAddFailedNotConfigured"), baseMethod.Name));
			}

			//check if new method has a name - this has to be ensured
			if (childMethod.Name == null)
			{
				throw new System.ArgumentException("childMethod.Name", AisRes.GetString("Exception.PredefinedIntegrationMethod.MethodInfoNameNull"));
			}

			//check method name validation
			if (!IsNameValid(childMethod.Name))
			{
				string methodNameExceptionMessage = String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.MethodNameInvalid"), childMethod.Name);
				throw new NamingConflictException(childMethod.Name, NamingConflictType.InvalidName, NameType.Name, methodNameExceptionMessage);
			}

			//check for exsting child method name
			if (methods.FindDocumentWithName(childMethod.Name) != null)
			{
				string methodNameExceptionMessage = String.Format(AisRes.GetString("Exception.PredefinedIntegrationMethod.MethodExists"), childMethod.Name);
				throw new NamingConflictException(childMethod.Name, NamingConflictType.NameAlreadyExists, NameType.Name, methodNameExceptionMessage);
			}

			//check method display name validation
			string displayName = (childMethod.DisplayName == null || childMethod.DisplayName.Length == 0) ? childMethod.Name : childMethod.DisplayName;

			//check method display name
			if (!IsDisplayNameValid(displayName))
			{
				string displayNameExceptionMessage = String.Format(AisRes.GetString("Exception.PredefinedIntegrationMethod.MethodDisplayNameInvalid"), displayName);
				throw new NamingConflictException(displayName, NamingConflictType.InvalidName, NameType.DisplayName, displayNameExceptionMessage);
			}

			//check for exsting method display name
			if (childMethod.DisplayName != null && childMethod.DisplayName.Length > 0)
			{
				IntegrationMethodInfo methodWithSameDisplayName  = methods.FindDocumentWithDisplayName(childMethod.DisplayName);
				if (methodWithSameDisplayName != null && methodWithSameDisplayName.Name != childMethod.Name)
				{
					string displayNameExceptionMessage = String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.MethodExistsWithDisplayName"), displayName);
					throw new NamingConflictException(childMethod.DisplayName, NamingConflictType.NameAlreadyExists, NameType.DisplayName, displayNameExceptionMessage);
				}
			}

			//check integration method settings and exclusivity of invocation infos and param infos
			CheckPredefinedIntegrationMethod(baseMethod, childMethod, true, true, true);

			//check parameter list integrity of parentMethod and childMethod
			DateTime currentDateTime = DateTime.UtcNow;
			childMethod.DisplayName = displayName;
			IntegrationMethodInfo newPredefinedMethod = CreateParameterlessIntegrationMethodInfo(parentDocument, childMethod, false);
			newPredefinedMethod.IsDynamic = false;
			newPredefinedMethod.BaseDocumentName = childMethod.BaseDocumentName;
			newPredefinedMethod.DateCreated = currentDateTime;
			newPredefinedMethod.DateModified = currentDateTime;
			newPredefinedMethod.IsPredefined = true;

			//add parameters known from parent method
			foreach(IntegrationParameterInfo childIntegrationParameter in childMethod.IntegrationParameterInfos)
			{
				// Parameter metadata is copied from the base, not from the caller. Only the name
				// comes from childMethod.
				IntegrationParameterInfo baseIntegrationParameter = baseMethod.IntegrationParameterInfos.FindDocumentWithName(childIntegrationParameter.Name) as IntegrationParameterInfo;

				IntegrationParameterInfo newIntegrationParameterInfo = new IntegrationParameterInfo();

				newIntegrationParameterInfo.Name = childIntegrationParameter.Name;
				newIntegrationParameterInfo.ComponentName = baseIntegrationParameter.ComponentName;
				newIntegrationParameterInfo.DisplayName = baseIntegrationParameter.DisplayName;
				newIntegrationParameterInfo.Description = baseIntegrationParameter.Description;
				newIntegrationParameterInfo.AssemblyName = baseIntegrationParameter.AssemblyName;
				newIntegrationParameterInfo.AssemblyType = baseIntegrationParameter.AssemblyType;
				newIntegrationParameterInfo.IsDynamic = false;
				newIntegrationParameterInfo.TypeFullName = baseIntegrationParameter.TypeFullName;
				newIntegrationParameterInfo.TypeAssemblyQualifiedName = baseIntegrationParameter.TypeAssemblyQualifiedName;
				newIntegrationParameterInfo.IsIn = baseIntegrationParameter.IsIn;
				newIntegrationParameterInfo.IsOut = baseIntegrationParameter.IsOut;
				newIntegrationParameterInfo.IsRetval = baseIntegrationParameter.IsRetval;
				newIntegrationParameterInfo.Position = baseIntegrationParameter.Position;
				newIntegrationParameterInfo.DateCreated = currentDateTime;
				newIntegrationParameterInfo.DateModified = currentDateTime;

				newPredefinedMethod.IntegrationParameterInfos.Add(newIntegrationParameterInfo);

			}

			//Populate information referenced from the predefined method
			foreach(InvocationInfo childInvocationInfo in childMethod.InvocationInfos)
			{
				IntegrationParameterInfo baseIntegrationParameter = baseMethod.IntegrationParameterInfos.FindDocumentWithName(childInvocationInfo.Name) as IntegrationParameterInfo;

				InvocationInfo newInvocationInfo = new InvocationInfo();

				newInvocationInfo.InvocationType = childInvocationInfo.InvocationType;

				// A constant value is copied only for literal invocations. A pass-through
				// invocation never stores one.
				if (newInvocationInfo.InvocationType == InvocationType.LiteralBased)
				{
					newInvocationInfo.ConstValue = childInvocationInfo.ConstValue;
				}
				
				newInvocationInfo.CustomPosition = childInvocationInfo.CustomPosition;
				newInvocationInfo.ConstValueActive = childInvocationInfo.ConstValueActive;

				newInvocationInfo.Name = childInvocationInfo.Name;
				// Type and position come from the base parameter, so reload can later compare them
				// against the base.
				newInvocationInfo.DisplayName = baseIntegrationParameter.DisplayName;
				newInvocationInfo.TypeFullName = baseIntegrationParameter.TypeFullName;
				newInvocationInfo.ConstantType = baseIntegrationParameter.TypeAssemblyQualifiedName;
				newInvocationInfo.BaseParameterPosition = baseIntegrationParameter.Position;
				newInvocationInfo.AssemblyType = "System";
				newInvocationInfo.ComponentName = "Invocation";
				newInvocationInfo.DateCreated = currentDateTime;
				newInvocationInfo.DateModified = currentDateTime;

				newPredefinedMethod.InvocationInfos.Add(newInvocationInfo);
			}

			//add method to parent method collection
			methods.Add(newPredefinedMethod);

			//sort methods ready for save to database (in order to have an array
			//accotding to it in the XML file <=> for easy traversing of the possibly referenced
			//method at code generation)
			TopSortIntegrationMethods(methods);

			//save to load configuration from database
			coreCollaborationServer.Save();

			//reload methods
			ReloadInfos(parentDocument);

			return newPredefinedMethod;
		}

		private IntegrationMethodInfo UpdatePredefinedIntegrationMethodImp(DocumentBase parentDocument, IntegrationMethodInfo updatedMethod)
		{
			//get document
			IntegrationMethodInfo originalMethod = GetPredefinedIntegrationMethod(parentDocument, updatedMethod.Name, true);
			IntegrationMethodInfos methods = GetIntegrationMethods(parentDocument, true);

			//check integration method state
			if (originalMethod.DateModified != updatedMethod.DateModified)
			{
				throw new SynchronizationConflictException(updatedMethod.DisplayName, SynchronizationConflictType.OutOfDate, "The integration method '" + originalMethod.Name + "' was already modified.");
			}

			//check method display name validation
			if (updatedMethod.DisplayName == null)
			{
				string displayNameExceptionMessage = String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.MethodDisplayNameInvalid"), updatedMethod.DisplayName);
				throw new NamingConflictException(updatedMethod.DisplayName, NamingConflictType.InvalidName, NameType.DisplayName, displayNameExceptionMessage);
			}

			//check method display name
			if (!IsDisplayNameValid(updatedMethod.DisplayName))
			{
				string displayNameExceptionMessage = String.Format( AisRes.GetString("Exception.PredefinedIntegrationMethod.MethodDisplayNameInvalid"), updatedMethod.DisplayName);
				throw new NamingConflictException(updatedMethod.DisplayName, NamingConflictType.InvalidName, NameType.DisplayName, displayNameExceptionMessage);
			}

			//check for exsting method display name
			if (updatedMethod.DisplayName.Length > 0)
			{
				IntegrationMethodInfo methodWithSameDisplayName = methods.FindDocumentWithDisplayName(updatedMethod.DisplayName);
				if (methodWithSameDisplayName != null && methodWithSameDisplayName.Name != updatedMethod.Name)
				{
					string displayNameExceptionMessage = String.Format(AisRes.GetString("Exception.PredefinedIntegrationMethod.MethodExistsWithDisplayName"), updatedMethod.DisplayName);
					throw new NamingConflictException(updatedMethod.DisplayName, NamingConflictType.NameAlreadyExists, NameType.DisplayName, displayNameExceptionMessage);
				}
			}

			//check integration method settings and exclusivity of invocation infos and param infos
			DateTime currentDateTime = DateTime.UtcNow;
			// Runs without a base method, so only the child's own consistency and constant values
			// are checked.
			CheckPredefinedIntegrationMethod(null, updatedMethod, false, true, true);

			// Change values to original integration methods
			 
			//change integration method display name
			if (originalMethod.Changes == null)
				originalMethod.Changes = new NameValueCollection();
			else
				originalMethod.Changes.Clear();

			if (originalMethod.DisplayName != updatedMethod.DisplayName)
			{
				originalMethod.HasChanged = true;
				originalMethod.Changes.Add("DisplayName", originalMethod.DisplayName);
				originalMethod.DisplayName = updatedMethod.DisplayName;
			}

			//change integration method description
			if (originalMethod.Description != updatedMethod.Description)
			{
				originalMethod.HasChanged = true;
				originalMethod.Changes.Add("Description", originalMethod.Description);
				originalMethod.Description = updatedMethod.Description;
			}

			//change integration method OperationSemantics
			if (originalMethod.OperationSemantics != updatedMethod.OperationSemantics)
			{
				originalMethod.HasChanged = true;
				originalMethod.Changes.Add("OperationSemantics", originalMethod.OperationSemantics.ToString());
				originalMethod.OperationSemantics = updatedMethod.OperationSemantics;
			}

			originalMethod.DateModified  = currentDateTime;

			//Populate information referenced from the updated method
			foreach(InvocationInfo updatedInvocationInfo in updatedMethod.InvocationInfos)
			{
				InvocationInfo originalInvocationInfo = originalMethod.InvocationInfos.FindDocumentWithName(updatedInvocationInfo.Name) as InvocationInfo;
				IntegrationParameterInfo originalIntegrationParameter = originalMethod.IntegrationParameterInfos.FindDocumentWithName(updatedInvocationInfo.Name) as IntegrationParameterInfo;

				if (updatedInvocationInfo.InvocationType == InvocationType.LiteralBased)
				{
					// Switching from pass-through to literal drops the matching parameter entry.
					if ( originalInvocationInfo.InvocationType == InvocationType.Passthru)
					{
						//delete integration parameter info, if literal should become from passthru
						originalMethod.IntegrationParameterInfos.Remove(originalIntegrationParameter);
						originalInvocationInfo.InvocationType = InvocationType.LiteralBased;
					}

					if (originalInvocationInfo.ConstValue != updatedInvocationInfo.ConstValue)
					{
						if (originalIntegrationParameter != null)
							originalIntegrationParameter.HasChanged = true;

						originalInvocationInfo.ConstValue = updatedInvocationInfo.ConstValue;
					}
				}
				else
				{
					// Switching from literal to pass-through takes the parameter entry from
					// updatedMethod and adds it to the stored method.
					if (originalInvocationInfo.InvocationType == InvocationType.LiteralBased)
					{
						//recreate integration parameter info, if literal should become passthru
						IntegrationParameterInfo updatedIntegrationParameter = updatedMethod.IntegrationParameterInfos.FindDocumentWithName(updatedInvocationInfo.Name) as IntegrationParameterInfo;
						originalMethod.IntegrationParameterInfos.Add(updatedIntegrationParameter);
						
						//reset values, becaus originalInvocationInfo is a lazy copy
						originalInvocationInfo.ConstValue = null;
						originalInvocationInfo.InvocationType = InvocationType.Passthru;
					}
				}

				originalInvocationInfo.ConstValueActive = updatedInvocationInfo.ConstValueActive;

				if (originalInvocationInfo.CustomPosition != updatedInvocationInfo.CustomPosition)
				{
					if (originalIntegrationParameter != null)
						originalIntegrationParameter.HasChanged = true;

					originalInvocationInfo.CustomPosition = updatedInvocationInfo.CustomPosition;
				}

				//update date modified properties of integration parameter info, if one of the parameter settings
				//was set to differ from the original parameter settings 
				if (originalIntegrationParameter != null && originalIntegrationParameter.HasChanged)
				{
					originalIntegrationParameter.HasChanged = false;
					originalIntegrationParameter.DateModified = currentDateTime;
				}
			}

			//change order of methods list by given method order in sortedMethodNames to have the
			//right order to process all (e.g. code generation
			TopSortIntegrationMethods(methods);

			//save to load configuration from database
			coreCollaborationServer.Save();

			//reload methods
			ReloadInfos(parentDocument);

			//clear changes
			foreach(IntegrationParameterInfo ipInfo in originalMethod.IntegrationParameterInfos)
			{
				if (ipInfo.HasChanged)
				{
					ipInfo.Changes.Clear();
					ipInfo.HasChanged = false;
				}
			}

			originalMethod.Changes.Clear();
			originalMethod.HasChanged = false;

			return originalMethod;
		}

		/// <summary>
		/// The actual implementation of renaming an integration method info.
		/// </summary>
		/// <param name="parentDocument">The LANSANIA.Server.Definition.Models.DocumentBase the predefined integration method should be queried from.</param>
		/// <param name="oldName">Old name of the integration method info.</param>
		/// <param name="newName">New name of the integration method info.</param>
		/// <returns>An instance of the LANSANIA.Server.Definition.Models.IntegrationMethodInfo class, specifying the updated integration method info.</returns>
		private IntegrationMethodInfo RenamePredefinedIntegrationMethodImp(DocumentBase parentDocument, string oldName, string newName)
		{
			//get document
			IntegrationMethodInfo originalMethod = GetPredefinedIntegrationMethod(parentDocument, oldName, true);
			IntegrationMethodInfos methods = GetIntegrationMethods(parentDocument, true);

			//check for the named method already uses this name
			if (originalMethod.Name.Equals(newName))
				return originalMethod;

			//check method name validation
			if (newName == null)
			{
				throw new System.ArgumentException("newName", AisRes.GetString("Exception.PredefinedIntegrationMethod.MethodInfoNameNull"));
			}

			if (!IsNameValid(newName))
			{
				string methodNameExceptionMessage = String.Format(AisRes.GetString("Exception.PredefinedIntegrationMethod.MethodNameInvalid"), newName);
				throw new NamingConflictException(newName, NamingConflictType.InvalidName, NameType.Name, methodNameExceptionMessage);
			}

			//check for exsting child method name
			if (methods.FindDocumentWithName(newName) != null)
			{
				string methodNameExceptionMessage = String.Format(AisRes.GetString("Exception.PredefinedIntegrationMethod.MethodExists"), newName);
				throw new NamingConflictException(newName, NamingConflictType.NameAlreadyExists, NameType.Name, methodNameExceptionMessage);
			}

			DateTime currentDateTime = DateTime.UtcNow;

			// Change values to original integration methods
			if (originalMethod.Changes == null)
				originalMethod.Changes = new NameValueCollection();
			else
				originalMethod.Changes.Clear();

			//change name of method info
			originalMethod.HasChanged = true;
			// The old name is kept in Changes until the save has completed.
			originalMethod.Changes.Add("Name", originalMethod.Name);
			originalMethod.Name = newName;

			//change date modified
			originalMethod.DateModified = currentDateTime;

			//change order of methods list by given method order in sortedMethodNames to have the
			//right order to process all (e.g. code generation
			TopSortIntegrationMethods(methods);

			//save to load configuration from database
			coreCollaborationServer.Save();

			//reload methods
			ReloadInfos(parentDocument);

			//clear changes
			originalMethod.Changes.Clear();
			originalMethod.HasChanged = false;

			return originalMethod;
		}

		private void DeletePredefinedIntegrationMethodImp(DocumentBase parentDocument, string methodName)
		{
			//get document
			IntegrationMethodInfo method = GetPredefinedIntegrationMethod(parentDocument, methodName, true);
			IntegrationMethodInfos methods = GetIntegrationMethods(parentDocument, true);

			//remove document from method collection
			methods.Remove(method);

			//change order of methods list by given method order in sortedMethodNames to have the
			//right order to process all (e.g. code generation
			TopSortIntegrationMethods(methods);

			//save to load configuration from database
			coreCollaborationServer.Save();

			//reload methods
			ReloadInfos(parentDocument);
		}

		#region IIntegrationMethodInfoServices Members

		IntegrationMethodInfos IIntegrationMethodInfoServices.ReloadIntegrationMethodInfos(string applicationName, string entityName, string parentName, ComponentType parentComponentType)
		{
			DocumentBase parentDocument = GetParentDocument(parentComponentType, applicationName, entityName, parentName);

			//reload methods and save them to a document
			IntegrationMethodInfos methods = ReloadIntegrationMethodInfosImp(parentDocument);

			return methods;
		}//IIntegrationMethodInfoServices.ReloadIntegrationMethodInfos

		IntegrationMethodInfo IIntegrationMethodInfoServices.GetIntegrationMethod(string applicationName, string entityName, string parentName, ComponentType parentComponentType, string methodName)
		{
			DocumentBase parentDocument = GetParentDocument(parentComponentType, applicationName, entityName, parentName);
			IntegrationMethodInfo method = GetIntegrationMethodImp(parentDocument, methodName);

			return method;
		}//IIntegrationMethodInfoServices.GetIntegrationMethod

		IntegrationMethodInfo IIntegrationMethodInfoServices.AddPredefinedIntegrationMethod(string applicationName, string entityName, string parentName, ComponentType parentComponentType, IntegrationMethodInfo method)
		{
			DocumentBase parentDocument = GetParentDocument(parentComponentType, applicationName, entityName, parentName);
			IntegrationMethodInfo methodCreated = AddPredefinedIntegrationMethodImp(parentDocument, method);

			return methodCreated;
		}

		IntegrationMethodInfo IIntegrationMethodInfoServices.UpdatePredefinedIntegrationMethod(string applicationName, string entityName, string parentName, ComponentType parentComponentType, IntegrationMethodInfo updatedMethod)
		{
			DocumentBase parentDocument = GetParentDocument(parentComponentType, applicationName, entityName, parentName);
			IntegrationMethodInfo methodCreated = UpdatePredefinedIntegrationMethodImp(parentDocument, updatedMethod);

			return methodCreated;
		}

		IntegrationMethodInfo IIntegrationMethodInfoServices.RenamePredefinedIntegrationMethod(string applicationName, string entityName, string parentName, ComponentType parentComponentType, string oldMethodName, string newMethodName)
		{
			DocumentBase parentDocument = GetParentDocument(parentComponentType, applicationName, entityName, parentName);
			IntegrationMethodInfo methodCreated = RenamePredefinedIntegrationMethodImp(parentDocument, oldMethodName, newMethodName);

			return methodCreated;
		}

		void IIntegrationMethodInfoServices.DeletePredefinedIntegrationMethod(string applicationName, string entityName, string parentName, ComponentType parentComponentType, string methodName)
		{
			DocumentBase parentDocument = GetParentDocument(parentComponentType, applicationName, entityName, parentName);
			DeletePredefinedIntegrationMethodImp(parentDocument, methodName);
		}

		#endregion

		#region IIntegrationMethodInfoServices Members - Overloading

		IntegrationMethodInfos IIntegrationMethodInfoServices.ReloadIntegrationMethodInfos(string applicationName, string entityName, string associationName, string parentName, ComponentType parentComponentType)
		{
			DocumentBase parentDocument = GetParentDocument(parentComponentType, applicationName, entityName, associationName, parentName);

			//reload methods and save them to a document
			IntegrationMethodInfos methods = ReloadIntegrationMethodInfosImp(parentDocument);

			return methods;
		}

		IntegrationMethodInfo IIntegrationMethodInfoServices.GetIntegrationMethod(string applicationName, string entityName, string associationName, string parentName, ComponentType parentComponentType, string methodName)
		{
			DocumentBase parentDocument = GetParentDocument(parentComponentType, applicationName, entityName, associationName, parentName);
			IntegrationMethodInfo method = GetIntegrationMethodImp(parentDocument, methodName);

			return method;
		}

		IntegrationMethodInfo IIntegrationMethodInfoServices.AddPredefinedIntegrationMethod(string applicationName, string entityName, string associationName, string parentName, ComponentType parentComponentType, IntegrationMethodInfo method)
		{
			DocumentBase parentDocument = GetParentDocument(parentComponentType, applicationName, entityName, associationName, parentName);
			IntegrationMethodInfo methodCreated = AddPredefinedIntegrationMethodImp(parentDocument, method);

			return methodCreated;
		}

		IntegrationMethodInfo IIntegrationMethodInfoServices.UpdatePredefinedIntegrationMethod(string applicationName, string entityName, string associationName, string parentName, ComponentType parentComponentType, IntegrationMethodInfo updatedMethod)
		{
			DocumentBase parentDocument = GetParentDocument(parentComponentType, applicationName, entityName, associationName, parentName);
			IntegrationMethodInfo methodCreated = UpdatePredefinedIntegrationMethodImp(parentDocument, updatedMethod);

			return methodCreated;
		}

		IntegrationMethodInfo IIntegrationMethodInfoServices.RenamePredefinedIntegrationMethod(string applicationName, string entityName, string associationName, string parentName, ComponentType parentComponentType, string oldMethodName, string newMethodName)
		{
			DocumentBase parentDocument = GetParentDocument(parentComponentType, applicationName, entityName, associationName, parentName);
			IntegrationMethodInfo methodCreated = RenamePredefinedIntegrationMethodImp(parentDocument, oldMethodName, newMethodName);

			return methodCreated;
		}

		void IIntegrationMethodInfoServices.DeletePredefinedIntegrationMethod(string applicationName, string entityName, string associationName, string parentName, ComponentType parentComponentType, string methodName)
		{
			DocumentBase parentDocument = GetParentDocument(parentComponentType, applicationName, entityName, associationName, parentName);
			DeletePredefinedIntegrationMethodImp(parentDocument, methodName);
		}

		#endregion

		internal DocumentBase GetParentDocument(ComponentType parentComponentType, params string[] parameters)
		{
			switch(parentComponentType)
			{
				case ComponentType.Journal:
					return GetJournalInfo(parameters);
				case ComponentType.Query:
					return GetQueryInfo(parameters);
				case ComponentType.Process:
					// A process is named by the parent name alone, the last of the names given.
					return GetProcessInfo(parameters[parameters.Length - 1]);
				default:
					// Any other component type yields null.
					return null;
			}
		}

		internal JournalInfo GetJournalInfo(params string[] parameters)
		{
			string pathTemplate = "ApplicationInfos/{0}/EntityInfos/{1}/JournalInfos/{2}";
			string associationPathTemplate = "ApplicationInfos/{0}/EntityInfos/{1}/AssociationInfos/{2}/JournalInfos/{3}";

			//get the instance
			if (parameters.Length == 3)
			{
				return coreCollaborationServer.JournalInfoServices.GetInfo(string.Format(pathTemplate, parameters)) as JournalInfo;
			}
			else if (parameters.Length == 4)
			{
				return coreCollaborationServer.JournalInfoServices.GetInfo(string.Format(associationPathTemplate, parameters)) as JournalInfo;
			}
			else
			{
				throw new ArgumentException("Component could not be found at '" + string.Join("/", parameters) + "'.", "path");
			}
		}

		internal QueryInfo GetQueryInfo(params string[] parameters)
		{
			string pathTemplate = "ApplicationInfos/{0}/EntityInfos/{1}/QueryInfos/{2}";
			string associationPathTemplate = "ApplicationInfos/{0}/EntityInfos/{1}/AssociationInfos/{2}/QueryInfos/{3}"; 

			//get the instance
			if (parameters.Length == 3)
			{
				return coreCollaborationServer.QueryInfoServices.GetInfo(string.Format(pathTemplate, parameters)) as QueryInfo;
			}
			else if (parameters.Length == 4)
			{
				return coreCollaborationServer.QueryInfoServices.GetInfo(string.Format(associationPathTemplate, parameters)) as QueryInfo;
			}
			else
			{
				throw new ArgumentException("Component could not be found at '" + string.Join("/", parameters) + "'.", "path");
			}
		}

		internal ServiceInfo GetServiceInfo(params string[] parameters)
		{
			string pathTemplate = "ApplicationInfos/{0}/EntityInfos/{1}/ServiceInfos/{2}";
			string associationPathTemplate = "ApplicationInfos/{0}/EntityInfos/{1}/AssociationInfos/{2}/ServiceInfos/{3}"; 

			//get the instance
			if (parameters.Length == 3)
			{
				return coreCollaborationServer.ServiceInfoServices.GetInfo(string.Format(pathTemplate, parameters)) as ServiceInfo;
			}
			else if (parameters.Length == 4)
			{
				return coreCollaborationServer.ServiceInfoServices.GetInfo(string.Format(associationPathTemplate, parameters)) as ServiceInfo;
			}
			else
			{
				throw new ArgumentException("Component could not be found at '" + string.Join("/", parameters) + "'.", "path");
			}
		}

		internal ReportletInfo GetReportletInfo(params string[] parameters)
		{
			string pathTemplate = "ApplicationInfos/{0}/EntityInfos/{1}/ReportletInfos/{2}";
			string associationPathTemplate = "ApplicationInfos/{0}/EntityInfos/{1}/AssociationInfos/{2}/ReportletInfos/{3}"; 

			//get the instance
			if (parameters.Length == 3)
			{
				return coreCollaborationServer.ReportletInfoServices.GetInfo(string.Format(pathTemplate, parameters)) as ReportletInfo;
			}
			else if (parameters.Length == 4)
			{
				return coreCollaborationServer.ReportletInfoServices.GetInfo(string.Format(associationPathTemplate, parameters)) as ReportletInfo;
			}
			else
			{
				throw new ArgumentException("Component could not be found at '" + string.Join("/", parameters) + "'.", "path");
			}
		}

		internal ProcessInfo GetProcessInfo(params string[] parameters)
		{
			string pathTemplate = "ProcessInfos/{0}"; 

			//get the instance
			if (parameters.Length == 1)
			{
				return coreCollaborationServer.ProcessInfoServices.GetInfo(string.Format(pathTemplate, parameters)) as ProcessInfo;
			}
			else
			{
				throw new ArgumentException("Component could not be found at '" + string.Join("/", parameters) + "'.", "path");
			}
		}

		#region IInfoServices Members (1) 

		/// <summary>
		/// These members forward the interface calls to the overloads below, which write to the
		/// server's log manager.
		/// </summary>
		void IInfoServices.AppendLogEntry(Adapter.Integration.LogEntryType logEntryType, string message, string path)
		{
			this.AppendLogEntry((LogLevel)logEntryType, message, path);
		}

		void IInfoServices.AppendLogEntry(Adapter.Integration.LogEntryType logEntryType, string message, string path, StringDictionary attributes)
		{
			this.AppendLogEntry((LogLevel)logEntryType, message, path, attributes);
		}

		void IInfoServices.AppendLogEntry(Adapter.Integration.LogEntryType logEntryType, string message, System.Exception exception, string path)
		{
			this.AppendLogEntry((LogLevel)logEntryType, message, exception, path);
		}

		void IInfoServices.AppendLogEntry(Adapter.Integration.LogEntryType logEntryType, string message, System.Exception exception, string path, StringDictionary attributes)
		{
			this.AppendLogEntry((LogLevel)logEntryType, message, exception, path, attributes);
		}

		void IInfoServices.AppendLogEntry(System.Exception exception, string message, string path)
		{
			this.AppendLogEntry(exception, message, path);
		}

		void IInfoServices.AppendLogEntry(System.Exception exception, string message, string path, StringDictionary attributes)
		{
			this.AppendLogEntry(exception, message, path, attributes);
		}

		#endregion IInfoServices Members 

		#region IMethodInfoServices Members (1) 

		internal virtual void AppendLogEntry(AisLogLevel logLevel, string message, string path)
		{
			coreCollaborationServer.LogManager.Append(logLevel, message, path);
		}

		internal virtual void AppendLogEntry(AisLogLevel logLevel, string message, string path, StringDictionary attributes)
		{
			coreCollaborationServer.LogManager.Append(logLevel, message, path, attributes);
		}

		internal virtual void AppendLogEntry(AisLogLevel logLevel, string message, Exception exception, string path)
		{
			coreCollaborationServer.LogManager.Append(logLevel, exception, message, path);
		}

		internal virtual void AppendLogEntry(AisLogLevel logLevel, string message, Exception exception, string path, StringDictionary attributes)
		{
			coreCollaborationServer.LogManager.Append(logLevel, exception, message, path, attributes);
		}

		internal virtual void AppendLogEntry(Exception exception, string message, string path)
		{
			coreCollaborationServer.LogManager.Append(exception, message, path);
		}

		internal virtual void AppendLogEntry(Exception exception, string message, string path, StringDictionary attributes)
		{
			coreCollaborationServer.LogManager.Append(exception, message, path, attributes);
		}

		#endregion IMethodInfoServices Members 

	}
}
