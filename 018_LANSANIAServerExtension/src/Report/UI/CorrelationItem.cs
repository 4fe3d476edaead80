/*
 * Holds a correlation's name, its display name and an inverted flag, so a combo box lists the
 * display name through ToString while the name and flag stay on the selected item.
 */
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition;

namespace LANSANIA.Server.Extension.Report.UI
{
   /// <summary>
   /// 為了於關聯鍵值ComboBox中顯示其應用程式名稱
   /// </summary>
   public class CorrelationItem
   {
   	  private string name;
      private string displayName;
      /// <summary>
      /// True when the correlation is to be shown in the reverse direction.
      /// </summary>
      private bool correlationInverted;

      public CorrelationItem(string name, string displayName, bool correlationInverted)
      {
         this.name = name;
         this.displayName = displayName;
         this.correlationInverted = correlationInverted;
      }

      /// <summary>
      /// 複寫ToString()函數
      /// </summary>
      /// <returns></returns>
      public override string ToString()
      {
         // The combo box shows this text, so a null display name leaves the entry blank.
         return this.displayName;
      }

      /// <summary>
      /// 關聯項目名稱
      /// </summary>
   	  public string Name
   	  {
   	  	get { return name; }
   	  	set { name = value; }
   	  }
   	
   	  /// <summary>
   	  /// 關聯項目顯示名稱
   	  /// </summary>
   	  public string DisplayName
   	  {
   	  	get { return displayName; }
   	  	set { displayName = value; }
   	  }

	  /// <summary>
      /// 是否呈現反向關聯
	  /// </summary>
      public bool CorrelationInverted
	  {
		  get { return correlationInverted; }
          set { correlationInverted = value; }
	  }
    }
}
