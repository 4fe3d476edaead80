namespace LANSANIA.Server.ConfigServices
{
  /// <summary>
  /// Configuration services of one collaboration; components are addressed by a path such as
  /// "ApplicationInfos/App1/EntityInfos/Ent1".
  /// </summary>
  public interface ICollaborationConfigServices
  {
    ExecutionState ExecutionState { get; }

    void ChangeAdministratorPassword(string oldPassword, string newPassword);

    void ChangeUserPassword(string oldPassword, string newPassword);

    bool HasConfiguration(string targetComponentPath);

    string GetConfiguration(string targetComponentPath);

    void SetConfiguration(string targetComponentPath, string configuration);

    void ReloadCollaboration();
  }
}
