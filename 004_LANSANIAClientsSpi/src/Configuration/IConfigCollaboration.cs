namespace LANSANIA.Clients.Spi.Configuration {
    /// <summary>
    /// Operations on one deployed collaboration obtained from IConfigAisServer.GetCollaboration.
    /// </summary>
    public interface IConfigCollaboration {

        /// <summary>
        /// Changes the admin password.
        /// </summary>
        /// <param name="oldPassword">Current admin password</param>
        /// <param name="newPassword">New admin password</param>        
        /// <exception cref="Exceptions.AisServerConnectionException">
        /// Failed connecting to the server.
        /// </exception>
        /// <exception cref="Exceptions.AisUnauthorizedException">
        /// Bad credentials.
        /// </exception>         
        void ChangeAdministratorPassword(string oldPassword, string newPassword);

        /// <summary>
        /// Changes the user password.
        /// </summary>
        /// <param name="oldPassword">Current user password</param>
        /// <param name="newPassword">New user password</param>
        /// <exception cref="Exceptions.AisServerConnectionException">
        /// Failed connecting to the server.
        /// </exception>
        /// <exception cref="Exceptions.AisUnauthorizedException">
        /// Bad credentials.
        /// </exception>         
        void ChangeUserPassword(string oldPassword, string newPassword);

        /// <summary>
        /// Test if the object has a configuration corresponding to the tree path.
        /// </summary>
        /// <param name="targetComponentPath">
        /// A string representing the tree path to the configuration within the collaboration.
        /// The tree path is the same as the configurationTreePath element in the collaboration
        /// configuration schema.
        /// </param>
        /// <returns>
        /// True if the configuration exists. False otherwise.
        /// </returns>
        /// <exception cref="Exceptions.AisServerConnectionException">
        /// Failed connecting to the server.
        /// </exception>
        /// <exception cref="Exceptions.AisUnauthorizedException">
        /// Bad credentials.
        /// </exception> 
        /// <exception cref="Exceptions.AisConfigPathException">
        /// Failed to find the path provided.
        /// </exception>
        bool HasConfiguration(string targetComponentPath);

        /// <summary>
        /// Gets the configuration at the specified configuration tree path.
        /// </summary>
        /// <param name="targetComponentPath">
        /// A string representing the tree path to the configuration within the collaboration.
        /// The tree path is the same as the configurationTreePath element in the collaboration
        /// configuration schema.
        /// </param>
        /// <returns>Configuration of collaboration as XML string</returns>
        /// <exception cref="Exceptions.AisServerConnectionException">
        /// Failed connecting to the server.
        /// </exception>
        /// <exception cref="Exceptions.AisUnauthorizedException">
        /// Bad credentials.
        /// </exception>
        /// <exception cref="Exceptions.AisConfigPathException">
        /// Failed to find the path provided.
        /// </exception>
        string GetConfiguration(string targetComponentPath);

        /// <summary>
        /// Sets the configuration at the specified configuration tree path.
        /// </summary>
        /// <param name="targetComponentPath">
        /// A string representing the tree path to the configuration within the collaboration.
        /// The tree path is the same as the configurationTreePath element in the collaboration
        /// configuration schema.
        /// </param>
        /// <param name="configuration">XML configuration</param>
        /// <exception cref="Exceptions.AisServerConnectionException">
        /// Failed connecting to the server.
        /// </exception>
        /// <exception cref="Exceptions.AisUnauthorizedException">
        /// Bad credentials.
        /// </exception>
        /// <exception cref="Exceptions.AisConfigPathException">
        /// Failed to find the path provided.
        /// </exception>
        void SetConfiguration(string targetComponentPath, string configuration);

        /// <summary>
        /// Reloads the collaboration from the XML files
        /// </summary>
        /// <exception cref="Exceptions.AisServerConnectionException">
        /// Failed connecting to the server.
        /// </exception>
        /// <exception cref="Exceptions.AisUnauthorizedException">
        /// Bad credentials.
        /// </exception>
        void ReloadCollaboration();
    }

}
