namespace LANSANIA.Adapter.Data.Definition
{
	using System;

	/// <summary>
	/// Defines the Ais Properties
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, Inherited=false, AllowMultiple=false)]
	public class AisPropertyAttribute : Attribute {

		#region Local Variables

		/// <summary>
		/// Only one of DefaultValueType and DefaultValue is set by each constructor; the other
		/// starts as None or null.
		/// </summary>
		private AisDefaultValueType aisDefaultValueType;
		private object defaultValue;
		private bool required;
		private bool permanent;
		private int maxLength;
		#endregion // Local Variables

		#region Constructors

		/// <summary>
		/// The constructor of the AisPropertyAttribute
		/// </summary>
		public AisPropertyAttribute() : this(null) {}

		/// <summary>
		/// The constructor of the AisPropertyAttribute
		/// </summary>
		/// <param name="defaultValue">the default value associated with the property defintion</param>
		public AisPropertyAttribute(object defaultValue) {
			this.aisDefaultValueType = AisDefaultValueType.None;
			this.defaultValue = defaultValue;

			this.required = false;
			// Properties are saved with the document unless Permanent is set to false.
			this.permanent = true;
			// A MaxLength of -1 means no length limit has been given.
			this.maxLength = -1;
		}

		/// <summary>
		/// The constructor of the AisPropertyAttribute - used for well-known default values like New Guid
		/// </summary>
		/// <param name="aisDefaultValueType">the aisDefaultValueType associated with the property defintion</param>
		public AisPropertyAttribute(AisDefaultValueType aisDefaultValueType) {
			this.aisDefaultValueType = aisDefaultValueType;
			// A well-known default value type replaces any literal default, so DefaultValue starts
			// as null.
			this.defaultValue = null;

			this.required = false;
			this.permanent = true;
			this.maxLength = -1;
		}
		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Get or sets the AisDefaultValueType
		/// </summary>
		public AisDefaultValueType DefaultValueType {
			get {
				return this.aisDefaultValueType;
			}
			set {
				this.aisDefaultValueType = value;
			}
		}

		/// <summary>
		/// Get or sets the default value for the property
		/// </summary>
		public object DefaultValue {
			get {
				return this.defaultValue; 
			}
			set {
				this.defaultValue = value;
			}
		}

		/// <summary>
		/// Get or sets the Boolean value the specifies if the property is required (Not Null)
		/// </summary>
		public bool Required {
			get {
				return this.required;
			}
			set {
				this.required = value;
			}
		}

		/// <summary>
		/// Get or sets the Boolean value that specifies if the property is Permanent.
		/// If set to false - it does not get saved when the data document is saved 
		/// </summary>
		public bool Permanent {
			get {
				return this.permanent;
			}
			set {
				this.permanent = value;
			}
		}

		/// <summary>
		/// Get or sets the  max length of the property
		/// </summary>
		public int MaxLength {
			get {
				return this.maxLength;
			}
			set {
				this.maxLength = value;
			}
		}

		#endregion // Properties
	}
}
