/*
 * Wraps an EntityInfo so that list controls relying on ToString display its DisplayName, while the
 * selected item still carries the underlying EntityInfo.
 */
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewTransformation
{
    public class EntityItem
    {
        private EntityInfo entityInfo;
        public EntityItem(EntityInfo entityInfo) {
            this.entityInfo = entityInfo;
        }


        public override string ToString()
        {
            return entityInfo.DisplayName;
        }
        public EntityInfo EntityInfo
        {
            get { return entityInfo; }
            set { entityInfo = value; }
        }
    }
}
