/*
 * Exception describing a naming conflict: the conflicting name, the kind of conflict and the kind
 * of name, plus a message and an optional inner exception. Custom serialization writes these three
 * values after the base data, with the enums as ints, and the serialization constructor reads them
 * back under matching keys.
 */
using System;
using System.Runtime.Serialization;


namespace LANSANIA.Server.Definition.Services.Exceptions
{
	[Serializable]
	public class NamingConflictException : ApplicationException, ISerializable
	{
		private string name;
		private NamingConflictType namingConflictType;
		private NameType nameType;

		public NamingConflictException(string name, NamingConflictType namingConflictType, NameType nameType, string message) : this (name, namingConflictType, nameType, message, null)
		{
		}

		public NamingConflictException(string name, NamingConflictType namingConflictType, NameType nameType, string message, Exception inner) : base (message, inner)
		{
			this.name = name;
			this.namingConflictType = namingConflictType;
			this.nameType = nameType;
		}

		public string Name
		{
			get {return name;}
		}

		public NamingConflictType NamingConflictType
		{
			get {return namingConflictType;}
		}

		public NameType NameType
		{
			get {return nameType;}
		}

		public NamingConflictException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
			name = info.GetString("name");
			// The enums are stored as ints, so renumbering NamingConflictType or NameType values
			// changes how earlier serialized exceptions are read back.
			namingConflictType = (NamingConflictType)info.GetInt32("namingConflictType");
			nameType = (NameType)info.GetInt32("nameType");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue("name", name);
			info.AddValue("namingConflictType", (int)namingConflictType);
			info.AddValue("nameType", (int)nameType);
		}
	}
}
