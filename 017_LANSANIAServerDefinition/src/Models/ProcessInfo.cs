/*
 * Describes one process document. It owns a ProcessIntegrationMethodInfos collection parented to
 * itself, and on XML import it adds a default Start method when the imported document declared
 * none. It also carries runtime state, an execution hint and two event handler fields, marked
 * NonSerialized so they are left out when the object is serialized.
 * ConvertProcessParameterToInstance turns a parameter's text into an instance of a named CLR or
 * Ais data type.
 */
using System;
using System.Xml;
using System.Threading;

using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Adapter.Data.Types;

namespace LANSANIA.Server.Definition.Models
{
	[Serializable]
	public class ProcessInfo : DocumentBase
	{
		private ProcessIntegrationMethodInfos processIntegrationMethodInfos; // process method infos
		#region Construction
		public ProcessInfo()
		{
			this.processIntegrationMethodInfos = new ProcessIntegrationMethodInfos();
			// SetParent links the new collection to this process before any method info is added.
			this.processIntegrationMethodInfos.SetParent(this);
		}
		#endregion
		#region Properties

		#region IntegrationMethodInfos
		public ProcessIntegrationMethodInfos IntegrationMethodInfos
		{
			get { 
				return this.processIntegrationMethodInfos;
			}
			set{ 
				this.processIntegrationMethodInfos = (ProcessIntegrationMethodInfos) this.Intern(value);
			}
		}
		#endregion
		#region DoImportXml
		internal protected override void DoImportXml(System.Xml.XmlReader xmlReader)
		{
			// The base import runs first so the count below reflects the methods read from XML;
			// only an empty collection gets the default.
			base.DoImportXml(xmlReader);
			if(this.IntegrationMethodInfos.Count> 0)
			{
				return;
			}
			// Default process infos

			// -- Start process

			DateTime now = DateTime.Now;
			// Created through the collection's factory, and added only after all of its fields are
			// set.
			ProcessIntegrationMethodInfo integrationMethodInfo = this.IntegrationMethodInfos.CreateElementInstance();

			integrationMethodInfo.Name				= "Start";
			integrationMethodInfo.IsDynamic			= false;
			// Both dates use the single captured now, so the default method's DateCreated equals
			// its DateModified.
			integrationMethodInfo.DateModified		= now;
			integrationMethodInfo.DateCreated		= now;
			integrationMethodInfo.HasReference		= false;
			// The assembly type is a fixed string while the assembly name comes from this process,
			// so the Start method points into the process's own assembly.
			integrationMethodInfo.AssemblyType		= "Collaboration";
			integrationMethodInfo.AssemblyName		= this.AssemblyName;
			integrationMethodInfo.HasConfiguration	= false;
			integrationMethodInfo.ComponentName		= "IntegrationMethod";
			integrationMethodInfo.Description		= "This process method is created dynamically and represents the  method called 'Start'.";
			integrationMethodInfo.DisplayName		= "Start";
			integrationMethodInfo.OperationSemantics= OperationSemanticsFlag.None;
			integrationMethodInfo.IsPredefined		= false;
			integrationMethodInfo.IsThreadsafe		= false;
			integrationMethodInfo.IsThreadsafeSetter = SettingSource.Extern;
			integrationMethodInfo.ExecutionApartmentState =System.Threading.ApartmentState.Unknown;
			integrationMethodInfo.ExecutionApartmentStateSetter = SettingSource.Extern;
			integrationMethodInfo.ExposeViaWebService = true;

			this.IntegrationMethodInfos.Add(integrationMethodInfo);

		}
		#endregion

		#endregion (Properties)

		#region Events
		/// <summary>
		/// NonSerialized: these runtime fields are not written when the process is serialized and
		/// hold their default values on a deserialized copy.
		/// </summary>
		[NonSerialized]
		internal ExecutionState executionState;
        [NonSerialized]
        internal ExecutionProgressChangedHandler progressChanged;
        [NonSerialized]
        internal EventHandler suspendRequestAccepted;
		#region events
        /// <summary>
        /// The custom accessors store handlers in the internal progressChanged field, so code
        /// elsewhere in the assembly can invoke the delegate directly.
        /// </summary>
        public event ExecutionProgressChangedHandler ExecutionProgressChanged
        {
            add
            {
                this.progressChanged += value;
            }
            remove
            {
                this.progressChanged -= value;
            }
        }

