using System;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

namespace LANSANIA.Server.Extension.Report
{
    public class ReportModel
	{
		private CollaborationInfo collaborationInfo; 
		private CollaborationReferenceInfo collaborationReferenceInfo;

		public ReportModel(CollaborationReferenceInfo collaborationRef, CollaborationInfo collaborationInfo)
		{
			this.collaborationInfo = collaborationInfo;
            collaborationReferenceInfo = collaborationRef;
		}

		/// <summary>
		/// Returns a name not yet used by any document in the collection. If startCaption is null,
		/// empty or not a valid identifier, defaultCaption is used instead. A digit suffix is
		/// appended until the name is free: with "Sales" and "Sales1" taken, the result is
		/// "Sales2".
		/// </summary>
		public static string CreateCaption(DocumentCollectionBase documentCollection, string defaultCaption, string startCaption) 
		{
			string caption;
			int captionNo = 1;

			// An invalid start name is replaced as a whole rather than repaired, so the result is
			// always defaultCaption or a valid startCaption, plus a possible counter.
			if (startCaption == null || startCaption.Length == 0 || !CodeGenerator.IsValidLanguageIndependentIdentifier(startCaption)) 
				startCaption = defaultCaption;

			caption = startCaption;
			// Each pass scans the whole collection, so the cost grows with the number of documents
			// times the number of names tried.
			while (CaptionExists(documentCollection, caption)) 
			{
				// The suffix is appended to the base name, not to the last name tried, so the loop
				// gives "Sales1", "Sales2" and never "Sales12".
				caption = startCaption + captionNo.ToString();
				captionNo ++;
			}
			return caption;
		}

		private static bool CaptionExists(DocumentCollectionBase documentCollection, string caption) 
		{
            foreach (DocumentBase document in documentCollection)
			{
				// The match is ordinal and case-sensitive, so "sales" and "Sales" count as
				// different names here.
				if (caption.Equals(document.Name)) 
					return true;
			}
			return false;
		}

		public CompositeReportletInfo AddNewCompositeReportlet(string reportName, string displayName, string description, string applicationName, string entityName, AssemblyComponentProxy assemblyComponentProxy)
		{
			// The stored DisplayName keeps the report prefix and the raw text. Only Name is
			// filtered and made unique, so two reportlets can share a DisplayName.
			displayName = reportName + "_" + displayName;
			string filteredCaption = CommonHelpers.FilterIdentifier(displayName);
			// Uniqueness is checked against the local copy of CompositeReportletInfos, so that
			// collection must be current before this call to avoid a name clash on the server.
			filteredCaption = CreateCaption(collaborationInfo.CompositeReportletInfos, "CompositeReportletInfo", filteredCaption);

			CompositeReportletInfo compositeReportletInfo = new CompositeReportletInfo();
			compositeReportletInfo.Name = filteredCaption;
			compositeReportletInfo.DisplayName = displayName;
			compositeReportletInfo.Description = description;

            //設定EnvironmentEntityName與EnvironmentApplicationName屬性
            //實作報表化匯出報表化組件物件表格時，能結合批次加入應用系統與實體，不使用實體容器與應用系統容器的預設值
            compositeReportletInfo.EnvironmentApplicationName = applicationName;
            compositeReportletInfo.EnvironmentEntityName = entityName;

			compositeReportletInfo.ComponentName = assemblyComponentProxy.Name;
			compositeReportletInfo.AssemblyName = assemblyComponentProxy.AssemblyName;
			compositeReportletInfo.AssemblyType = assemblyComponentProxy.AssemblyProxy.AssemblyType;

			// The as-cast yields null if the collection's Service is not this interface, and the
			// call below would then throw NullReferenceException.
			ICompositeReportletInfoServices connectionInfoServices = collaborationInfo.CompositeReportletInfos.Service as ICompositeReportletInfoServices;

			// The server's returned object replaces the local one, so callers receive whatever the
			// service stores or assigns rather than the instance built above.
			compositeReportletInfo = connectionInfoServices.AddCompositeReportletInfo(compositeReportletInfo);

			return compositeReportletInfo;
        }

