using System;
using System.Windows.Forms;

using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Collections;


using FrontOffice.Adapter.Tools;
using FrontOffice.Adapter.Entities.Quotation;
using FrontOffice.Adapter.Entities.Account.Association;
using FrontOffice.Processes.Toolkit;



namespace FrontOffice.Processes
{
	/// <summary>
	/// Processes all unprocessed quotations
	/// and creates a corresponding document
	/// in the back office for each of them
	/// </summary>
	[ComponentAttribute("QuotationSubmit")]
	public class QuotationSubmit : ProcessBase, IConfiguration
	{

		/// <summary>
		/// Holds the config of the process instance
		/// </summary>
		private FrontOffice.Processes.Configuration.QuotationSubmitConfig config = null;


		/// <summary>
		/// The configuration stays null until ApplyConfiguration or ValidateConfiguration assigns
		/// it.
		/// </summary>
		public QuotationSubmit(CollaborationBase collaborationBase) : base(collaborationBase)
		{
		}


		public override void Dispose()
		{
		}


		#region IConfiguration implemenation

		public PropertyPageDescription[] GetPropertyPageDescriptions()
		{
			PropertyPageDescription[] propertyPageDescriptions = new PropertyPageDescription[1];                                                                                                     
			PropertyPageDescription propertyPageDescription = 
				new PropertyPageDescription(Res.Get("PropertyPageTitle"), 
									typeof(FrontOffice.Processes.Configuration.QuotationSubmitPropertyPage));

			propertyPageDescriptions[0] = propertyPageDescription;
			return propertyPageDescriptions;
		}

		
		public object GetConfiguration()
		{
			// Before any configuration is applied, this returns a fresh default object without
			// storing it.
			if (this.config == null)
			{
				return new FrontOffice.Processes.Configuration.QuotationSubmitConfig();
			}
			else
			{
				return this.config;
			}
		}


		public void ApplyConfiguration(object configuration)
		{
			this.config = (FrontOffice.Processes.Configuration.QuotationSubmitConfig)configuration;
		}


		public bool ValidateConfiguration(object configuration)
		{
			// Validation also stores the configuration it receives, so a configuration that fails
			// validation still replaces the current one.
			this.config = (FrontOffice.Processes.Configuration.QuotationSubmitConfig)configuration;
			string message;
			return ValidateContextObjects(config,out message);
		}

		#endregion

		