		public event EventHandler SuspendRequestAccepted
		{
			add
			{
				this.suspendRequestAccepted += value;
			}
			remove
			{
				this.suspendRequestAccepted -= value;
			}
		}
		#endregion events
		#region SetExecutionHint
		/// <summary>
		/// Only stores the state in executionState; no event is raised.
		/// </summary>
		public void SetExecutionHint(ExecutionState state)
		{
			this.executionState = state;
		}
		#endregion SetExecutionHint
		#endregion Events
		#region Clone
		public new ProcessInfo Clone()
		{
			return (ProcessInfo) base.Clone();
		}
		#endregion
        #region Utility Methods
        /// <summary>
        /// Chooses the conversion from valueType.ToString(), which is the full type name for these
        /// types, and parses paramaterValue with Convert, wrapping the result in the matching Ais
        /// type where one is named. For example, typeof(int) reaches the System.Int32 case and "42"
        /// becomes a boxed 42, while "abc" raises a FormatException that the catch turns into an
        /// ArgumentException naming the value and the type.
        /// </summary>
        public object ConvertProcessParameterToInstance(string paramaterValue, Type valueType)
        {
            // A null type is the only case that escapes as ArgumentNullException, because this
            // check sits outside the try.
            if (valueType == null)
            {
                throw new ArgumentNullException("valueType");
            }

            try
            {
                switch (valueType.ToString())
                {
                    case "LANSANIA.Adapter.Data.Types.AisString":
                        return new AisString(paramaterValue);
                    case "System.String":
                        // System.String returns the input as is, null included.
                        return paramaterValue;

                    case "LANSANIA.Adapter.Data.Types.AisBoolean":
                        return new AisBoolean(Convert.ToBoolean(paramaterValue));
                    case "System.Boolean":
                        return Convert.ToBoolean(paramaterValue);

                    case "LANSANIA.Adapter.Data.Types.AisInt":
                        return new AisInt(Convert.ToInt32(paramaterValue));
                    case "System.Int32":
                        return Convert.ToInt32(paramaterValue);

                    case "LANSANIA.Adapter.Data.Types.AisLong":
                        return new AisLong(Convert.ToInt64(paramaterValue));
                    case "System.Int64":
                        return Convert.ToInt64(paramaterValue);

                    case "LANSANIA.Adapter.Data.Types.AisDateTime":
                        return new AisDateTime(Convert.ToDateTime(paramaterValue));
                    case "System.DateTime":
                        return Convert.ToDateTime(paramaterValue);

                    case "LANSANIA.Adapter.Data.Types.AisByte":
                        return new AisByte(Convert.ToByte(paramaterValue));
                    case "System.Byte":
                        return Convert.ToByte(paramaterValue);

                    case "LANSANIA.Adapter.Data.Types.AisDecimal":
                        return new AisDecimal(Convert.ToDecimal(paramaterValue));
                    case "System.Decimal":
                        return Convert.ToDecimal(paramaterValue);

                    case "LANSANIA.Adapter.Data.Types.AisDouble":
                        return new AisDouble(Convert.ToDouble(paramaterValue));
                    case "System.Double":
                        return Convert.ToDouble(paramaterValue);

                    case "LANSANIA.Adapter.Data.Types.AisGuid":
                        return new AisGuid(paramaterValue);
                    case "System.Guid":
                        return new Guid(paramaterValue);

                    case "LANSANIA.Adapter.Data.Types.AisShort":
                        return new AisShort(Convert.ToInt16(paramaterValue));
                    case "System.Int16":
                        return Convert.ToInt16(paramaterValue);

                    case "LANSANIA.Adapter.Data.Types.AisSingle":
                        return new AisSingle(Convert.ToSingle(paramaterValue));
                    case "System.Single":
                        return Convert.ToSingle(paramaterValue);

                    // Byte arrays are expected as Base64 text.
                    case "LANSANIA.Adapter.Data.Types.AisBinary":
                        return new AisBinary(Convert.FromBase64String(paramaterValue));
                    case "System.Byte[]":
                        return Convert.FromBase64String(paramaterValue);

                    default:
                        throw new ArgumentException(String.Format("A value of the type '{0}' is not accepted.", valueType.FullName));
                }
            }
            catch (Exception)
            {
                // Every failure inside the try, whether from parsing, from a constructor or from
                // the default case, leaves as an ArgumentException built from the value and
                // valueType.FullName.
                throw new ArgumentException(String.Format("The value '{0}' cannot be converted to the type '{1}'", paramaterValue, valueType.FullName));
            }
        }
        #endregion
    }
}
