/*
 * Pairs a display name with any value so a list control shows the name through ToString while the
 * value rides along.
 */
namespace LANSANIA.Server.Extension.Correlation.UI.ExpressionBased
{
    public class ComboboxItem
    {
        public string Name;
        public object Value;
        
        public ComboboxItem(string name, object val) 
        {
            Name = name;
            Value = val;
        }

        override public string ToString() 
        {
            return Name;
        }
    }
}
