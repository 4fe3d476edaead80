using System;
using System.Windows.Forms;

using LANSANIA.MMC.SnapIn.Configuration.Misc;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
    public partial class ServerNode
    {
        /// <summary>
        /// Opens the server connection wizard for the node that has no server yet. On Finish the
        /// connection it describes becomes the node's tag; the node connects to that server and
        /// lists its collaborations.
        /// </summary>
        private void StartServerWizard()
        {
            LANSANIA.MMC.SnapIn.Configuration.Wizards.NewServerRoot.WizardForm wizard = new LANSANIA.MMC.SnapIn.Configuration.Wizards.NewServerRoot.WizardForm();
            this.ShowWizard(wizard);
            if (wizard.DialogResult != DialogResult.OK)
                return;

            RemoteServerConfig config = new RemoteServerConfig();
            if (!(bool)wizard.Settings["UseDefault"])
            {
                config.ServerName = (string)wizard.Settings["ServerName"];
                config.Channel = (string)wizard.Settings["Channel"];
                config.Uri = (string)wizard.Settings["Uri"];
                config.ChannelSchema = (string)wizard.Settings["ChannelSchema"];
            }
            Connect(config);
            this.OnExpand();
        }

        /// <summary>
        /// Makes the node stand for the server the configuration names and connects to it, as the
        /// node of a saved console does when it is created with its configuration as tag; the
        /// next expand lists the server's collaborations.
        /// </summary>
        public void Connect(RemoteServerConfig config)
        {
            this.tag = config;
            this.Initialize();
        }
    }
}
