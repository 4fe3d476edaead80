using System;
using System.Runtime.Serialization;

using LANSANIA.Server.Definition.Services.Exceptions;

namespace LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions
{
	/// <summary>
	/// NamingConflictException class
	/// </summary>
	[Serializable()]
	public class NamingConflictException : ApplicationException
	{
		/// <summary>
		/// Defaults apply when no server conflict exception is passed, so Message then shows an
		/// empty name section with Undefined and None.
		/// </summary>
		private string name = string.Empty;
		private NameType nameType = NameType.Undefined;
		private NamingConflictType namingConflictType = NamingConflictType.None;

		/// <summary>
		/// NamingConflictException constructor
		/// </summary>
		public NamingConflictException()
		{
		}

		/// <summary>
		/// NamingConflictException constructor 
		/// </summary>
		/// <param name="message">exception message</param>
		public NamingConflictException( string message )
			: base( message )
		{
		}

		/// <summary>
		/// NamingConflictException constructor
		/// </summary>
		/// <param name="message">exception message</param>
		/// <param name="inner">inner exception</param>
		public NamingConflictException( string message, Exception inner )
			: base( message, inner )
		{
		}

		/// <summary>
		/// NamingConflictException constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected NamingConflictException( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
			: base( info, context )
		{
		}

        /// <summary>
        /// NamingConflictException constructor
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="exception">additional informations</param>
        public NamingConflictException(string message, LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException exception)
            : base(message, exception)
        {
            name = exception.Name;
            // The server enums are mapped by member name. Enum.Parse throws if a server value has
            // no same-named local member.
            nameType = (NameType)Enum.Parse(typeof(NameType), exception.NameType.ToString());
            namingConflictType = (NamingConflictType)Enum.Parse(typeof(NamingConflictType), exception.NamingConflictType.ToString());
        }

        /// <summary>
        /// Name of the directory object which caused the conflict
        /// </summary>
        public string Name
        {
            get { return name; }
        }

		/// <summary>
		/// Naming conflict type
		/// </summary>
		public NamingConflictType NamingConflictType
		{
			get { return namingConflictType; }
		}

		/// <summary>
		/// Name type
		/// </summary>
		public NameType NameType
		{
			get { return nameType; }
		}


		/// <summary>
		/// Adds this exceptions members to the serialization information object.
		/// </summary>
		/// <param name="info">serialization information object</param>
		/// <param name="context">streaming context</param>
		public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Call the base class GetObjectData method to make sure we 
			// get the base class members.
			base.GetObjectData( info, context );

			// Now Add our member variables.
			info.AddValue( "NameType", nameType );
			// These keys must match whatever reads the serialized data back.
			info.AddValue( "NamingConflictType", namingConflictType );
			info.AddValue( "Name", name );
		}

		/// <summary>
		/// Appends the conflict details to the base message. The "Additional Information" header is
		/// added exactly once, and the name line only when Name is not empty.
		/// </summary>
		public override string Message
		{
			get
			{
				var message = base.Message;

				var hasAdditionalInformation = true;

				if( this.Name != string.Empty )
				{
					message += Environment.NewLine + "Additional Information:";
					hasAdditionalInformation = false;
					message += Environment.NewLine + "Name that created the conflict: " + this.Name;
				}

				if( hasAdditionalInformation )
				{
					message += Environment.NewLine + "Additional Information:";
				}


				// NamingConflictType
				message += Environment.NewLine + "Conflict Type: " + this.NamingConflictType;

				// NameType
				message += Environment.NewLine + "Name Type: " + this.NameType;

				return message;
			}
		}
	}
}
