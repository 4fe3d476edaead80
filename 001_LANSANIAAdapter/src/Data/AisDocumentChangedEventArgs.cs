namespace LANSANIA.Adapter.Data
{
	using System;

	/// <summary>
	/// Defines the event parameters related to Ais Document Class Changed
	/// </summary>
	[Serializable()]
	public class AisDocumentChangedEventArgs : EventArgs {

		#region Local Variables
		/// <summary>
		/// Both fields can be replaced through their setters after the event is raised, so handlers
		/// later in the chain see any change made earlier.
		/// </summary>
		private LANSANIA.Adapter.Data.Definition.AisDataAction aisDataAction;
		private AisProperty aisProperty;
		#endregion // Local Variables

		#region Constructor

		/// <summary>
		/// The constructor for the AisDocumentChangedEventArgs
		/// </summary>
		/// <param name="aisDataAction">Add, Delete, Update action</param>
		/// <param name="aisProperty">The invoking AisProperty</param>
		public AisDocumentChangedEventArgs(LANSANIA.Adapter.Data.Definition.AisDataAction aisDataAction, AisProperty aisProperty) {
			this.aisDataAction = aisDataAction;
			this.aisProperty = aisProperty;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Get or sets the DataAction
		/// </summary>
		public LANSANIA.Adapter.Data.Definition.AisDataAction DataAction {
			get {
				return this.aisDataAction;
			}
			set {
				this.aisDataAction = value;
			}
		}

		/// <summary>
		/// Get or sets the AisProperty
		/// </summary>
		public AisProperty Property {
			get {
				return this.aisProperty;
			}
			set {
				this.aisProperty = value;
			}
		}
		#endregion // Properties

	
	}



}
