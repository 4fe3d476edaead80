/*
 * Holds an entity, identity or association record together with a type name, so that a list can
 * show the item by its display name. Each constructor fills one record, but the setters allow any
 * combination.
 */
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation
{
	public class IdentityItem
	{
		public IdentityItem(EntityInfo entityInfo, string TypeName)
		{
			this.entityInfo = entityInfo;
			this.typeName = TypeName;
		}

		public IdentityItem(IdentityInfo identityInfo, string TypeName)
		{
			this.identityInfo = identityInfo;
			this.typeName = TypeName;
		}

		public IdentityItem(AssociationInfo associationInfo, string TypeName)
		{
			this.associationInfo = associationInfo;
			this.typeName = TypeName;
		}

		/// <summary>
		/// Shows the entity's display name; an item built from identity or association info
		/// shows that record's display name instead, because entityInfo stays null.
		/// </summary>
		public override string ToString()
		{
			if (this.entityInfo != null)
				return this.entityInfo.DisplayName;
			// The cast gives ?? one type to work with, so an identity record wins over an
			// association record when both were set through the properties.
			DocumentBase other = (DocumentBase)this.identityInfo ?? this.associationInfo;
			// If no record is set, for example when a constructor got null, the type name is
			// shown.
			return other != null ? other.DisplayName : this.typeName;
		}

		#region public properties

        public EntityInfo EntityInfo
		{
			get { return this.entityInfo; }
			set { this.entityInfo = value; }
		}

		public IdentityInfo IdentityInfo
		{
			get { return this.identityInfo; }
			set { this.identityInfo = value; }
		}

		public AssociationInfo AssociationInfo
		{
			get { return this.associationInfo; }
			set { this.associationInfo = value; }
		}

		public string TypeName
		{
			get { return this.typeName; }
			set { this.typeName = value; }
		}
		#endregion

		#region variables

        /// <summary>
        /// Nothing here checks that exactly one of the three records is non-null.
        /// </summary>
        private EntityInfo entityInfo;
		private IdentityInfo identityInfo;
		private AssociationInfo associationInfo;
		private string typeName;
		#endregion
	}
}
