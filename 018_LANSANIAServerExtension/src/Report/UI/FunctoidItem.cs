namespace LANSANIA.Server.Extension.Report.UI
{
   /// <summary>
   /// A functoid method shown in the functoid ComboBox: Name is the key "functoid.method", the list shows the display name.
   /// </summary>
   public class FunctoidItem
   {
      private string name;
      private string displayName;

      public FunctoidItem(string name, string displayName)
      {
         this.name = name;
         this.displayName = displayName;
      }

      public override string ToString()
      {
         return this.displayName;
      }

      public string Name
      {
         get { return name; }
      }

      public string DisplayName
      {
         get { return displayName; }
      }
   }
}
