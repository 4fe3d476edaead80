using System;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models 
{
  /// <summary>
  /// A branding information.
  /// </summary>
  [Serializable]
  public class BrandingInfo : DocumentBase
  {
    private string company;
    private string notificationOriginator;
    private string cultureInfo;
    private string welcomePage;

    /// <summary>
    /// Creates a new instance of the <see cref="BrandingInfo">BrandingInfo</see>
    /// </summary>
    public BrandingInfo()
    {
      Name = "Contoso";
      ComponentName = "Contoso";
      company = "Contoso";
      notificationOriginator = "Contoso - Application Integration Services <ais@contoso.example>";
      // The culture is kept as a name string, for example "en-gb", not as a CultureInfo object.
      cultureInfo = "en-gb";
      welcomePage = "http://www.contoso.example";
    }
    /// <summary>
    /// Gets and sets the company name.
    /// </summary>
    public string Company
    {
      get { return company; }
      // Each setter stores the interned value, so repeated strings can share one instance.
      set { company = Intern(value); }
    }
    /// <summary>
    /// Gets and sets the notification originator of the e-mail.
    /// </summary>
    public string NotificationOriginator
    {
      get { return notificationOriginator; }
      set { notificationOriginator = Intern(value); }
    }
    /// <summary>
    /// Gets and sets the culture information to format the date and time, numbers, ...
    /// </summary>
    public string CultureInfo
    {
      get { return cultureInfo; }
      set { cultureInfo = Intern(value); }
    }
    /// <summary>
    /// Gets and sets the welcome page URI.
    /// </summary>
    public string WelcomePage
    {
      get { return welcomePage; }
      set { welcomePage = Intern(value); }
    }
    /// <summary>
    /// Copies the <see cref="BrandingInfo">BrandingInfo</see>
    /// </summary>
    /// <returns>Copy of the <see cref="BrandingInfo">BrandingInfo</see></returns>
    public BrandingInfo Clone()
    {
      return (BrandingInfo)base.Clone();
    }
  }
}
