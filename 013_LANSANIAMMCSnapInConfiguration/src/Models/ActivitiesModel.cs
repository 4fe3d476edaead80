/*
 * Gives a collaboration's spooler services and spooler status to the snap-in. It keeps no spooler
 * state of its own: both values are reached through the CollaborationModel passed to the
 * constructor, by way of its CollaborationService.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
  using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
  using LANSANIA.Server.Definition.Models.SpoolerSource;
  using LANSANIA.Server.Definition.Services.Common;
  using LANSANIA.Diagnostics.Logging;

  public class ActivitiesModel : BaseModel
  {
    #region Member Attributes
    
    private CollaborationModel collaborationModel;

    #endregion
    
    #region Constructors

    public ActivitiesModel(LogManager logManager, CollaborationModel collaborationModel)
      : base(logManager)
    {
      this.collaborationModel = collaborationModel;
    }

    #endregion

    #region Properties

    public CollaborationModel CollaborationModel
    {
      get
      {
        return this.collaborationModel;
      }
    }


    public ISpoolerServices SpoolerServices
    {
      get
      {
        return this.collaborationModel.CollaborationService.SpoolerServices;
      }
    }

    public SpoolerInfo SpoolerInfo
    {
      get
      {
        // Nothing is cached, so each read makes a new GetSpoolerInfo call on the spooler services.
        return this.collaborationModel.CollaborationService.SpoolerServices.GetSpoolerInfo();
      }
    }

    #endregion
  }
}
