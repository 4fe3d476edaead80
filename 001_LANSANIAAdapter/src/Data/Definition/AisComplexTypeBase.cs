using System;
using LANSANIA.Adapter.Data.Resources;

namespace LANSANIA.Adapter.Data.Definition
{
	/// <summary>
	/// The common part of document and document collection types. A complex type registers
	/// itself in its type set when it is created; its name is unique within that set.
	/// </summary>
	[Serializable]
	public abstract class AisComplexTypeBase : IAisNodeType
	{
		private string name;
		private string caption;
		private string description;
		private AisTypeSet aisTypeSet;
		private Type systemType;
		private AisExtensionCollection aisExtensionCollection;
		[NonSerialized]
		private object tag;

		internal AisComplexTypeBase(string name, AisTypeSet aisTypeSet)
		{
			if (aisTypeSet.ComplexTypes.Contains(name))
			{
				throw new AisDataDefinitionException(string.Format(AisRes.GetString("AisComplexTypeBaseCollection.ComplexTypeAlreadyExists"), name));
			}

			this.name = name;
			this.caption = name;
			this.description = string.Empty;
			this.aisTypeSet = aisTypeSet;
			this.aisExtensionCollection = new AisExtensionCollection();
			aisTypeSet.ComplexTypes.Add(this);
		}

		public string Name
		{
			get { return this.name; }
		}

		public string Caption
		{
			get { return this.caption; }
			set
			{
				this.caption = value;
				OnChanged();
			}
		}

		public string Description
		{
			get { return this.description; }
			set
			{
				this.description = value;
				OnChanged();
			}
		}

		/// <summary>
		/// AisDocument or AisDocumentCollection; the names equal the AisType members.
		/// </summary>
		public abstract AisNodeType Type { get; }

		public AisType ValueType
		{
			get { return (AisType)Enum.Parse(typeof(AisType), Type.ToString()); }
		}

		public abstract bool HasChildNodes { get; }

		public abstract AisNodeTypeCollection ChildNodes { get; }

		public AisTypeSet TypeSet
		{
			get { return this.aisTypeSet; }
		}

		/// <summary>
		/// The class the type was derived from (see AisReflectionHelper), or null.
		/// </summary>
		public Type SystemType
		{
			get { return this.systemType; }
		}

		public AisExtensionCollection AisExtensions
		{
			get { return this.aisExtensionCollection; }
			set { this.aisExtensionCollection = value; }
		}

		public object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		public AisExtensionCollection GetExtensions()
		{
			return this.aisExtensionCollection;
		}

		public void SetSystemType(Type systemType)
		{
			this.systemType = systemType;
		}

		internal void SetName(string name)
		{
			this.name = name;
		}

		internal void SetAisTypeSet(AisTypeSet aisTypeSet)
		{
			this.aisTypeSet = aisTypeSet;
		}

		/// <summary>
		/// Raised after Caption or Description changed.
		/// </summary>
		protected virtual void OnChanged()
		{
		}

		/// <summary>
		/// Two complex types are equal when they have the same kind and name; the subclasses add
		/// their definitions. AisTypeSet.AddComplexType relies on this to merge type sets.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj.GetType() == GetType() && ((AisComplexTypeBase)obj).name == this.name;
		}

		public override int GetHashCode()
		{
			return this.name.GetHashCode();
		}
	}
}
