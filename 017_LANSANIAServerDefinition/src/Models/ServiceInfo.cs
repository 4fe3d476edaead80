/*
 * Defines a service document that owns a collection of integration methods, plus two typed
 * collections over DocumentCollectionBase, ScheduleInfos and ProcessInfos. The collections add
 * only a typed Add, typed indexers and a Clone that returns the derived type. Storage and name
 * lookup stay in the base.
 */
using System;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Services;
using System.Data.Odbc;
using LANSANIA.Server.Definition.Services.Exceptions;

namespace LANSANIA.Server.Definition.Models
{
	#region ServiceInfo

	[Serializable]
	public class ServiceInfo : DocumentBase
	{
		public ServiceInfo()
		{
			integrationMethodInfos = new IntegrationMethodInfos();
			// The new collection gets this service as its parent right away, so it is linked
			// before any method is added.
			integrationMethodInfos.SetParent(this);
		}
		#region Members

		IntegrationMethodInfos integrationMethodInfos;

		#endregion
		#region Properties

		public IntegrationMethodInfos IntegrationMethodInfos 
		{
			get { return this.integrationMethodInfos; }
			set { this.integrationMethodInfos = (IntegrationMethodInfos)Intern(value); }
		}

		#endregion
		#region Persistent methods

		public ServiceInfo Clone()
		{
			return (ServiceInfo)base.Clone();
		}

		#endregion
	}

	#endregion
	#region ScheduleInfos

	[Serializable]
	public class ScheduleInfos : DocumentCollectionBase 
	{
		#region Persistent methods

		public void Add(ScheduleInfo scheduleInfo)
		{
			base.Add(scheduleInfo);
		}

		#endregion
		#region Indexers

		public new ScheduleInfo this[int index]
		{
			get { return (ScheduleInfo)base[index]; }
		}
		public new ScheduleInfo this[string name]
		{
			// Looks the name up through FindDocumentWithName; a null result stays null through the
			// cast, while a document of another type throws InvalidCastException.
			get { return (ScheduleInfo)FindDocumentWithName(name); }
		}

		#endregion

		#region Persistent methods

		public new ScheduleInfos Clone()
		{
			return (ScheduleInfos)base.Clone();
		}

		#endregion

	}

	#endregion
	#region ProcessInfos

	[Serializable]
	public class ProcessInfos : DocumentCollectionBase 
	{
		/// <summary>
		/// Passes the name Processes to the base, unlike ScheduleInfos, which relies on the base's
		/// parameterless constructor.
		/// </summary>
		public ProcessInfos() : base("Processes")
		{
		}

		#region Persistent methods

		public void Add(ProcessInfo processInfo)
		{
			base.Add(processInfo);
		}

		#endregion
		#region Indexers

		public new ProcessInfo this[int index]
		{
			get { return (ProcessInfo)base[index]; }
		}
		/// <summary>
		/// Same lookup rule as in ScheduleInfos: null passes through the cast, and a wrong type
		/// throws.
		/// </summary>
		public new ProcessInfo this[string name]
		{
			get { return (ProcessInfo)FindDocumentWithName(name); }
		}

		#endregion

		#region Persistent methods

		public new ProcessInfos Clone()
		{
			return (ProcessInfos)base.Clone();
		}

		#endregion

	}

	#endregion
}
