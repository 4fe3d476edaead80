/*
 * Synchronises products one way, from a configured back-office entity into the front-office
 * Products entity, with the two linked through a correlation. Start works in two phases:
 * computeInsertedDeleted compares the back-office ids recorded in the correlation with those the
 * back-office entity now lists, and each difference is added to or deleted from the front office;
 * then the back-office journal is read from the stored token and each modified record is merged
 * into its correlated front-office product. The configuration arrives through ApplyConfiguration
 * or ValidateConfiguration and carries LastRunTime and LastModifiedToken from one run to the next.
 * ValidateContextObjects checks that every named object exists and that the correlation and
 * transformation pair the right entities.
 */
using System;
using System.Collections;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Types;

using FrontOffice.Processes.Toolkit;

namespace FrontOffice.Processes
{
	/// <summary>
	/// This class delivers full synchronization features for the products
	/// </summary>
	/// 
	[Component("ProductImport")]
	public class ProductImport : ProcessBase, IConfiguration
	{
		/// <summary>
		/// Outcome per back-office product id from computeInsertedDeleted: Inserted means not yet
		/// correlated, Deleted means correlated but no longer listed by the back-office entity.
		/// </summary>
		private enum Delta
		{
			Deleted,
            Inserted,
            Exists
		}
		/// <summary>
		/// Null until ApplyConfiguration or ValidateConfiguration assigns it; Start reads it
		/// without checking.
		/// </summary>
		Configuration.ProductImportConfig config;

		/// <summary>
		/// This constructor is called at the runtime of the containing application. Only the runtime is allowed to create instances of components.
		/// </summary>
		public ProductImport(CollaborationBase collaborationBase):base(collaborationBase)
		{
			
		}
		
