/*
 * Looks up a named string in the resources tied to the ErrorMessages type, creating a new
 * ResourceManager on every call; a name with no entry returns null.
 */
using System.Text;
using System.Resources;

namespace LANSANIA.Transformation.Resources
{
    public class ErrorMessages
    {
        //----------------------------------------------------------
        public ErrorMessages()
        {
        }

        //----------------------------------------------------------
        public static string GetMessage(string name)
        {
            ResourceManager MyResourceClass = new ResourceManager(typeof(ErrorMessages));
            return MyResourceClass.GetString(name);
        }
        //----------------------------------------------------------
    }
}
