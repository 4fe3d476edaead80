namespace LANSANIA.Adapter.Data
{
    using System;
    using System.Data;

	using LANSANIA.Adapter.Data.Definition;
    using LANSANIA.Adapter.Data.Helpers; 	

	/// <summary>
    /// AisDataSet is serving as an internal context for an Ais Data Set instance tree.
    /// This is used to index all instances instantiated during the construction of the 
    /// data set.
    /// </summary>
	[Serializable()]
	public class AisDataSet {

		#region LocalVariables
		/// <summary>
		/// A new Guid is made for each data set, so two data sets never share an ID even when bound
		/// to the same type set.
		/// </summary>
		private Guid id;
		private AisTypeSet aisTypeSet;
		private AisComplexBaseCollection aisComplexBaseCollection;
        #endregion // LocalVariables

		#region Constructors
		/// <summary>
		/// AisDataSet constructor
		/// </summary>
		/// <param name="aisTypeSet">the type set that the data set is bound to</param>
		internal AisDataSet (AisTypeSet aisTypeSet) {
			this.id = Guid.NewGuid();
			this.aisTypeSet = aisTypeSet;
			// The collection is given this data set so every complex instance it indexes belongs
			// to one context.
			this.aisComplexBaseCollection = new AisComplexBaseCollection(this);
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the collection of AisComplex instances
		/// </summary>
		public AisComplexBaseCollection ComplexInstances {
			get {
				return this.aisComplexBaseCollection;
			}
		}

		/// <summary>
		/// The identity of the DataSet
		/// </summary>
		internal string ID {
			get {
				return this.id.ToString();
			}
		}

		/// <summary>
		/// The type set of the DataSet
		/// </summary>
		internal AisTypeSet AisTypeSet {
			get {
				return this.aisTypeSet;
			}
		}

		/// <summary>
		/// Indexer for the the Ais Complex Base
		/// </summary>
		internal AisComplexBase this [int index] {
			get {
				// Lookup by position and lookup by ID both go to the same instance collection.
				return this.aisComplexBaseCollection[index];
			}
		}

		/// <summary>
		/// Indexer for the the Ais Complex Base
		/// </summary>
		internal AisComplexBase this [string id] {
			get {
				return this.aisComplexBaseCollection[id];
			}
		}
        #endregion // Properties
	}
}
