using System;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Core;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Services.Common;
using System.Collections.Specialized;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Definition.Services.Exceptions;


namespace LANSANIA.Server.Services
{
	/// <summary>
	/// Implements functionality of a significant server component.
	/// </summary>
	public class FunctoidInfoServices : MethodInfoServicesBase, IFunctoidInfoServices, IInfoServices
	{
		/// <summary>
		/// Creates a new instance of the type.
		/// </summary>
		/// <param name="coreCollaborationServer">The <see cref="CoreCollaborationServer"/> containing this component.</param>
		public FunctoidInfoServices(CoreCollaborationServer coreCollaborationServer)
			: base(coreCollaborationServer) {}

		#region Validation

		/// <summary>
		/// Checks if the component info for the functoidInfos exists
		/// </summary>
		/// <param name="parameters">The array of parameters to check against the xpath. [0] is for the FunctoidInfo</param>
		/// <returns>True if the component info exists</returns>
		internal override bool Contains(params string[] parameters)
		{
			string xPath = "FunctoidInfos/{0}";
			// Exactly one name is required; any other count returns false without querying, so the
			// format placeholder is never left unfilled.
			return parameters.Length == 1 && Contains(String.Format(xPath, parameters));
		}

		#endregion // Validation

		#region Get information

		/// <summary>
		/// Gets the component info for the functoidInfos
		/// </summary>
		/// <param name="parameters">The array of parameters to check against the xpath. [0] is for the FunctoidInfo</param>
		/// <returns>The FunctoidInfo class</returns>
		internal FunctoidInfo GetFunctoidInfo(params string[] parameters)
		{
			string xPath = "FunctoidInfos/{0}";
			// Exactly one name selects a functoid, for example "Upper" gives the path
			// "FunctoidInfos/Upper"; any other count throws.
			if (parameters.Length == 1)
				return (FunctoidInfo)GetInfo(String.Format(xPath, parameters));
			else
				throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
		}

		/// <summary>
		/// Gets the component info for the functoidInfos
		/// </summary>
		/// <param name="parameters">The array of parameters to check against the xpath. [0] is for the FunctoidInfo</param>
		/// <returns>The FunctoidInfos class</returns>
		internal FunctoidInfos GetFunctoidInfos(params string[] parameters)
		{
			string xPath = "FunctoidInfos";
			// The collection path has no placeholder, so callers must pass no parameters or an
			// ArgumentException is thrown.
			if (parameters.Length == 0)
				return (FunctoidInfos)GetInfo(String.Format(xPath, parameters));
			else
				throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
		}

		#endregion // Information

		/// <summary>
		/// Every integration method is accepted for functoids, so no method is rejected on
		/// validation.
		/// </summary>
		internal override bool ValidateIntegrationMethod(IntegrationMethodInfo integrationMethodInfo)
		{
			return true;	
		}


		#region IFunctoidInfoServices Members


		/// <summary>
		/// Add a functoid to a collaboration.	
		/// </summary>
		FunctoidInfo IFunctoidInfoServices.AddFunctoidInfo(FunctoidInfo newFunctoidInfo)
		{
			// Each interface method returns a clone of the stored configuration, so changes made
			// by the caller do not reach the server's copy.
			return (FunctoidInfo)AddInfo(GetFunctoidInfos(), (DocumentBase)newFunctoidInfo).Clone();
		}
		

		/// <summary>
		/// Update a functoid in a collaboration
		/// </summary>
		FunctoidInfo IFunctoidInfoServices.UpdateFunctoidInfo(string name, FunctoidInfo updatedFunctoidInfo)
		{
			return (FunctoidInfo)UpdateInfo(GetFunctoidInfo(name), updatedFunctoidInfo).Clone();
		}
		

		/// <summary>
		/// Reloads a functoid from the configuration store.	
		/// </summary>
		FunctoidInfo IFunctoidInfoServices.ReloadFunctoidInfo(string name)
		{
			return (FunctoidInfo)ReloadInfo(GetFunctoidInfo(name)).Clone();
		}


		/// <summary>
		/// Reloads functoids from the configuration store.	
		/// </summary>
		FunctoidInfos IFunctoidInfoServices.ReloadFunctoidInfos()
		{
			return (FunctoidInfos)ReloadInfos(GetFunctoidInfos()).Clone();
		}
		

		/// <summary>
		/// Rename a functoid.	
		/// </summary>
		FunctoidInfo IFunctoidInfoServices.RenameFunctoidInfo(string name, string newName)
		{
			return (FunctoidInfo)RenameInfo(GetFunctoidInfo(name), newName).Clone();
		}
		

		/// <summary>
		/// Remove a functoid and its integration methods.
		/// </summary>
		FunctoidInfos IFunctoidInfoServices.DeleteFunctoidInfo(string name)
		{
			// Delete returns the remaining functoid collection rather than the removed item.
			return (FunctoidInfos)DeleteInfo(GetFunctoidInfo(name)).Clone();
		}


		/// <summary>
		/// Gets a <see cref="FunctoidInfo"/>.
		/// </summary>
		FunctoidInfo IFunctoidInfoServices.GetFunctoidInfo(string name)
		{
			return GetFunctoidInfo(name).Clone();
		}


		/// <summary>
		/// Gets <see cref="FunctoidInfos"/> from the configuration.
		/// </summary>
		FunctoidInfos IFunctoidInfoServices.GetFunctoidInfos()
		{
			return GetFunctoidInfos().Clone();
		}


		/// <summary>
		/// Unload a <see cref="FunctoidInfo"/> from the configuration.
		/// </summary>
		FunctoidInfo IFunctoidInfoServices.UnloadFunctoidInfo(string name)
		{
			return (FunctoidInfo)UnloadInfo(GetFunctoidInfo(name)).Clone();
		}


		/// <summary>
		/// Unload <see cref="FunctoidInfos"/> from the configuration.
		/// </summary>
		/// <returns>List of unloaded FunctoidInfos.</returns>
		FunctoidInfos IFunctoidInfoServices.UnloadFunctoidInfos()
		{
			return (FunctoidInfos)UnloadInfos(GetFunctoidInfos()).Clone();
		}

		#endregion // IFunctoidInfoServices Members


		#region IFunctoidServices Members

		/// <summary>
		/// Gets the instance.
		/// </summary>
		FunctoidBase IFunctoidInfoServices.GetFunctoidInstance(string name)
		{
			// The runtime instance is returned without cloning, unlike the configuration objects
			// above.
			return (FunctoidBase)GetInstance(GetFunctoidInfo(name));
		}

		#endregion // IFunctoidServices Members

		#region IInfoServices Members

		/// <summary>
		/// Explicit interface members forward to the inherited logging overloads with the same
		/// arguments.
		/// </summary>
		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path)
		{
			AppendLogEntry((LogLevel)logEntryType, message, path);
		}

		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path, StringDictionary attributes)
		{
			AppendLogEntry((LogLevel)logEntryType, message, path, attributes);
		}

		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path)
		{
			AppendLogEntry((LogLevel)logEntryType, message, exception, path);
		}

		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path, StringDictionary attributes)
		{
			AppendLogEntry((LogLevel)logEntryType, message, exception, path, attributes);
		}

		void IInfoServices.AppendLogEntry(Exception exception, string message, string path)
		{
			AppendLogEntry(exception, message, path);
		}

		void IInfoServices.AppendLogEntry(Exception exception, string message, string path, StringDictionary attributes)
		{
			AppendLogEntry(exception, message, path, attributes);
		}

		#endregion // IInfoServices Members
	}
}