		public CollaborationInfo CollaborationInfo
		{
			get { return collaborationInfo; }
		}

		public CollaborationInfo UpdateCollaborationInfo()
		{
			// get the designer service to interact with the server.
            ICollaborationService collaborationService = collaborationReferenceInfo.Service as ICollaborationService;

			// get the collaboration Info. We have to get a new CollaborationInfo object because an old one can
			// cause a concurrency mode error when one tries to update data, since the old ConcurrenceData will result in a
			// Concurrency Mode error.

			collaborationInfo = collaborationService.CollaborationInfoServices.GetCollaborationInfo();
			return collaborationInfo;
		}

		public ReportletInfo GetReportletInfo(string applicationCaption, string entityCaption, string reportletCaption)
		{
			// get the designer service to interact with the server.
            ICollaborationService collaborationService = collaborationReferenceInfo.Service as ICollaborationService;

			ReportletInfo reportletInfo = collaborationService.ReportletInfoServices.GetReportletInfo(applicationCaption, entityCaption, reportletCaption);
			return reportletInfo;
		}

		/// <summary>
		/// update the composite reportlet on the server
		/// </summary>
		/// <param name="compositeReportlet">the composite reportlet which will be updated</param>
		public CompositeReportletInfo UpdateCompositeReportletInfo(CompositeReportletInfo compositeReportlet)
		{
			// get the designer service to interact with the server.
			ICollaborationService collaborationService = collaborationReferenceInfo.Service as ICollaborationService;

			// update the composite reportlet on the server
			CompositeReportletInfo updateCompositeReportletInfo = collaborationService.CompositeReportletInfoServices.UpdateCompositeReportletInfo(compositeReportlet.Name, compositeReportlet);

			return updateCompositeReportletInfo;

		}

		/// <summary>
		/// get the composite reportlet from the server
		/// </summary>
		/// <param name="compositeReportletCaption">the composite reportlet caption</param>
		public CompositeReportletInfo GetCompositeReportletInfo(string compositeReportletCaption)
		{
			// get the designer service to interact with the server.
			ICollaborationService collaborationService = collaborationReferenceInfo.Service as ICollaborationService;

			// get the composite reportlet from the designer service
			CompositeReportletInfo compositeReportletInfo = collaborationService.CompositeReportletInfoServices.GetCompositeReportletInfo(compositeReportletCaption);
			return compositeReportletInfo;
		}

		/// <summary>
		/// 取得報表化組件物件定義內容
		/// </summary>
		/// <param name="compositeReportletCaption">報表化組件物件名稱</param>
		/// <returns>報表化組件物件定義內容</returns>
		public string GetCompositeReportletConfiguration(string compositeReportletCaption)
		{
			// The configuration is addressed by a path made from the reportlet name under this
			// fixed folder, so the caption must be the stored Name, not the DisplayName.
			string componentRelativePath = "CompositeReportletInfos/{0}";

			string componentPath = string.Format(componentRelativePath, compositeReportletCaption);

			// get the designer service to interact with the server.
			ICollaborationService collaborationService = collaborationReferenceInfo.Service as ICollaborationService;

			string configurationData = collaborationService.GetComponentConfiguration(componentPath);

			return configurationData;
		}

		/// <summary>
		/// delete the composite reportlet from the server
		/// </summary>
		/// <param name="compositeReportletCaption">the composite reportlet which will be deleted</param>
		public void RemoveCompositeReportletInfo(string compositeReportletCaption)
		{
			// get the designer service to interact with the server.
			ICollaborationService collaborationService = collaborationReferenceInfo.Service as ICollaborationService;
			// Any failure while deleting is swallowed, so callers cannot tell a successful delete
			// from a failed one.
			try
			{
				// delete the composite reportlet from the server
				collaborationService.CompositeReportletInfoServices.DeleteCompositeReportletInfo(compositeReportletCaption);
			}
			catch (Exception)
			{
			}
		}
	}
}
