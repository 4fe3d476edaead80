/*
 * Declares generic operations on documents, typed as DocumentBase and DocumentCollectionBase so
 * that one implementation can serve any kind of document. Single-item operations return a document
 * and collection operations return a collection.
 */
namespace LANSANIA.Server.Definition.Services.Common
{
    using LANSANIA.Server.Definition.Models;
    using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

    public interface IInfoService
    {
        DocumentBase AddInfo(DocumentCollectionBase documentCollectionBase, DocumentBase newDocumentBase);
        DocumentBase UpdateInfo(DocumentBase documentBase, DocumentBase updatedDocumentBase);
        DocumentBase ReloadInfo(DocumentBase documentBase);
        DocumentCollectionBase ReloadInfos(DocumentCollectionBase documentCollectionBase);
        DocumentBase RenameInfo(DocumentBase documentBase, string newName);
        /// <summary>
        /// Deleting one document returns a DocumentCollectionBase, not a DocumentBase.
        /// </summary>
        DocumentCollectionBase DeleteInfo(DocumentBase documentBase);
        DocumentCollectionBase DeleteInfos(DocumentCollectionBase documentCollectionBase);
        DocumentBase UnloadInfo(DocumentBase documentBase);
        DocumentCollectionBase UnloadInfos(DocumentCollectionBase documentCollectionBase);

        /// <summary>
        /// Returns the assembly component proxy of a document, the same proxy type that the
        /// component management contracts use.
        /// </summary>
        AssemblyComponentProxy GetAssemblyComponentProxy(DocumentBase documentBase);
    }
}