		/// <summary>
		/// Checks the Application, the entitites and the journals
		/// </summary>
		public bool ValidateContextObjects(FrontOffice.Processes.Configuration.QuotationSubmitConfig config, out string message)
		{

			// The checks run in order and stop at the first failure, whose message is returned
			// through the out parameter.
			AdapterBase sourceAdapter = Parent.Applications[config.FrontOfficeAdapterName];
			AdapterBase targetAdapter;
			EntityBase sourceEntity;
			EntityBase targetEntity;
			EntityBase accountEntity;

			AssociationBase accountAssociation;
			TransformationBase transformation;
			JournalBase transformationJournal;
			AccountAssociationQueries accountAssocQuery;
			ServiceBase quotationService;

			// error if no source adapter
			if ( sourceAdapter == null)
			{	
				message = Res.Get("NoFOAdapter");
				return false;
			}


			// error if no target adapter
			targetAdapter = Parent.Applications[config.BackOfficeAdapterName];
			if ( targetAdapter == null)
			{
				message = Res.Get("NoBOAdapter");
				return false;
			}

			// error if no transformation found
			transformation = Parent.Transformations[config.Transformation];
			if ( transformation == null)
			{
				message = Res.Get("NoTransformation");
				return false;
			}

			// return false if no entities found
			sourceEntity = sourceAdapter.Entities["Quotations"];						
			if ( sourceEntity == null )
			{	
				message = string.Format(Res.Get("NoEntity"),"Quotations");
				return false;
			}

			#region search for QuotationServices service
			// search "QuotationServices" service
			quotationService = sourceEntity.Services["QuotationServices"];
			if ( quotationService == null )
			{	
				message = string.Format(Res.Get("NoService"),"QuotationServices");
				return false;
			}
			#endregion

			// return false if no target entity found
			targetEntity = targetAdapter.Entities[config.BackOfficeEntityName];
			if ( targetEntity == null )
			{	
				message = string.Format(Res.Get("NoEntity"),config.BackOfficeEntityName);
				return false;
			}

			accountEntity = sourceAdapter.Entities["Accounts"];
			if ( accountEntity == null )
			{
				message = string.Format(Res.Get("NoEntity"),"Accounts");
				return false;
			}

			// return false if no entity found
			if ( targetAdapter.Entities[config.BackOfficeCustomerEntityName] == null )
			{
				message = string.Format(Res.Get("NoEntity"),config.BackOfficeCustomerEntityName);
				return false;
			}

			// return false if transformation does not include the correct sourceadapter
			if ( transformation.SourceEntity.Parent.Name != config.FrontOfficeAdapterName )
			{
				message = Res.Get("NoTransformationSourceAdapter");
				return false;
			}

			// return false if transformation does not include the correct targetadapter
			if ( transformation.TargetEntity.Parent.Name != config.BackOfficeAdapterName )
			{
				message = Res.Get("NoTransformationTargetAdapter");
				return false;
			}

			// return false if transformation does not include the correct sourceentity
			if ( transformation.SourceEntity.Name != "Quotations" )
			{
				message = Res.Get("NoTransformationSourceEntity");
				return false;
			}

			// return false if transformation does not include the correct targetentity
			if ( transformation.TargetEntity.Name != config.BackOfficeEntityName )
			{
				message = Res.Get("NoTransformationTargetEntity");
				return false;
			}
			
			// return false if no journal found on the source entity
			transformationJournal = sourceEntity.Journals["QuotationJournals"];

			if ( transformationJournal == null )
			{
				message = string.Format(Res.Get("NoJournal"),"QuotationJournals");
				return false;
			}
			
			#region search for "AccountAssociations" Association

			accountAssociation = accountEntity.Associations["AccountAssociations"];
			
			if ( accountAssociation == null )
			{
				message = string.Format(Res.Get("NoAssociation"),"AccountAssociations");
				return false;
			}


			// search for and set the "AccountAssociations" association query
			accountAssocQuery = (AccountAssociationQueries)accountAssociation.Queries["AccountAssociationQueries"];
			
			if ( accountAssocQuery == null )
			{
				message = string.Format(Res.Get("NoAssociationQuery"),"AccountAssociationQueries");
				return false;
			}
			#endregion

			message = "";
			return true;
		}




