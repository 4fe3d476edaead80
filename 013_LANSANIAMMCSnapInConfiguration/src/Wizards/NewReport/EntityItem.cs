/*
 * Wraps an EntityInfo so that a control listing items by ToString shows the entity's display name
 * while keeping the whole object reachable.
 */
using System.Windows.Forms;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewReport
{
    public class EntityItem
    {
        #region FIELDS
        private EntityInfo entityInfo;
        #endregion

        #region CONSTRUCTOR
        public EntityItem(EntityInfo entityInfo)
        {
            this.entityInfo = entityInfo;
        }
        #endregion

        /// <summary>
        /// The text shown for this item is the entity's display name.
        /// </summary>
        public override string ToString()
        {
            return entityInfo.DisplayName;
        }

        public EntityInfo EntityInfo
        {
	        get { return entityInfo;}
	        set { entityInfo = value;}
        }
    }
}
