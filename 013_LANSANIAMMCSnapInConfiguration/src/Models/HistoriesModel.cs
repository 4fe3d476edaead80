/*
 * Reads and clears the spooler history of one collaboration. The history is read either from the
 * local history file named in the collaboration info or from the collaboration's remote service.
 * Both operations go through the CollaborationModel passed in at construction. Socket failures
 * from the service surface as ConnectionException. Other load failures are logged and turned into
 * an empty SpoolerUnitInfos instead of an exception.
 */
using System;
using System.Net.Sockets;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Toolkit;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Models.AssemblySource;
using LANSANIA.MMC.Library;

using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using System.Windows.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Models.SpoolerSource;
using System.IO;


namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    public class HistoriesModel : BaseModel
    {

        #region Fields
        /// <summary>
        /// Shared collaboration context that supplies both the local history file path and the
        /// service used for remote calls.
        /// </summary>
        private CollaborationModel collaborationModel;

        #endregion

        #region Constructors

        public HistoriesModel(LogManager logManager, CollaborationModel collaborationModel) : base(logManager)
        {
            this.collaborationModel = collaborationModel; 
        }

        #endregion

        #region Methods

        /// <summary>
        /// Asks the server to clear its spooler history. A socket failure is rethrown as
        /// ConnectionException so callers can treat it as a lost connection, and any other
        /// exception propagates unchanged.
        /// </summary>
        public void DeleteSpoolerHistoryInfos()
        {
            try
            {
                this.collaborationModel.CollaborationService.ClearSpoolerHistory();
            }
            catch (SocketException soExc)
            {
                throw new ConnectionException("AIS Server not available");            
            }
        }

        /// <summary>
        /// When loadLocal is true, the history file is read and the server is not contacted; when
        /// it is false, the service is queried.
        /// </summary>
        public SpoolerUnitInfos GetHistorySpoolerInfos(bool loadLocal)
        {
            SpoolerUnitInfos spoolerUnitInfos = null;

            if(loadLocal)
            {
                // A missing history file is not an error: it yields an empty result, and nothing
                // is logged.
                if (!File.Exists(this.collaborationModel.CollaborationInfo.HistoryFile))
                    return new SpoolerUnitInfos();
                try
                {
                   
                    spoolerUnitInfos = new SpoolerUnitInfos();
                    spoolerUnitInfos.ImportXml(this.collaborationModel.CollaborationInfo.HistoryFile);
                }
                catch(Exception exc)
                {
                    // An unreadable or malformed file is logged, and a fresh empty instance
                    // replaces any partly imported one.
                    this.LogManager.Append(exc);
                    spoolerUnitInfos = new SpoolerUnitInfos();
                }
                return spoolerUnitInfos;
            }
            try
            {       
                return this.collaborationModel.CollaborationService.GetSpoolerHistory();
            }
            catch (SocketException soExc)
            {
                // This SocketException handler sits before the general handler; otherwise a lost
                // connection would be logged and hidden as an empty history.
                throw new ConnectionException("AIS Server not available");
            }
            catch (Exception exc)
            {
                // Any other service error is logged and reported as an empty history.
                this.LogManager.Append(exc);
                return new SpoolerUnitInfos();
            }

        }

        #endregion

        #region Proporties

        public CollaborationModel CollaborationModel
        {
            get { return collaborationModel; }
        }

        #endregion
    }
}
