using System;
using System.Runtime.Serialization;

namespace LANSANIA.Diagnostics.Base
{
	/// <summary>
	///		The object that is to be published from the diagnostics framework.
	/// </summary>
	[Serializable]
	public abstract class DiagnosticsEntry
	{
		#region Protected data members

        /// <summary>
        /// Gets the dispather time.
        /// </summary>
        /// <value>The dispather time.</value>
        public DateTime DispatcherTime => dispatcherTime;

        /// <summary>
        /// Gets or sets the date time.
        /// </summary>
        /// <value>The date time.</value>
        public DateTime DateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }

        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>The source.</value>
        public string Source
		{
			get
			{
				return source;
			}
			set
			{
				source = value;
			}
		}

		/// <summary>
		/// Internal so that the dispatcher can stamp it; outside this assembly it can only be read
		/// through DispatcherTime.
		/// </summary>
		internal DateTime dispatcherTime;

		/// <summary>
		/// Defaults to the UTC moment the entry is constructed, not the moment it is published.
		/// </summary>
		private DateTime dateTime = DateTime.UtcNow;

		private string source = String.Empty;

		#endregion

		#region Protected methods

		protected virtual void ManualSerialization( SerializationInfo info, StreamingContext context )
		{
			// The keys carry the class name as a prefix so that fields added by a derived entry
			// under its own prefix cannot clash with these three.
			info.AddValue( "DiagnosticsEntry+dispatcherTime", dispatcherTime );
			info.AddValue( "DiagnosticsEntry+dateTime", dateTime );
			info.AddValue( "DiagnosticsEntry+source", source );
		}

		/// <summary>
		/// Reads the same three keys written by ManualSerialization; renaming a key on one side
		/// only makes GetDateTime or GetString throw on any data written the other way.
		/// </summary>
		protected virtual void ManualDeserialization( SerializationInfo info, StreamingContext context )
		{
			dispatcherTime = info.GetDateTime( "DiagnosticsEntry+dispatcherTime" );

            dateTime = info.GetDateTime( "DiagnosticsEntry+dateTime" );

			source = info.GetString( "DiagnosticsEntry+source" );
		}

		#endregion
	}
}
