namespace LANSANIA.MMC.SnapIn.Configuration.Models.Providers
{
  /// <summary>
  /// Basic data structure for passig the data to the property pages or to the client
  /// </summary>
  public class BaseOperationParameters
  {
    private object returnValue;

    public object ReturnValue
    {
      get
      {
        return this.returnValue;
      }
      set
      {
        this.returnValue = value;
      }
    }
  }
}
