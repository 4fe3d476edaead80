/*
 * Manages collaboration folders and component files on disk. It checks component names, imports a
 * collaboration from a directory, exports one with new credentials, and stores transformation code
 * with a single backup. Paths come from the CoreContext given to the constructor, which also
 * supplies the log used on export. Import and export both go through the recursive CopyDirectory
 * and then rewrite the collaboration XML with CollaborationInfo.ImportXml and WriteXml. The
 * explicit IComponentServices members forward to the internal methods.
 * GetUniqueComponentDisplayName is a static helper that uses no instance state.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using LANSANIA.Server.Core;

namespace LANSANIA.Server.Services.Common
{
	public class ComponentServices : ServicesBase, Definition.Services.Common.IComponentServices
	{
		private CoreContext coreContext;

		public ComponentServices(CoreContext coreContext)
		{
			this.coreContext = coreContext;
		}

		/// <summary>
		/// A name passes only if CodeGenerator accepts it as a language-independent identifier and
		/// it has at most 80 characters. For example, "Order_1" passes, "my-name" fails on the
		/// hyphen, and an 81-character identifier fails on length alone.
		/// </summary>
		internal bool ValidateComponentName(string name)
		{
			return CodeGenerator.IsValidLanguageIndependentIdentifier(name) && (name.Length <= 80);
		}

		/// <summary>
		/// Requires that path exists and that no folder exists yet for collaborationName; either
		/// failed check throws before anything is copied. Example: importing as "Sales" copies all
		/// files into the Sales collaboration folder, loads the first XML that parses, writes it
		/// back as Sales.xml with the new names, and removes the source XML.
		/// </summary>
		internal void ImportCollaborationFromDirectory(string path, string collaborationName, string displayName)
		{
			Definition.Models.CollaborationInfo imported = null;
			string collaborationPath;
			string xmlFilePath;
			string origPath = null;

			if (!Directory.Exists(path))
			{
				throw new DirectoryNotFoundException();
			}

			collaborationPath = coreContext.CollaborationPath(collaborationName);
			if (Directory.Exists(collaborationPath))
			{
				throw new Definition.Services.Exceptions.NamingConflictException(collaborationName,
					Definition.Services.Exceptions.NamingConflictType.IdenticalName,
					Definition.Services.Exceptions.NameType.CollaborationName,
					"A collaboration with the name '" + collaborationName + "' already exists.");
			}

			// The copy happens before any XML is checked; the copied folder is removed again
			// when no collaboration loads from it.
			ComponentServices.CopyDirectory(path, collaborationPath);

			// Only top-level XML files are tried, in the order Directory.GetFiles returns them.
			// The first file that ImportXml accepts wins, and break ends the loop. A file that
			// throws resets imported to null, so a failed final attempt leaves imported null.
			foreach (string fileName in Directory.GetFiles(collaborationPath, "*.xml"))
			{
				try
				{
					imported = new Definition.Models.CollaborationInfo();
					imported.ImportXml(fileName);
					origPath = fileName;
				}
				catch (Exception)
				{
					imported = null;
					continue;
				}
				break;
			}

			// Either no XML file existed or none loaded. The copied folder is deleted recursively
			// so the conflict check above does not block a later import under the same name.
			if (imported == null)
			{
				Directory.Delete(collaborationPath, true);
				throw new ApplicationException("No valid collaboration found.");
			}

			string origName = imported.Name;
			// ComponentName is forced to "Collaboration"; only Name and DisplayName come from the
			// caller, and all other fields keep the values read from the file.
			imported.ComponentName = "Collaboration";
			imported.Name = collaborationName;
			imported.DisplayName = displayName;

			xmlFilePath = Path.Combine(collaborationPath, collaborationName + ".xml");
			imported.WriteXml(xmlFilePath);

			// The source file is deleted only when its file name differs; with the same name WriteXml
			// already replaced it, and deleting would remove the new file.
			if (!string.Equals(Path.GetFileName(origPath), Path.GetFileName(xmlFilePath), StringComparison.OrdinalIgnoreCase))
			{
				File.Delete(origPath);
			}
		}

		/// <summary>
		/// Copies the stored collaboration folder into path, creating path when missing and
		/// overwriting files already there. It then rewrites collaborationName.xml in the copy with
		/// the given passwords and expiration date, so only the exported copy is changed and the
		/// stored folder is only read.
		/// </summary>
		internal void ExportCollaborationToDirectory(string path, string collaborationName, string adminPassword, string userPassword, DateTime expirationDate)
		{
			string collaborationPath = coreContext.CollaborationPath(collaborationName);

			// This call sits outside the try block, so a failure to create the target folder is
			// not logged here.
			Directory.CreateDirectory(path);
			// Any failure is logged and then rethrown to the caller.
			try
			{
				ComponentServices.CopyDirectory(collaborationPath, path);
				string xmlFilePath = Path.Combine(path, collaborationName + ".xml");

				Definition.Models.CollaborationInfo collaborationInfo = new Definition.Models.CollaborationInfo();
				collaborationInfo.ImportXml(xmlFilePath);

				collaborationInfo.AdminPassword = adminPassword;
				collaborationInfo.UserPassword = userPassword;
				collaborationInfo.ExpirationDate = expirationDate;

				collaborationInfo.WriteXml(xmlFilePath);
			}
			catch (Exception exception)
			{
				coreContext.LogManager.Append(exception);
				throw;
			}
		}

		/// <summary>
		/// Keeps exactly one previous version: an existing name.bak is deleted, the current
		/// name.xml is renamed to name.bak, and the code is written to a fresh name.xml. The delete
		/// must come first because File.Move throws when its destination exists. On the first store
		/// there is no .xml yet, so no backup is made.
		/// </summary>
		internal void StoreTransformationCode(string name, string collaborationName, string transformationCode)
		{
			string transformationPath = coreContext.CollaborationTransformationPath(collaborationName);
			string origTransformationFileName = Path.Combine(transformationPath, name + ".bak");
			string transformationFileName;

			transformationFileName = Path.Combine(transformationPath, name + ".xml");

			if (File.Exists(origTransformationFileName))
			{
				File.Delete(origTransformationFileName);
			}

			if (File.Exists(transformationFileName))
			{
				File.Move(transformationFileName, origTransformationFileName);
			}

			using (StreamWriter writer = new StreamWriter(transformationFileName, false))
			{
				writer.Write(transformationCode);
				writer.Flush();
			}
		}

		#region Common.IComponentServices サブセット メンバ

		/// <summary>
		/// Each interface member below forwards unchanged to the internal method of the same name.
		/// </summary>
		bool Definition.Services.Common.IComponentServices.ValidateComponentName(string name)
		{
			return ValidateComponentName(name);
		}

		void Definition.Services.Common.IComponentServices.ImportCollaborationFromDirectory(string path, string collaborationName, string displayName)
		{
			ImportCollaborationFromDirectory(path, collaborationName, displayName);
		}

		void Definition.Services.Common.IComponentServices.ExportCollaborationToDirectory(string path, string collaborationName, string adminPassword, string userPassword, DateTime expirationDate)
		{
			ExportCollaborationToDirectory(path, collaborationName, adminPassword, userPassword, expirationDate);
		}

		void Definition.Services.Common.IComponentServices.StoreTransformationCode(string name, string collaborationName, string transformationCode)
		{
			StoreTransformationCode(name, collaborationName, transformationCode);
		}

		#endregion

		/// <summary>
		/// Appends the smallest free number to a taken name, with no separator. Example: if "Query"
		/// and "Query1" exist, the loop tries 1 and then 2 and returns "Query2". A name that is not
		/// taken is returned unchanged.
		/// </summary>
		public static string GetUniqueComponentDisplayName(Definition.Models.DocumentCollectionBase documentCollectionBase, string displayName)
		{
			if (documentCollectionBase.FindDocumentWithDisplayName(displayName) != null)
			{
				int i = 1;
				while (documentCollectionBase.FindDocumentWithDisplayName(displayName + i.ToString()) != null)
				{
					i++;
				}
				displayName += i.ToString();
			}
			return displayName;
		}

		/// <summary>
		/// Recursively copies every file and subfolder of source into target, creating target when
		/// it is missing. A trailing separator is added to target first.
		/// </summary>
		private static void CopyDirectory(string source, string target)
		{
			if (target[target.Length - 1] != Path.DirectorySeparatorChar)
			{
				target += Path.DirectorySeparatorChar;
			}
			if (!Directory.Exists(target))
			{
				Directory.CreateDirectory(target);
			}
			string[] fileSystemEntries = Directory.GetFileSystemEntries(source);
			foreach (string fileSystemEntry in fileSystemEntries)
			{
				// Directory.Exists tells subfolders apart from files; a subfolder recurses into a
				// folder of the same name under target.
				if (Directory.Exists(fileSystemEntry))
				{
					ComponentServices.CopyDirectory(fileSystemEntry, Path.Combine(target, Path.GetFileName(fileSystemEntry)));
				}
				else
				{
					// Overwrite is true, so files already present in target are replaced rather
					// than causing an exception.
					File.Copy(fileSystemEntry, Path.Combine(target, Path.GetFileName(fileSystemEntry)), true);
				}
			}
		}
	}
}