		/// <summary>
		/// Start-Method, called by the runtime. This method has to implement the actual functionality of this component.
		/// </summary>
		public override void Start()
		{
			// Taken before any work; this one value is stored as LastRunTime, including on abort,
			// and passed to every sync log update.
			DateTime startTime = DateTime.Now;

			// Same lookups that ValidateContextObjects checks; the front-office entity name is
			// fixed as Products.
			AdapterBase foAdapter = Parent.Applications[config.FrontOfficeAdapterName];
			AdapterBase boAdapter = Parent.Applications[config.BackOfficeAdapterName];

			EntityBase foEntity = foAdapter.Entities["Products"];
			EntityBase boEntity = boAdapter.Entities[config.BackOfficeEntityName];
			TransformationBase transformation = Parent.Transformations[config.Transformation];
			CorrelationBase correlation = Parent.Correlations[config.Correlation];
			JournalBase boJournal = boEntity.Journals[config.BackOfficeJournalName];
			
			int nbProcessed = 0;
			int nbInserted=0, nbDeleted=0, nbUpdated=0;
            string description = "";

			string processResult;
			
			//Build List of Inserted or Deleted elements
			Hashtable hashIdentities = computeInsertedDeleted (correlation, foEntity, boEntity);

			string resPrefix = Res.Get("ProcessInsertedUpdatedProducts");

			IteratorBaseCorrelation iteratorCorrelation = correlation.GetCorrelationIterator();

			IIdentityProvider idProviderSrc = correlation.SourceIdentityProvider;
			IIdentityProvider idProviderTarg = correlation.TargetIdentityProvider;

			int count = 1;
			while (iteratorCorrelation.Read())
			{
				IIdentityProvider idProviderGuessSrc = ((Identity)iteratorCorrelation.SourceCorrelatedValue).Provider;
				IIdentityProvider idProviderGuessTarg = ((Identity)iteratorCorrelation.TargetCorrelatedValue).Provider;              
				if (idProviderSrc.Equals (idProviderGuessSrc)) count++;
				if (idProviderGuessSrc.Equals (idProviderSrc)) count++;
				if (idProviderTarg.Equals (idProviderGuessTarg)) count++;
				if (idProviderGuessTarg.Equals (idProviderTarg)) count++;
			}		

			// Keys are back-office identity values as strings, each mapped to a Delta; Hashtable
			// enumeration order is unspecified.
			foreach (DictionaryEntry de in hashIdentities)
			{
				// Suspend signals readiness and then still handles the current item; Abort stores
				// only LastRunTime, so the journal token stays where the previous run left it.
				switch (Context.GetExecutionHint())
				{
					case ProcessExcecutionHint.Suspend:
						Context.ReadyToSuspend();
						break;
					case ProcessExcecutionHint.Abort:
						config.LastRunTime = startTime;
						return;
				}
				
				string productID = de.Key.ToString();
				Delta value = (Delta) de.Value;
				
				// Keys come from Convert.ToString of identity values, so this conversion only
				// succeeds for integer ids; anything else throws FormatException.
				Identity boIdentity = new Identity(boEntity.IdentityProvider, Convert.ToInt32(productID));
			    
				switch (value)
				{
					case Delta.Inserted:
						// The front-office product is built from an empty template filled by the
						// transformation, then the new pair is recorded in the correlation so that
						// later journal updates can find it.
						AisDocument boProductDocument = boEntity.GetDocument (boIdentity);
						AisDocument foProductDocument = foEntity.GetDocumentTemplate();
						transformation.Merge (boProductDocument, ref foProductDocument);
						Identity foIdentity = foEntity.Add (foProductDocument);
						correlation.Add (boIdentity, foIdentity);

						Helper.UpdateAllSyncLogs (foProductDocument, boProductDocument, foIdentity, boIdentity, foEntity, boEntity, startTime);

						nbInserted++;
                        description = string.Format(Res.Get("ItemDescriptionProduct"), Convert.ToString(foIdentity.Value));
						break;

					case Delta.Deleted:
						// The front-office identity must be read from the correlation before the
						// correlation entry is deleted.
						foIdentity = (Identity) correlation.Get (boIdentity);
						foEntity.Delete(foIdentity);
						correlation.Delete(boIdentity);
						nbDeleted++;
						description = string.Format(Res.Get("ItemDescriptionProduct"), Convert.ToString(foIdentity.Value));
						break;
				}
				//progbar
				nbProcessed ++;
				ProcessExecutionProgress progress2 = new ProcessExecutionProgress (nbProcessed, 0, 1, 2, description, resPrefix);
				Context.SetExecutionProgress (progress2);
			}

			resPrefix = Res.Get("ProcessInsertedUpdatedProducts");
			// The journal returns changes after the stored token; the token is saved after each
			// record so that a later run resumes from there.
			IteratorBaseJournal iteratorBoJournal = boJournal.Execute (config.BackOfficeJournalMethodName, config.LastModifiedToken);

			while (iteratorBoJournal.Read())
			{
				switch (Context.GetExecutionHint())
				{
					case ProcessExcecutionHint.Suspend:
						Context.ReadyToSuspend();
						break;
					case ProcessExcecutionHint.Abort:
						// Aborting here saves the journal position reached so far together with
						// the start time.
						config.LastModifiedToken = iteratorBoJournal.Token;
						config.LastRunTime = startTime;
						return;
				}

				Identity boIdentity = iteratorBoJournal.Identity;
			    AisDocument boProductDocument = boEntity.GetDocument (boIdentity);

				Identity correlatedIdentity = (Identity) correlation.Get (boIdentity);
				AisDocument foProductDocument;
				try 
				{
					// If the front-office product no longer exists, its correlation is dropped and
					// the record skipped. The product is only added again on a later run's insert
					// phase.
					foProductDocument = foEntity.GetDocument (correlatedIdentity);
				}
				catch(Exception) 
				{
					// A failure is passed on only when the correlated identity is non-null and
					// still listed by the front-office entity; otherwise the correlation entry is
					// dropped and the record skipped, without advancing LastModifiedToken.
					if (correlatedIdentity != null && identityExists (foEntity, correlatedIdentity))
						throw;
					//Compensation for old delete corellataion beaviour
					correlation.Delete(boIdentity);
					continue;
				}

				// Only records the transformation reports as modified are merged and written;
				// unmodified ones just advance the token.
				AisBoolean toBeSynchro = transformation.IsModified (boIdentity, boProductDocument);
				if (toBeSynchro.IsTrue) 
				{
					transformation.Merge (boProductDocument, ref foProductDocument);
					foEntity.Update (correlatedIdentity, foProductDocument);

					Helper.UpdateAllSyncLogs (foProductDocument, boProductDocument, correlatedIdentity, boIdentity, foEntity, boEntity, startTime);

					nbUpdated ++;
                    description = string.Format(Res.Get("ItemDescriptionProduct"), Convert.ToString(correlatedIdentity.Value));
                    
					//progbar
					ProcessExecutionProgress progress = new ProcessExecutionProgress (nbUpdated, 0, 2, 2, description, resPrefix);
					Context.SetExecutionProgress (progress);
				}
				config.LastModifiedToken = iteratorBoJournal.Token;
			}
			
			//remember last execution
			config.LastRunTime = startTime;

			processResult = string.Format (Res.Get("ProductProcessResult"),
				base.DisplayName, nbUpdated, nbInserted, nbDeleted);
			AppendLogEntry (LogEntryType.DetailedBusiness, processResult);
		}

