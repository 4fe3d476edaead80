using System;
using LANSANIA.Adapter.Data;

namespace LANSANIA.Transformation.Data{
  internal class NodeFlag{

    /// <summary>
    /// Leaves the node with no change flag set.
    /// </summary>
    internal static void ClearNodeFlag(IAisNode node){
      node.Added = false;
      node.Updated = false;
      node.Deleted = false;
    }

    /// <summary>
    /// Raises a node's change flag and returns the flag now in effect; a null node returns None
    /// untouched.
    /// </summary>
    internal static Flags SetNodeFlag(IAisNode node, Flags newFlag){
      Flags oldFlag = Flags.None;
      if (node == null) {
        return oldFlag;
      }
      if (node.Deleted) {
        oldFlag = Flags.Deleted;
      }
      if (node.Updated) {
        oldFlag = Flags.Updated;
      }
      // Checked last so Added wins over Updated, and Updated over Deleted, when several are set.
      if (node.Added) {
        oldFlag = Flags.Added;
      }
      // The flags will only be changed, if they are set to a level that
      // is greater in the enum than the existing, expected Dependant on order
      // from most important to least important
      if (newFlag > oldFlag) {
        // Since newFlag must exceed oldFlag, the None case never runs here.
        switch (newFlag) {
          case Flags.None:
            node.Added = false;
            node.Updated = false;
            node.Deleted = false;
            break;
          case Flags.Deleted:
            node.Added = false;
            node.Updated = false;
            node.Deleted = true;
            break;
          case Flags.Updated:
            node.Added = false;
            node.Updated = true;
            node.Deleted = false;
            break;
          case Flags.Added:
            // An added node is also marked updated.
            node.Added = true;
            node.Updated = true;
            node.Deleted = false;
            break;
        }
        return newFlag;
      }
      return oldFlag;
    }
  }

}
