/*
 * Declares management of top-level processes, each addressed by name alone, and inherits the
 * logging overloads of IInfoServices. Info calls return ProcessInfo or ProcessInfos,
 * GetProcessInstance returns a ProcessBase, and processes are imported and exported through files.
 * ValidateImportFile reports the top-level names through an out array.
 */
namespace LANSANIA.Server.Definition.Services
{
    using System.Collections.Specialized;
    using LANSANIA.Server.Definition.Services.Common;
    using LANSANIA.Server.Definition.Models;
    using LANSANIA.Adapter.Integration;

    public interface IProcessInfoServices
        : IInfoServices
    {
        ProcessInfo AddProcessInfo(ProcessInfo newProcessInfo);
        ProcessInfo UpdateProcessInfo(string name, ProcessInfo updatedProcessInfo);
        ProcessInfo ReloadProcessInfo(string name);
        ProcessInfos ReloadProcessInfos();
        ProcessInfo RenameProcessInfo(string name, string newName);
        /// <summary>
        /// Delete returns ProcessInfos, not a single ProcessInfo.
        /// </summary>
        ProcessInfos DeleteProcessInfo(string name);
        ProcessInfo GetProcessInfo(string name);
        ProcessInfos GetProcessInfos();
        ProcessInfo UnloadProcessInfo(string name);
        ProcessInfos UnloadProcessInfos();

        ProcessBase GetProcessInstance(string name);

        void ImportProcesses(string importFileName, NameValueCollection topLevelRenames);
        bool ValidateImportFile(string importFileName, out string[] topLevelNames);

        void ExportProcesses(string exportFileName);
        void ExportProcess(string name, string exportFileName);
    }
}