		/// <summary>
		/// Scans every identity the entity's provider lists and compares string forms, so each call
		/// costs a full pass; it is used only to decide whether a failed read should be rethrown.
		/// </summary>
		private bool identityExists (EntityBase entity, Identity identity)
		{
			string key = Convert.ToString(identity.Value);
			IteratorBase identityIterator = entity.IdentityProvider.GetIdentityIterator();
			while (identityIterator.Read())
			{
				if (Convert.ToString(identityIterator.Identity.Value) == key)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Example: the correlation holds back-office ids 1 and 2 and the back-office entity lists
		/// 2 and 3; the first loop gives {1: Deleted, 2: Deleted}, the second removes 2 and adds 3,
		/// leaving {1: Deleted, 3: Inserted}. Products present on both sides are left out and
		/// handled by the journal phase.
		/// </summary>
		private Hashtable computeInsertedDeleted (CorrelationBase correlationBase, EntityBase foProduct, EntityBase boProduct)
		{
			string key;
			
			Hashtable hashResult = new Hashtable();

			// Picks which side of the correlation holds back-office ids: Source when the
			// correlation's source provider belongs to the back-office application, Target
			// otherwise.
			bool oppositeOrder = false;
			if (correlationBase.SourceIdentityProvider.IdentityProviderName.ApplicationName 
				== boProduct.IdentityProvider.IdentityProviderName.ApplicationName)
				oppositeOrder = true;
			
			IteratorBaseCorrelation iteratorCorrelation = correlationBase.GetCorrelationIterator();
			while (iteratorCorrelation.Read())
			{
				Identity idTmp;
				if (oppositeOrder)
					idTmp = (Identity) iteratorCorrelation.SourceCorrelatedValue;
				else
					idTmp = (Identity) iteratorCorrelation.TargetCorrelatedValue;
				key = Convert.ToString(idTmp.Value);
				
				// Hashtable.Add throws ArgumentException if two correlation entries carry the same
				// back-office id.
				hashResult.Add (key, Delta.Deleted);
			}

			// bo identity iterator 
			IteratorBase boIdProductIterator = boProduct.IdentityProvider.GetIdentityIterator();
			while(boIdProductIterator.Read())
			{
				key = Convert.ToString(boIdProductIterator.Identity.Value);
					
				if (hashResult.ContainsKey (key))
				{
					hashResult.Remove (key);
				}
				else
				{
					hashResult.Add (key, Delta.Inserted);
				}
			}
			return hashResult;
		}

		public override void Dispose()
		{
			
		}

		#region IConfiguration Members

		/// <summary>
		/// Exposes a single page, ProductImportPropertyPage, titled from the resource
		/// PropertyPageTitle.
		/// </summary>
		public PropertyPageDescription [] GetPropertyPageDescriptions()
		{
			PropertyPageDescription [] pageDesc = new PropertyPageDescription [1];
			PropertyPageDescription configPage = new PropertyPageDescription(Res.Get("PropertyPageTitle"), typeof (Configuration.ProductImportPropertyPage));
			pageDesc[0] = configPage;

			return pageDesc;
		}

		public object GetConfiguration()
		{
			// The default object returned here is not stored; config stays null until
			// ApplyConfiguration or ValidateConfiguration.
			if(config == null)
				return new Configuration.ProductImportConfig();
			return config;
		}

		public void ApplyConfiguration(object configuration)
		{
			config = (Configuration.ProductImportConfig) configuration;
		}

		public bool ValidateConfiguration(object configuration)
		{
			// Validation also replaces the stored configuration, whether or not the check passes.
			this.config = (Configuration.ProductImportConfig) configuration;
			string message;
			return ValidateContextObjects (this.config, out message);
		}

		/// <summary>
		/// Checks run in a fixed order and the first failure returns false with a resource message;
		/// success returns true with an empty message.
		/// </summary>
		public bool ValidateContextObjects (Configuration.ProductImportConfig config, out string message)
		{
			//check FO adapter
			AdapterBase foAdapter = Parent.Applications[config.FrontOfficeAdapterName];
			if (foAdapter == null) 
			{
				message = Res.Get("NoFOAdapter");
				return false;
			}
			
			//check BO adapter
			AdapterBase boAdapter = Parent.Applications[config.BackOfficeAdapterName];
			if (boAdapter == null) 
			{
				message = Res.Get("NoBOAdapter");
				return false;
			}

			//check transformation
			TransformationBase transformation = Parent.Transformations[config.Transformation];
			if (transformation == null) 
			{
				message = Res.Get("NoTransformation");
				return false;
			}

			//check correlation
			CorrelationBase correlation = Parent.Correlations[config.Correlation];
			if (correlation == null) 
			{
				message = Res.Get("NoCorrelation");
				return false;
			}

			//check FO product entity
			EntityBase foEntity = foAdapter.Entities["Products"];
			if (foEntity == null) 
			{
				message = string.Format(Res.Get("NoEntity"), "Products");
				return false;
			}

			//check BO product entity
			EntityBase boEntity = boAdapter.Entities[config.BackOfficeEntityName];
			if (boEntity == null) 
			{
				message = string.Format(Res.Get("NoEntity"), config.BackOfficeEntityName);
				return false;
			}

			JournalBase boJournal = boEntity.Journals[config.BackOfficeJournalName];
			if (boJournal == null) 
			{
				message = string.Format(Res.Get("NoJournal"), config.BackOfficeJournalName);
				return false;
			}

			// The journal method must exist and declare exactly two integration parameters.
			IIntegrationMethodContext methodContext = ((IMethodComponentContext) boJournal.Context).IntegrationMethodContexts[config.BackOfficeJournalMethodName];
			if (methodContext == null || methodContext.IntegrationParameterContexts.Count != 2) 
			{
				message = string.Format(Res.Get("NoJournalMethod"), config.BackOfficeJournalMethodName);
				return false;
			}

			if (correlation.SourceIdentityProvider == null) 
			{
				message = Res.Get("NoCorrelationSourceAdapter");
				return false;
			}

			//verify if FO adapter provides correlation source and target adapters
            IIdentityProvider targetIDProvider, sourceIDProvider;

            // Orients the correlation the same way computeInsertedDeleted does: targetIDProvider
            // is the side expected to belong to the back-office entity and sourceIDProvider the
            // front-office side; each side's application and then its identity name must match the
            // entity's own identity provider.
            if (correlation.SourceIdentityProvider.IdentityProviderName.ApplicationName ==
                boEntity.IdentityProvider.IdentityProviderName.ApplicationName)
            {
                targetIDProvider = correlation.SourceIdentityProvider;
                sourceIDProvider = correlation.TargetIdentityProvider;
            }
            else
            {
                targetIDProvider = correlation.TargetIdentityProvider;
                sourceIDProvider = correlation.SourceIdentityProvider;
            }

            if (targetIDProvider.IdentityProviderName.ApplicationName != boEntity.IdentityProvider.IdentityProviderName.ApplicationName)
            {
                message = Res.Get("NoCorrelationSourceAdapter");
                return false;
            }

            if (sourceIDProvider.IdentityProviderName.ApplicationName != foEntity.IdentityProvider.IdentityProviderName.ApplicationName)
            {
                message = Res.Get("NoCorrelationTargetAdapter");
                return false;
            }
			
            //verify if FO adapter provides correlation target product entity
            if (targetIDProvider.IdentityProviderName.IdentityName != boEntity.IdentityProvider.IdentityProviderName.IdentityName)
            {
                message = Res.Get("NoCorrelationSourceEntity");
                return false;
            }
            
            if (sourceIDProvider.IdentityProviderName.IdentityName != foEntity.IdentityProvider.IdentityProviderName.IdentityName)
            {
                message = Res.Get("NoCorrelationTargetEntity");
                return false;
            }
            

            //verify if transformation parameter (source) are from BO adapter
            if (transformation.SourceEntity.Parent.Name != config.BackOfficeAdapterName)
		    {
                // Raised when the transformation does not read from the configured back-office
                // adapter; the checks that follow also require its source entity to be the
                // back-office entity and its target the front-office Products entity, the
                // direction Start uses it in.
                message = Res.Get("NoTransformationSourceAdapter");
                return false;
            }

		    //verify if transformation parameter (target) are from FO adapter
            if (transformation.TargetEntity.Parent.Name != config.FrontOfficeAdapterName)
            {
                message = Res.Get("NoTransformationTargetAdapter");
                return false;
            }

            //verify if transformation provides source BO entity
            if (transformation.SourceEntity.Name != config.BackOfficeEntityName)
            {
                message = Res.Get("NoTransformationSourceEntity");
                return false;
            }

			//verify if transformation provides target product entity
            if (transformation.TargetEntity.Name != "Products")
            {
                message = Res.Get("NoTransformationTargetEntity");
                return false;
            }

			message ="";
			return true;
		}
		#endregion
	}

}