		/// <summary>
		/// Starts the process instance.
		/// </summary>
		public override void Start()
		{
			// get datasource adapter object
			AdapterBase sourceAdapter = Parent.Applications[config.FrontOfficeAdapterName];
			// get target adapter object
			AdapterBase targetAdapter = Parent.Applications[config.BackOfficeAdapterName];

			EntityBase sourceEntity = sourceAdapter.Entities["Quotations"];
			EntityBase targetEntity = targetAdapter.Entities[config.BackOfficeEntityName];
			EntityBase accountEntity = sourceAdapter.Entities["Accounts"];
			EntityBase accountEntityTarget = targetAdapter.Entities[config.BackOfficeCustomerEntityName];

			AssociationBase accountAssoc;
			TransformationBase trans = Parent.Transformations[config.Transformation];
			QuotationJournals transJourn = (QuotationJournals)sourceEntity.Journals["QuotationJournals"];
			
			accountAssoc = accountEntity.Associations["AccountAssociations"] ;
			QuotationServices quotationService;
			AccountAssociationQueries accAssocQuery = (AccountAssociationQueries)accountAssoc.Queries["AccountAssociationQueries"];
			IteratorBaseJournal refIter;

			AisDocument targetDoc;
			QuotationDocument sourceDoc;
			Identity targetDocId;
			Identity sourceDocId;
			JournalToken journalToken;
			DateTime processRunDate = DateTime.Now;

			int accountID;
			string error;
			string message;
			int iCntReceived     = 0;
			int iCntProcessed    = 0;
			int iCntProcessError = 0;


			// The run resumes after the last stored token. A null token is passed through
			// unchanged to ListAddedQuotations.
			journalToken = (JournalToken)config.LastProcessedQuotationToken;

			refIter = transJourn.ListAddedQuotations(journalToken);

			while (refIter.Read() == true)
			{
				// The execution hint is checked before each item. On Stop, the token of the last
				// handled item is saved, so the next run continues from there.
				switch (this.Context.GetExecutionHint())
				{
					case ProcessExcecutionHint.Pause :
						Context.ReadyToSuspend();
						break;
					case ProcessExcecutionHint.Stop :
						config.LastProcessedQuotationToken = journalToken;
						config.LastRunTime = (AisDateTime)processRunDate;
						return;
					case ProcessExcecutionHint.NotSet :
						break;
				}

				// The token is advanced before the item is handled. It is stored only after a
				// successful add or a rejection, so an item that throws is read again on the next
				// run.
				journalToken = (JournalToken)refIter.Token;
				sourceDocId = refIter.Identity;
				iCntReceived ++;

				sourceDoc = (QuotationDocument)sourceEntity.GetDocument(sourceDocId);
				// get account identity

				accountID = sourceDoc.AccountID.Value;

				// generate account identity
				Identity accountIdTarget = new Identity(accountEntity.IdentityProvider, accountID);
				
				
				// get a new target document object
				targetDoc = targetEntity.GetDocumentTemplate();

				try
				{
					trans.Merge(sourceDoc, ref targetDoc);

				}
				catch (Exception ex)
				{
					// walk down the exceptions to get the message of the e.g. validation exception
					Exception innerException = ex;
					// The innermost exception carries the message that decides whether a mapping
					// failure occurred.
					while (innerException.InnerException != null)
					{
						innerException = innerException.InnerException;
					}

					// if we catched a mapping exception, we reject the quotation
					if (innerException.Message.StartsWith("MappingException"))
					{
						// cut the prefix 
						error = innerException.Message;
						// This strips the "MappingException" prefix and the character after it.
						// For example, "MappingException: x" becomes "x".
						error = error.Substring("MappingException".Length + 1).Trim();
						
						quotationService = ((QuotationServices)sourceEntity.Services["QuotationServices"]);
						
						// reject quotation
						quotationService.RejectQuotation(sourceDocId,error);

						message = string.Format(Res.Get("QuotationSubmitError"),sourceDocId.Value,error);
						base.AppendLogEntry(LogEntryType.Error,message);
						iCntProcessError ++;
						
						// A rejected quotation counts as handled, so its token is saved and it is
						// not retried.
						config.LastProcessedQuotationToken = journalToken;
						
						// The progress value is the running count of received items, not processed
						// ones.
						ProcessExecutionProgress progress = new ProcessExecutionProgress(iCntReceived
							,string.Format(Res.Get("ItemDescriptionQuotation"),sourceDocId.Value.ToString()));
						Context.SetExecutionProgress(progress);
						continue;
					}

					// otherwise we throw the exception signalling that there is still a serious error
					throw ex;
					
				}

				// The token is saved only after the add succeeds.
				targetEntity.Add(targetDoc);

				iCntProcessed++;

				
				config.LastProcessedQuotationToken = journalToken;
				
				ProcessExecutionProgress successProgress = new ProcessExecutionProgress(iCntReceived
					,string.Format(Res.Get("ItemDescriptionQuotation"),sourceDocId.Value.ToString()));
				Context.SetExecutionProgress(successProgress);
			}

			// LastRunTime records the start time of this run, not the time it finished.
			config.LastRunTime = (AisDateTime)processRunDate;

			message = string.Format(Res.Get("QuotationSubmitResult")
				,base.DisplayName,iCntReceived,iCntProcessed,iCntProcessError);
			AppendLogEntry(LogEntryType.Information,message);
		}
	}

}
