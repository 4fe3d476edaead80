/*
 * Pairs an internal name with a display name, so list controls that call ToString show the display
 * name while code reads Name.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Forms {

    public class CollaborationItem {
        private string name;
        private string displayName;

        public CollaborationItem(string name, string displayName) {
            this.name = name;
            this.displayName = displayName;
        }

        public override string ToString() {
            return displayName;
        }

        public string Name {
            get { return name; }
            set { name = value; }
        }
    }
} // end namespace
