/*
 * Builds a report component that combines the output of a configured list of reportlets into one
 * document and exposes it as a single dynamic integration method named after the component.
 * ValidateConfiguration and ApplyConfiguration share state: a rejected configuration stays in
 * invalidReportConfiguration, and while it is set, GetConfiguration returns it and
 * ApplyConfiguration falls back to it. ExecuteDynamicMethod checks the caller's arguments against
 * the configured report parameters and then fetches the report template. The template is built
 * once by calling every reportlet in template mode and reshaping its document type by the layout
 * settings. It then calls each reportlet again with assigned parameter values and merges each
 * result into the template. Parameter values come from report parameters (optionally through a
 * correlation), constants or functoids, and string values are converted to the target .NET or Ais
 * type by name.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Text;

using LANSANIA.Adapter;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Generic;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Common;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;

namespace LANSANIA.Server.Extension.Report
{
	/// <summary>
	/// Extension component for target system <b>Report</b>.
	/// </summary>
	[ComponentAttribute("Report")]
	public class Report : ReportBase, IConfiguration, IDynamicMethods
	{
		#region Member Variables

		/// <summary>
		/// Active configuration used to build the template and run the report; ApplyConfiguration
		/// never leaves it null because it rejects a null argument.
		/// </summary>
		private ReportConfig			reportConfig;
		/// <summary>
		/// Holds the configuration given to the last ValidateConfiguration call that returned false
		/// after its cast succeeded; null once a validation passes.
		/// </summary>
		private ReportConfig			invalidReportConfiguration;
		/// <summary>
		/// Lazily built report template, cached by GetReportTemplate and reset to null by
		/// ApplyConfiguration so the next request rebuilds it from the new configuration.
		/// </summary>
		private AisDocument				reportTemplate;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructs a new Report component object.
		/// </summary>
		/// <param name="collaborationBase"><see cref="CollaborationBase"/> instance to which this component
		/// belongs.</param>
		public Report(CollaborationBase collaborationBase) : base(collaborationBase)
		{
			// Starts with a fresh ReportConfig so GetConfiguration and OnRemoveComponent have an
			// object to read before any configuration is applied.
			reportConfig = new ReportConfig();
			reportTemplate = null;

			invalidReportConfiguration = null;
		}

		#endregion

		#region IComponent Members

		/// <summary>
		/// Disposes the Report component.
		/// </summary>
		public override void Dispose()
		{
		}

		/// <summary>
		/// Called when the Report component is being removed from the collaboration.
		/// </summary>
		/// <remarks>
		/// This method deletes all composite reportlets this component belongs to.
		/// </remarks>
		public override void OnRemoveComponent()
		{
			// While a rejected configuration is pending, its reportlet list is the one walked, the
			// same choice GetConfiguration makes.
			ReportConfig	currentReportConfig = reportConfig;

			if (invalidReportConfiguration != null)
			{
				currentReportConfig = invalidReportConfiguration;
			}

			foreach(ReportConfig.ReportletItem reportletItem in currentReportConfig.ReportLetList)
			{
				// Only composite reportlets are deleted; item reportlets are looked up through an
				// adapter's entity and are left alone.
				if (reportletItem.ReportletType == ReportConfig.ReportletType.CompositeReportlet)
				{
					try
					{
						// Composite reportlets are addressed by their caption, the same key
						// InvokeCompositeReportlet uses to find them in the context.
						Context.DeleteCompositeReportlet(reportletItem.ReportletCaption);
					}
					catch (Exception)
					{
						// Ignore exceptions, the composite reportlet may have
						// already been deleted.
					}
				}
			}

			// The base removal runs only after every composite reportlet has been handled, and
			// failed deletions do not stop it.
			base.OnRemoveComponent();
		}
		#endregion

		#region IConfiguration Members

		/// <summary>
		/// Returns the Report configuration object.
		/// </summary>
		/// <returns>A <b>ReportConfig</b> object that encapsulates all configuration settings
		/// of this Report component.</returns>
		public object GetConfiguration()
		{
			// Once a validation fails, the caller keeps seeing the rejected settings until a later
			// validation succeeds and clears this field.
			if (invalidReportConfiguration != null)
			{
				// Return old invalid configuration.
				return invalidReportConfiguration;
			}

			return reportConfig;
		}

		/// <summary>
		/// Applies new configuration settings on the specified component.
		/// </summary>
		/// <param name="configuration">A <b>ReportConfig</b> object that encapsulates all configuration settings
		/// of this Report component.</param>
		/// <exception cref="System.ArgumentNullException"><i>configuration</i> is null.</exception>
		public void ApplyConfiguration(object configuration)
		{
			if (configuration == null)
			{
				throw new ArgumentNullException("configuration");
			}

			// The cast throws InvalidCastException for an object that is not a ReportConfig,
			// leaving the previous configuration in place.
			reportConfig = (ReportConfig)configuration;

			// Example: ValidateConfiguration(A) fails, then ApplyConfiguration(B) runs;
			// reportConfig ends up as A and B is discarded.
			if (invalidReportConfiguration != null)
			{
				// "Revert" to old invalid configuration because the new configuration is also invalid.
				reportConfig = invalidReportConfiguration;
			}

			// Dropping the cache makes the next GetReportTemplate call rebuild the template from
			// whichever configuration was just kept.
			reportTemplate = null;
		}

		/// <summary>
		/// Validates the configuration.
		/// </summary>
		/// <param name="configuration">A <b>ReportConfig</b> object that encapsulates all configuration settings
		/// of this Report component.</param>
		/// <returns>true if configuration is valid, otherwise false.</returns>
		/// <exception cref="System.ArgumentNullException"><i>configuration</i> is null.</exception>
		public bool ValidateConfiguration(object configuration)
		{
			if (configuration == null)
			{
				throw new ArgumentNullException("configuration");
			}

			try
			{
				ReportConfig	reportConfig = (ReportConfig)configuration;
				// Recorded before any check, so every early return of false leaves this
				// configuration pending; if the cast itself throws, the field keeps its previous
				// value.
				invalidReportConfiguration = reportConfig;
			
				// Example: a configuration with an empty reportlet list fails here and stays
				// recorded as the invalid configuration.
				if (reportConfig.ReportLetList.Count == 0)
				{
					// At least one reportlet is required.
					return false;
				}

				foreach(ReportConfig.ReportletItem reportletItem in reportConfig.ReportLetList)
				{
					// Every parameter assignment of every reportlet is checked; the first
					// NotAssigned one ends validation with false, mirroring the exception
					// AssignParameters would throw at run time.
					foreach(ReportConfig.ParameterAssignment parameterAssignment in reportletItem.ParameterAssignments)
					{
						if (parameterAssignment.AssignmentType == ReportConfig.AssignmentType.NotAssigned)
						{
							// All input parameters must be assigned.
							return false;
						}
					}
				}
			}
			catch
			{
				// Any exception during the checks, such as a failed cast or a missing list, counts
				// as an invalid configuration.
				return false;
			}

			// Only a configuration that passes every check clears the pending rejected one.
			invalidReportConfiguration = null;
			return true;
		}

		#endregion

		#region IOperationalContext Members

		/// <summary>
		/// Returns a list of <b>PropertyPageDescription</b> objects that describe all property
		/// pages the management application should show.
		/// </summary>
		/// <returns>An array of <b>PropertyPageDescription</b> objects.</returns>
		public PropertyPageDescription[] GetPropertyPageDescriptions()
		{
			// Three pages in a fixed order: parameters, reportlets, then layout; titles come from
			// the resource table.
			PropertyPageDescription[]	propertyPageDescriptions = new PropertyPageDescription[3];
			PropertyPageDescription		propertyPageDescription;
			string						propertyPageTitle;

			propertyPageTitle = Resources.Res.GetString("Parameters.PropertyPageTitle");
			propertyPageDescription = new PropertyPageDescription(propertyPageTitle,
				typeof(LANSANIA.Server.Extension.Report.UI.ReportParametersPropertyPage));
			propertyPageDescriptions[0] = propertyPageDescription;

			propertyPageTitle = Resources.Res.GetString("Reportlets.PropertyPageTitle");
			propertyPageDescription = new PropertyPageDescription(propertyPageTitle,
				typeof(LANSANIA.Server.Extension.Report.UI.ReportletsPropertyPage));
			propertyPageDescriptions[1] = propertyPageDescription;

			propertyPageTitle = Resources.Res.GetString("Layout.PropertyPageTitle");
			propertyPageDescription = new PropertyPageDescription(propertyPageTitle,
				typeof(LANSANIA.Server.Extension.Report.UI.ReportLayoutPropertyPage));
			propertyPageDescriptions[2] = propertyPageDescription;

			return propertyPageDescriptions;
		}

		#endregion

		#region ReportBase Member Overrides

		/// <summary>
		/// The template belongs to the single integration method, so only the component's own name
		/// is accepted; any other name raises ArgumentOutOfRangeException.
		/// </summary>
		public override AisDocument GetReportTemplate(string reportName)
		{
			if (Name != reportName)
			{
				throw new ArgumentOutOfRangeException("reportName", reportName,
					Resources.Res.GetString("Report.ExceptionInvalidReportName"));
			}
			
			// Callers get the result of Clone rather than the cached instance, and
			// ExecuteDynamicMethod fills what it gets.
			if (reportTemplate != null)
			{
				return reportTemplate.Clone();
			}
			
			CollaborationBase collaborationBase = Parent;

			// The first request after construction or after ApplyConfiguration calls every
			// reportlet in template mode to build the cache.
			reportTemplate = CreateReportTemplate(collaborationBase, reportConfig);

			return reportTemplate.Clone();
		}

		/// <summary>
		/// Adds one reportlet's result as a new child document of the report, under the property
		/// named by the reportlet's first layout entry.
		/// </summary>
		private void MergeReportletIntoReport(AisDocument targetDocument, AisDocument sourceDocument, ReportConfig.ReportletItem reportletItem)
		{
			// A reportlet that returned null adds nothing to the report.
			if (sourceDocument == null)
			{
				// No data produced by this reportlet.
				return;
			}

			// Without layout entries there is no property name to place the section under, so the
			// reportlet is skipped.
			if (reportletItem.LayoutAL == null || reportletItem.LayoutAL.Count == 0)
			{
				// No layout information available, so we can leave the reportlet out.
				return;
			}

			// CreateReportTemplate added each reportlet section under the TypeName of the layout
			// found for its root path, and that name is read here from the first layout entry.
			ReportConfig.Layout layout = (ReportConfig.Layout)reportletItem.LayoutAL[0];
			AisProperty			textProperty = targetDocument[layout.TypeName];
			
			// targetDocument is reassigned to the new section document, so the merge below fills
			// that section and not the report root.
			targetDocument = textProperty.AddNewDocument();

			MergeDocument(targetDocument, sourceDocument);
		}

		/// <summary>
		/// Recursively copies values from a source document into a target document shaped by the
		/// template type.
		/// </summary>
		private void MergeDocument(AisDocument targetDocument, AisDocument sourceDocument)
		{
			// The walk is driven by the target's properties, so only properties kept by the layout
			// transform are copied and extra source properties are ignored.
			foreach(AisProperty targetProperty in targetDocument.Properties)
			{
				// The source property is looked up by the target property type's name, which
				// TransformSourceDocumentType set from the layout name.
				AisProperty	sourceProperty = sourceDocument[targetProperty.GetPropertyType().Name];

				// For nested documents and collections, a null source value leaves the target
				// property without a new child; otherwise a fresh child is created and filled
				// recursively.
				if (sourceProperty.ValueType == AisType.Document)
				{
					if (sourceProperty.Value != null)
					{
						AisDocument newDocument = targetProperty.AddNewDocument();
						MergeDocument(newDocument, sourceProperty.Value as AisDocument);
					}
				}
				else if (sourceProperty.ValueType == AisType.DocumentCollection)
				{
					if (sourceProperty.Value != null)
					{
						AisDocumentCollection newDocumentCollection = targetProperty.AddNewDocumentCollection();
						MergeDocumentCollection(newDocumentCollection, sourceProperty.Value as AisDocumentCollection);
					}
				}
				else
				{
					// Scalar values are copied along with the identity provider name, so identity
					// values keep their provider.
					targetProperty.Value = sourceProperty.Value;
					targetProperty.IdentityProviderName = sourceProperty.IdentityProviderName;
				}
			}
		}

		/// <summary>
		/// Appends one new target document per source document, in source order, and fills each
		/// through MergeDocument.
		/// </summary>
		private void MergeDocumentCollection(AisDocumentCollection targetDocumentCollection, AisDocumentCollection sourceDocumentCollection)
		{
			foreach(AisDocument sourceDocument in sourceDocumentCollection)
			{
				AisDocument targetDocument = targetDocumentCollection.AddNewDocument();
				
				MergeDocument(targetDocument, sourceDocument);
			}
		}

		/// <summary>
		/// The root type is named after the component, and each reportlet adds one property type to
		/// it.
		/// </summary>
		private AisDocument CreateReportTemplate(CollaborationBase collaborationBase, ReportConfig reportConfig)
		{
			AisDocumentType	newDocumentType = new AisDocumentType(Name);

			foreach(ReportConfig.ReportletItem reportletItem in reportConfig.ReportLetList)
			{
				// Invoke the report and get the result.
				AisDocument	reportletResult;

				// Template mode passes null report parameters; AssignParameters is not reached in
				// that mode, so no parameter values are needed.
				if (reportletItem.ReportletType == ReportConfig.ReportletType.Reportlet)
				{
					// Invoke AIS item reportlet.
					reportletResult = InvokeReportlet(collaborationBase, this.reportConfig, reportletItem, null, true);
				}
				else
				{
					// Invoke composite reportlet.
					reportletResult = InvokeCompositeReportlet(collaborationBase, this.reportConfig, reportletItem, null, true);
				}

				// A reportlet that returns no template contributes no section to the report type.
				if (reportletResult != null)
				{
					// Build new document type.
					AisDocumentType	sourceDocumentType = reportletResult.GetDocumentType();
					// The root layout path is "/" plus the source type name; for a source type
					// named Orders the lookup key is "/Orders".
					AisDocumentType	destinationDocumentType = TransformSourceDocumentType(sourceDocumentType, "/" + sourceDocumentType.Name, reportletItem);

					// A reportlet whose root path has no layout is left out of the report.
					if (destinationDocumentType != null)
					{
						// The section is registered under the destination type's name, which is
						// the layout's TypeName, the same key MergeReportletIntoReport later reads
						// from the first layout entry.
						newDocumentType.PropertyTypes.Add(destinationDocumentType.Name, destinationDocumentType);
					}
				}
			}

			// The report template is an instance of the assembled type; its section properties are
			// filled later by MergeReportletIntoReport.
			AisDocument	newDocument = new AisDocument(newDocumentType);

			return newDocument;
		}

		/// <summary>
		/// Builds a new document type from a source type by path-based layout entries: the type
		/// needs its own layout, and each child property needs a checked layout at path + "/" +
		/// name.
		/// </summary>
		private AisDocumentType TransformSourceDocumentType(AisDocumentType sourceAisDocumentType, string path, ReportConfig.ReportletItem reportletItem)
		{
			ReportConfig.Layout	layout;

			layout = reportletItem.GetLayoutExternal(path);

			// Returning null tells the caller to leave this type out entirely.
			if (layout == null)
			{
				return null;
			}
			
			AisDocumentType		destinationAisDocumentType;
			AisPropertyType		newPropertyType;

			// Create the new document type.
			destinationAisDocumentType = new AisDocumentType(layout.TypeName);
			destinationAisDocumentType.Caption = layout.Caption;

			// Arrange source property types according to layout configuration.
			SortedList	orderedSourcePropertyTypes = new SortedList();
			SortedList	layouts = new SortedList();

			foreach(AisPropertyType sourcePropertyType in sourceAisDocumentType.PropertyTypes)
			{
				// Example: for path "/Orders" and a property Total, the lookup key is
				// "/Orders/Total"; a missing or unchecked layout drops the property.
				layout = reportletItem.GetLayoutExternal(path + "/" + sourcePropertyType.Name);

				if (layout != null && layout.IsChecked)
				{
					// OrderIDs must be unique among the checked properties of one type, because
					// SortedList.Add throws on a duplicate key.
					layouts.Add(layout.OrderID, layout);
					orderedSourcePropertyTypes.Add(layout.OrderID, sourcePropertyType);
				}
			}

			// Both sorted lists share the same keys, so index i yields the matching property and
			// layout. Example: OrderIDs 5 and 2 put the OrderID 2 property first.
			for(uint sequenceID = 0; sequenceID < orderedSourcePropertyTypes.Count; sequenceID++)
			{
				AisPropertyType	sourcePropertyType = (AisPropertyType)(orderedSourcePropertyTypes.GetByIndex((int)sequenceID));
				layout = (ReportConfig.Layout)(layouts.GetByIndex((int)sequenceID));

				if (sourcePropertyType.ValueType == AisType.Document)
				{
					// Transform document type.
					AisDocumentType	sourceDocumentType = sourcePropertyType.GetDocumentType();
					// Nested document types are transformed recursively with the path extended by
					// the property name.
					AisDocumentType	destinationDocumentType = TransformSourceDocumentType(sourceDocumentType, path + "/" + sourcePropertyType.Name, reportletItem);

					// When the nested type is dropped, continue skips adding the property and
					// copying its settings.
					if (destinationDocumentType == null)
					{
						continue;
					}

					// The new property takes the layout's Name, which MergeDocument later uses to
					// find the matching source property.
					newPropertyType = destinationAisDocumentType.PropertyTypes.Add(layout.Name, destinationDocumentType);
				}
				else if (sourcePropertyType.ValueType == AisType.DocumentCollection)
				{
					// Transform document collection type.
					AisDocumentCollectionType sourceDocumentCollectionType = sourcePropertyType.GetDocumentCollectionType();
					// Collections are transformed through their element type; a null result drops
					// the property as above.
					AisDocumentCollectionType destinationDocumentCollectionType = TransformSourceDocumentCollectionType(sourceDocumentCollectionType, path + "/" + sourcePropertyType.Name, reportletItem);

					if (destinationDocumentCollectionType == null)
					{
						continue;
					}

					newPropertyType = destinationAisDocumentType.PropertyTypes.Add(layout.Name, destinationDocumentCollectionType);
				}
				else
				{
					// The scalar's AisType is carried over to AisValueType through its numeric
					// value.
					newPropertyType = destinationAisDocumentType.PropertyTypes.Add(layout.Name, (AisValueType)Convert.ToUInt32(sourcePropertyType.ValueType));
				}

				// Transfer caption.
				newPropertyType.Caption = layout.Caption;

				// Transfer all settings.
				newPropertyType.Permanent = sourcePropertyType.Permanent;
				// The remaining schema flags are copied unchanged so the report property keeps the
				// source's null, length, default and identity rules.
				newPropertyType.Nullable = sourcePropertyType.Nullable;
				newPropertyType.ReadOnly = sourcePropertyType.ReadOnly;
				newPropertyType.Required = sourcePropertyType.Required;
				newPropertyType.MaxLength = sourcePropertyType.MaxLength;
				newPropertyType.DefaultValue = sourcePropertyType.DefaultValue;
				newPropertyType.DefaultValueType = sourcePropertyType.DefaultValueType;
				newPropertyType.Identity = sourcePropertyType.Identity;
				newPropertyType.IdentityProviderName = sourcePropertyType.IdentityProviderName;
				newPropertyType.PrimaryIdentity = sourcePropertyType.PrimaryIdentity;
			}

			return destinationAisDocumentType;
		}

		/// <summary>
		/// Needs a layout for the collection's own path and, through TransformSourceDocumentType,
		/// one for its element type at path + "/" + element type name. Example: "/Orders/Lines"
		/// with element type Line looks up "/Orders/Lines/Line".
		/// </summary>
		private AisDocumentCollectionType TransformSourceDocumentCollectionType(AisDocumentCollectionType sourceAisDocumentCollectionType, string path, ReportConfig.ReportletItem reportletItem)
		{
			ReportConfig.Layout	layout;

			layout = reportletItem.GetLayoutExternal(path);

			if (layout == null)
			{
				return null;
			}

			AisDocumentType			sourceDocumentType = sourceAisDocumentCollectionType.GetDocumentType();
			AisDocumentType			destinationDocumentType = TransformSourceDocumentType(sourceDocumentType, path + "/" + sourceDocumentType.Name, reportletItem);

			// A collection whose element type is dropped is dropped too.
			if (destinationDocumentType == null)
			{
				return null;
			}

			// The collection type is named by the layout's TypeName and wraps the transformed
			// element type.
			AisDocumentCollectionType		destinationAisDocumentCollectionType = new AisDocumentCollectionType(layout.TypeName, destinationDocumentType);

			destinationAisDocumentCollectionType.Caption = layout.Caption;

			return destinationAisDocumentCollectionType;
		}

		/// <summary>
		/// Invokes a composite reportlet that is specified by the parameters.
		/// </summary>
		/// <param name="reportConfig">Configuration of the report component.</param>
		/// <param name="reportletItem">Configuration of the reportlet that must be invoked.</param>
		/// <param name="reportParameters">Report parameters, used to assign parameter values.</param>
		/// <param name="getTemplate">Boolean value that indicates of a report template must be returned.</param>
		/// <returns>Result of the report.</returns>
		private AisDocument InvokeCompositeReportlet(CollaborationBase collaborationBase, ReportConfig reportConfig, ReportConfig.ReportletItem reportletItem, object[] reportParameters, bool getTemplate)
		{
			// Composite reportlets are found in the collaboration context by caption; a missing
			// one raises ApplicationException naming the caption, the reportlet's display name and
			// this component's display name.
			CompositeReportletBase	compositeReportletBase = collaborationBase.Context.CompositeReportlets[reportletItem.ReportletCaption];

			if (compositeReportletBase == null)
			{
				string	exceptionMessage = Resources.Res.GetString("Report.ExceptionInvalidReportletConfigCompositeReportletName");

				exceptionMessage = String.Format(exceptionMessage, reportletItem.ReportletCaption, reportletItem.ReportletDisplayName, base.DisplayName);
				throw new ApplicationException(exceptionMessage);
			}

			// The configured method name must be one of the composite reportlet's integration
			// methods, or ApplicationException is raised before anything is called.
			if (((IMethodComponentContext)compositeReportletBase.Context).IntegrationMethodContexts.Contains(reportletItem.IntegrationMethodName) == false)
			{
				string	exceptionMessage = Resources.Res.GetString("Report.ExceptionInvalidReportletConfigIntegrationMethodName");

				exceptionMessage = String.Format(exceptionMessage, reportletItem.IntegrationMethodName, reportletItem.ReportletDisplayName, base.DisplayName);
				throw new ApplicationException(exceptionMessage);
			}

			AisDocument	reportResult;

			if (getTemplate == true)
			{
				// Template mode asks only for the result shape and needs no parameter values.
				reportResult = compositeReportletBase.GetCompositeReportletTemplate(reportletItem.IntegrationMethodName);
			}
			else
			{
				// Parameter values are built per call, so constants, functoids and correlations
				// are evaluated on each report execution.
				object[]	parameters = AssignParameters(reportConfig, reportletItem, reportParameters);

				reportResult = compositeReportletBase.GetCompositeReportlet(reportletItem.IntegrationMethodName, parameters);	
			}

			return reportResult;
		}

		/// <summary>
		/// Invokes a basic reportlet that is specified by the parameters.
		/// </summary>
		/// <param name="reportConfig">Configuration of the report component.</param>
		/// <param name="reportletItem">Configuration of the reportlet that must be invoked.</param>
		/// <param name="reportParameters">Report parameters, used to assign parameter values.</param>
		/// <param name="getTemplate">Boolean value that indicates of a report template must be returned.</param>
		/// <returns>Result of the report.</returns>
		private AisDocument InvokeReportlet(CollaborationBase collaborationBase, ReportConfig reportConfig, ReportConfig.ReportletItem reportletItem, object[] reportParameters, bool getTemplate)
		{
			// The reportlet is resolved along application, entity, reportlet and method; each
			// missing link raises its own ApplicationException naming the missing item.
			AdapterBase	Adapter = collaborationBase.Applications[reportletItem.ApplicationName];

			if (Adapter == null)
			{
				string	exceptionMessage = Resources.Res.GetString("Report.ExceptionInvalidReportletConfigApplicationName");

				exceptionMessage = String.Format(exceptionMessage, reportletItem.ApplicationName, reportletItem.ReportletDisplayName, base.DisplayName);
				throw new ApplicationException(exceptionMessage);
			}

			EntityBase	entityBase = Adapter.Entities[reportletItem.EntityName];

			if (entityBase == null)
			{
				string	exceptionMessage = Resources.Res.GetString("Report.ExceptionInvalidReportletConfigEntityName");

				exceptionMessage = String.Format(exceptionMessage, reportletItem.EntityName, reportletItem.ReportletDisplayName, base.DisplayName);
				throw new ApplicationException(exceptionMessage);
			}

			ReportletBase	reportletBase = entityBase.Reportlets[reportletItem.ReportletCaption];

			if (reportletBase == null)
			{
				string	exceptionMessage = Resources.Res.GetString("Report.ExceptionInvalidReportletConfigReportletName");

				exceptionMessage = String.Format(exceptionMessage, reportletItem.ReportletCaption, reportletItem.ReportletDisplayName, base.DisplayName);
				throw new ApplicationException(exceptionMessage);
			}

			if (((IMethodComponentContext)reportletBase.Context).IntegrationMethodContexts.Contains(reportletItem.IntegrationMethodName) == false)
			{
				string	exceptionMessage = Resources.Res.GetString("Report.ExceptionInvalidReportletConfigIntegrationMethodName");

				exceptionMessage = String.Format(exceptionMessage, reportletItem.IntegrationMethodName, reportletItem.ReportletDisplayName, base.DisplayName);
				throw new ApplicationException(exceptionMessage);
			}

			AisDocument		reportResult;
			
			if (getTemplate == true)
			{
				// Template mode returns the reportlet's result shape without assigning parameters.
				reportResult = reportletBase.GetReportletTemplate(reportletItem.IntegrationMethodName);
			}
			else
			{
				// Values are assigned in the order of the reportlet's ParameterAssignments, which
				// is the order handed to GetReportlet.
				object[]		parameters = AssignParameters(reportConfig, reportletItem, reportParameters);

				reportResult = reportletBase.GetReportlet(reportletItem.IntegrationMethodName, parameters);
			}

			return reportResult;
		}

		/// <summary>
		/// Builds the argument array for one reportlet call: slot i holds the value for assignment
		/// i.
		/// </summary>
		private object[] AssignParameters(ReportConfig reportConfig, ReportConfig.ReportletItem reportletItem, object[] reportParameters)
		{
			object[]	parameters = new object[reportletItem.ParameterAssignments.Count];
			object		reportParameter;
			int			position = 0;
			int			reportParameterNumber;

			foreach(ReportConfig.ParameterAssignment parameterAssignment in reportletItem.ParameterAssignments)
			{
				switch (parameterAssignment.AssignmentType)
				{
					case ReportConfig.AssignmentType.Parameter:
						// Finds where the report parameter named by Parameter.Name sits in the
						// report's parameter list; a negative result means it is unknown and
						// raises ApplicationException.
						reportParameterNumber = reportConfig.GetParameterPosition(parameterAssignment.Parameter.Name);

						if (reportParameterNumber < 0)
						{
							string	exceptionMessage = Resources.Res.GetString("Report.ExceptionUnknownParameter");

							exceptionMessage = String.Format(exceptionMessage, parameterAssignment.Parameter.Name, parameterAssignment.ReportParameterName);
							throw new ApplicationException(exceptionMessage);
						}

						// The caller's argument at that position is used. Example: position 1 of
						// (42, "EU") yields "EU", which is then correlated and converted.
						reportParameter = reportParameters[reportParameterNumber];
						parameters[position] = AssignParameterValue(parameterAssignment, reportParameter);
						break;

					case ReportConfig.AssignmentType.Constant:
						parameters[position] = AssignConstantValue(parameterAssignment);
						break;

					case ReportConfig.AssignmentType.Functoid:
						parameters[position] = AssignFunctoid(parameterAssignment);
						break;

					case ReportConfig.AssignmentType.NotAssigned:
						// An unassigned parameter aborts the call, the same rule
						// ValidateConfiguration enforces beforehand.
						throw new ArgumentException(Resources.Res.GetString("Report.ExceptionParameterNotAssigned"), parameterAssignment.ReportParameterName);
				}

				// The slot index advances for every assignment, so any assignment type not handled
				// by the switch leaves its slot null.
				position++;
			}

			return parameters;
		}

		/// <summary>
		/// Applies an optional correlation and then shapes the value for the target type:
		/// AisDocument, AisDocumentCollection and Identity pass through after a type check, and all
		/// other types go through a string into MapValueToParameter.
		/// </summary>
		private object AssignParameterValue(ReportConfig.ParameterAssignment parameterAssignment, object parameterValue)
		{
			try
			{
				// Maps the report's parameter value to the method parameter.

				if (parameterAssignment.CorrelationName != null && parameterAssignment.CorrelationName.Length > 0)
				{
					// A correlation map is given.
					CorrelationBase	correlationBase = Parent.Correlations[parameterAssignment.CorrelationName];

					// A correlation name that is not found in the parent collaboration raises
					// ApplicationException, which the catch below rethrows.
					if (correlationBase == null)
					{
						string	exceptionMessage = Resources.Res.GetString("Report.ExceptionInvalidParameterCorrelation");
						exceptionMessage = String.Format(exceptionMessage, parameterAssignment.Parameter.Name, parameterAssignment.ReportParameterName, parameterAssignment.CorrelationName);
						throw new ApplicationException(exceptionMessage);
					}

					// The correlation maps the value in its forward direction unless the
					// assignment is marked inverted, in which case GetInverted maps it back.
					if (parameterAssignment.CorrelationInverted == false)
					{
						parameterValue = correlationBase.Get(parameterValue);
					}
					else
					{
						parameterValue = correlationBase.GetInverted(parameterValue);
					}
				}

				// Choose the APIs parameter type.
				if (parameterAssignment.Type == typeof(AisDocument).FullName)
				{
					// Use a AisDocument value.
					if (parameterValue == null)
					{
						// A null document value is passed on as null without a type check.
						return null;
					}
					else if ((parameterValue is AisDocument) == false)
					{
						string	exceptionMessage = Resources.Res.GetString("Report.ExceptionInvalidParameterType");
						exceptionMessage = String.Format(exceptionMessage, parameterAssignment.Parameter.Name, parameterAssignment.ReportParameterName, parameterAssignment.Type, parameterValue.GetType().FullName);
						throw new ArgumentException(exceptionMessage, parameterAssignment.Parameter.Name);
					}
			
					// Use the report parameter value directly.
					return parameterValue;
				}
				else if (parameterAssignment.Type == typeof(AisDocumentCollection).FullName)
				{
					// Use a AisDocumentCollection value.
					if (parameterValue == null)
					{
						return null;
					}
					else if ((parameterValue is AisDocumentCollection) == false)
					{
						string	exceptionMessage = Resources.Res.GetString("Report.ExceptionInvalidParameterType");
						exceptionMessage = String.Format(exceptionMessage, parameterAssignment.Parameter.Name, parameterAssignment.ReportParameterName, parameterAssignment.Type, parameterValue.GetType().FullName);
						throw new ArgumentException(exceptionMessage, parameterAssignment.Parameter.Name);
					}
			
					// Use the report parameter value directly.
					return parameterValue;
				}	
				else if (parameterAssignment.Type == typeof(Identity).FullName)
				{
					// Use a identity value.
					if (parameterValue == null)
					{
						return null;
					}
					else if ((parameterValue is Identity) == false)
					{
						string	exceptionMessage = Resources.Res.GetString("Report.ExceptionInvalidParameterType");
						exceptionMessage = String.Format(exceptionMessage, parameterAssignment.Parameter.Name, parameterAssignment.ReportParameterName, parameterAssignment.Type, parameterValue.GetType().FullName);
						throw new ArgumentException(exceptionMessage, parameterAssignment.Parameter.Name);
					}
			
					// Use the report parameter value directly.
					return parameterValue;
				}
				else
				{
					// The given value is a string and must be mapped to the target .NET data type.
					if (parameterValue == null)
					{
						// Null stays null for the Ais wrapper types; the .NET primitive types
						// receive their Convert defaults.
						return MapValueToParameter(parameterAssignment.Type, null);
					}
					else
					{
						// Example: the int 42 with target type System.Int32 becomes "42" and is
						// parsed back to 42.
						return MapValueToParameter(parameterAssignment.Type, Convert.ToString(parameterValue));
					}
				}
			}
			catch(Exception ex)
			{
				// Any failure is logged. The type and correlation checks above are thrown to the
				// caller; other failures make the assignment null.
				AppendLogEntry(ex, Resources.Res.GetString("ErrorAssigningParameterValue"));

				// ArgumentException also covers subclasses such as ArgumentOutOfRangeException, so
				// those propagate as well.
				if (ex is ArgumentException || ex is ApplicationException)
				{
					throw;
				}
			}

			// Reached only when an exception other than ArgumentException or ApplicationException
			// was caught and logged.
			return null;
		}

		/// <summary>
		/// Executes a functoid and assigns value to a parameter.
		/// </summary>
		/// <param name="parameterAssignment">Parameter to assign the functoid result to.</param>
		private object AssignFunctoid(ReportConfig.ParameterAssignment parameterAssignment)
		{
			FunctoidBase	functoid = null;
			string			functoidToUse;
			string			functoidMethod = null;
			
			// FunctoidName must have exactly two dot-separated parts: "Calc.Now" selects functoid
			// Calc and method Now, while "Now" or "A.B.C" leaves the functoid null.
			string []	 split = parameterAssignment.FunctoidName.Split(new char[]{'.'});
			if( split!=null && split.Length == 2 )
			{
				functoidToUse = split[0];
				functoidMethod = split[1];
				functoid = Parent.Context.Functoids[functoidToUse];
			}

			// A malformed name or a lookup that yields null raises ApplicationException.
			if (functoid == null)
			{
				throw new ApplicationException(Resources.Res.GetString("InvalidParameterFunctoid"));
			}

			// The functoid method is called with no arguments on every report execution.
			object	functionResult = functoid.Execute(functoidMethod, new object[0]);

			// The result goes through the same correlation and type conversion as a report
			// parameter value.
			return AssignParameterValue(parameterAssignment, functionResult);
		}

		/// <summary>
		/// Each constant has to be mapped to the parameter datatype.
		/// </summary>
		/// <param name="parameterAssignment">Parameter assignment holding the constant value.</param>
		/// <returns>The constant value converted to the parameter type.</returns>
		private object AssignConstantValue(ReportConfig.ParameterAssignment parameterAssignment)
		{
			// Constants are stored as strings and converted directly, with no correlation step.
			return MapValueToParameter(parameterAssignment.Type, parameterAssignment.ConstantAssignment);
		}

		/// <summary>
		/// Converts a string to the type named by its full name. Null gives the Convert default for
		/// .NET primitives and the Null value for Ais wrappers, and an unmatched name yields null.
		/// </summary>
		private object MapValueToParameter(string typeName, string parameterValue)
		{
			try
			{
				if (typeName == typeof(string).FullName)
				{
					// Strings and AisString wrap the value as is, so null stays null or is passed
					// to the AisString constructor.
					return parameterValue;
				}
				else if (typeName == typeof(AisString).FullName)
				{
					return new AisString(parameterValue);
				}
				else if (typeName == typeof(bool).FullName)
				{
					// Convert.ToBoolean accepts only "True" or "False" in any letter case; other
					// text throws and ends in the catch below.
					return Convert.ToBoolean(parameterValue);
				}
				else if (typeName == typeof(AisBoolean).FullName)
				{
					if (parameterValue == null)
					{
						return AisBoolean.Null;
					}
					else
					{
						return new AisBoolean(Convert.ToBoolean(parameterValue));
					}
				}
				else if (typeName == typeof(byte).FullName)
				{
					// Example: "300" overflows a byte, so the OverflowException is logged and null
					// is returned.
					return Convert.ToByte(parameterValue);
				}
				else if (typeName == typeof(AisByte).FullName)
				{
					if (parameterValue == null)
					{
						return AisByte.Null;
					}
					else
					{
						return new AisByte(Convert.ToByte(parameterValue));
					}
				}
				else if (typeName == typeof(DateTime).FullName)
				{
					// Convert.ToDateTime parses with the current culture, so the same constant can
					// give different dates on differently configured servers.
					return Convert.ToDateTime(parameterValue);
				}
				else if (typeName == typeof(AisDateTime).FullName)
				{
					if (parameterValue == null)
					{
						return AisDateTime.Null;
					}
					else
					{
						return new AisDateTime(Convert.ToDateTime(parameterValue));
					}
				}
				else if (typeName == typeof(decimal).FullName)
				{
					// The decimal, double and float conversions also use the current culture's
					// number format.
					return Convert.ToDecimal(parameterValue);
				}
				else if (typeName == typeof(AisDecimal).FullName)
				{
					if (parameterValue == null)
					{
						return AisDecimal.Null;
					}
					else
					{
						return new AisDecimal(Convert.ToDecimal(parameterValue));
					}
				}
				else if (typeName == typeof(double).FullName)
				{
					return Convert.ToDouble(parameterValue);
				}
				else if (typeName == typeof(AisDouble).FullName)
				{
					if (parameterValue == null)
					{
						return AisDouble.Null;
					}
					else
					{
						return new AisDouble(Convert.ToDouble(parameterValue));
					}
				}
				else if (typeName == typeof(short).FullName)
				{
					return Convert.ToInt16(parameterValue);
				}
				else if (typeName == typeof(AisShort).FullName)
				{
					if (parameterValue == null)
					{
						return AisShort.Null;
					}
					else
					{
						return new AisShort(Convert.ToInt16(parameterValue));
					}
				}
				else if (typeName == typeof(int).FullName)
				{
					return Convert.ToInt32(parameterValue);
				}
				else if (typeName == typeof(AisInt).FullName)
				{
					if (parameterValue == null)
					{
						return AisInt.Null;
					}
					else
					{
						return new AisInt(Convert.ToInt32(parameterValue));
					}
				}
				else if (typeName == typeof(long).FullName)
				{
					return Convert.ToInt64(parameterValue);
				}
				else if (typeName == typeof(AisLong).FullName)
				{
					if (parameterValue == null)
					{
						return AisLong.Null;
					}
					else
					{
						return new AisLong(Convert.ToInt64(parameterValue));
					}
				}
				else if (typeName == typeof(float).FullName)
				{
					return Convert.ToSingle(parameterValue);
				}
				else if (typeName == typeof(AisSingle).FullName)
				{
					if (parameterValue == null)
					{
						return AisSingle.Null;
					}
					else
					{
						return new AisSingle(Convert.ToSingle(parameterValue));
					}
				}
			}
			catch(Exception ex)
			{
				// Parse and overflow failures are logged and swallowed, so the caller receives
				// null instead of an exception.
				AppendLogEntry(ex, Resources.Res.GetString("ErrorMappingValueToParameter"));
			}		
		
			// Also reached for type names with no branch above, such as System.Guid or
			// System.Byte[], which ResolveType can produce.
			return null;
		}

		#endregion

		#region IDynamicMethods Members

		/// <summary>
		/// Returns the integration methods that can be called 
		/// on the report. The methods that are listed here cannot be found via 
		/// reflection since they do not exist in the report implementation.
		/// </summary>
		/// <returns>An array of <b>DynamicMethodInfo</b> objects describing the available methods.</returns>
		DynamicMethodInfo[] IDynamicMethods.GetDynamicMethods()
		{
			// Exactly one method is advertised, named after the component.
			DynamicMethodInfo[]	availableIntegrationMethods = new DynamicMethodInfo[1];

			availableIntegrationMethods[0] = GetIntegrationMethod(this.Name);

			return availableIntegrationMethods;
		}

		/// <summary>
		/// Executes an integration method that does not exist in this instance.
		/// </summary>
		/// <param name="reportName">Name of the method to be executed.</param>
		/// <param name="parameters">Parameter of the method to be executed.</param>
		/// <returns>Result of the methods execution with the given parameters.</returns>
		object IDynamicMethods.ExecuteDynamicMethod(string reportName, params object[] parameters)
		{
			CollaborationBase	collaborationBase = Parent;

			// Only the method named after the component can be executed; any other name raises
			// ArgumentOutOfRangeException.
			if (Name != reportName)
			{
				throw new ArgumentOutOfRangeException("reportName", reportName,
					Resources.Res.GetString("Report.ExceptionInvalidReportName"));
			}

			// Check number of parameters.
			int	numberOfParameters = (parameters != null)?parameters.Length:0;

			// A null argument array counts as zero arguments. Example: two configured parameters
			// and three arguments raise ArgumentException reporting 3 and 2.
			if (numberOfParameters != reportConfig.ParameterList.Count)
			{
				string	message = Resources.Res.GetString("Report.ExceptionInvalidNumberOfReportParameters");
				
				message = String.Format(message, numberOfParameters, reportConfig.ParameterList.Count);
				throw new ArgumentException(message, "parameters");
			}

			// Check parameter types.
			for(int parameterNumber = 0; parameterNumber < numberOfParameters; parameterNumber++)
			{
				ReportConfig.Parameter	reportConfigParameter = reportConfig.ParameterList[parameterNumber] as ReportConfig.Parameter;
				object					parameterValue = parameters[parameterNumber];

				if(parameterValue != null)
				{
					Type	parameterType = parameterValue.GetType();

					// Types must match exactly, so an int passed where ResolveType gives long is
					// rejected; null arguments skip the check.
					if (parameterType.Equals(ResolveType(reportConfigParameter)) == false)
					{
						string	message = Resources.Res.GetString("Report.ExceptionInvalidReportParameterType");
				
						message = String.Format(message, parameterType.FullName, (ResolveType(reportConfigParameter)).FullName);
						throw new ArgumentException(message, reportConfigParameter.Name);
					}
				}
			}

			AisDocument		templateDocument;
			AisDocument		reportletResult;			

			// On the first call after configuration this builds the template, so each reportlet
			// runs once in template mode and once for data.
			templateDocument = GetReportTemplate(Name);

			// Reportlets run in list order with the caller's arguments, and each result is merged
			// before the next reportlet runs.
			foreach(ReportConfig.ReportletItem reportletItem in this.reportConfig.ReportLetList)
			{
				if (reportletItem.ReportletType == ReportConfig.ReportletType.Reportlet)
				{
					// Invoke AIS item reportlet.
					reportletResult = InvokeReportlet(collaborationBase, this.reportConfig, reportletItem, parameters, false);
				}
				else
				{
					// Invoke composite reportlet.
					reportletResult = InvokeCompositeReportlet(collaborationBase, this.reportConfig, reportletItem, parameters, false);
				}

				// Results are merged into the template fetched above, which is the document
				// returned to the caller.
				MergeReportletIntoReport(templateDocument, reportletResult, reportletItem);
			}

			return templateDocument;
		}

		/// <summary>
		/// Describes the component's single method; it returns null for any other name or when no
		/// configuration is present.
		/// </summary>
		private DynamicMethodInfo GetIntegrationMethod(string name)
		{
			DynamicMethodInfo	integrationMethod = null;

			if (name != this.Name)
			{
				//Only one integration method is provided here, named as the report itself.
				return null;
			}

			if (reportConfig == null)
			{
				return null;
			}

			integrationMethod = new DynamicMethodInfo();
			integrationMethod.Name = Name;
			integrationMethod.DisplayName = DisplayName;

			// Parameter metadata comes from the active configuration, not from a pending rejected
			// one.
			AppendIntegrationParameters(integrationMethod, reportConfig);

			return integrationMethod;
		}

		private void AppendIntegrationParameters(DynamicMethodInfo integrationMethodInfo, ReportConfig reportConfig)
		{
			// The return value is described as an AisDocument named after the component.
			DynamicParameterInfo paramInfo = new DynamicParameterInfo();
			paramInfo.Name = Name;
			paramInfo.DisplayName = Name;
			paramInfo.Type = typeof(AisDocument);
			integrationMethodInfo.ReturnValue = paramInfo;

			int parameterPos = 0;
			// Parameters are listed in the configured order, the same order ExecuteDynamicMethod
			// uses to check types and AssignParameters uses to index arguments.
			DynamicParameterInfo[] parameters = new DynamicParameterInfo[reportConfig.ParameterList.Count];
			foreach (ReportConfig.Parameter reportParameter in reportConfig.ParameterList)
			{
				paramInfo = new DynamicParameterInfo();
				// The name is filtered to a valid identifier, while the display name keeps the
				// configured text.
				paramInfo.Name = FilterIdentifier(reportParameter.Name);
				paramInfo.DisplayName = reportParameter.Name;
				paramInfo.Type = ResolveType(reportParameter);
				paramInfo.Direction = ParameterDirection.In;

				parameters[parameterPos] = paramInfo;
				parameterPos++;
			}
			integrationMethodInfo.Parameters = parameters;
		}

		/// <summary>
		/// Maps a configured parameter type to its CLR type. It is used both to advertise the
		/// parameters and to check the caller's arguments, so the two always agree; an unknown
		/// value throws ArgumentException.
		/// </summary>
		private Type ResolveType(ReportConfig.Parameter parameter)
		{
			Type	type;

			switch(parameter.ReportAisParameterType)
			{
				case ReportConfig.ReportAisParameterType.AisDocument:
					type = typeof(AisDocument);
					break;
				case ReportConfig.ReportAisParameterType.AisDocumentCollection:
					type = typeof(AisDocumentCollection);
					break;
				case ReportConfig.ReportAisParameterType.Binary:
					type = typeof(byte[]);
					break;
				case ReportConfig.ReportAisParameterType.Boolean:
					type = typeof(bool);
					break;
				case ReportConfig.ReportAisParameterType.Byte:
					type = typeof(byte);
					break;
				case ReportConfig.ReportAisParameterType.DateTime:
					type = typeof(DateTime);
					break;
				case ReportConfig.ReportAisParameterType.Decimal:
					type = typeof(decimal);
					break;
				case ReportConfig.ReportAisParameterType.Double:
					type = typeof(double);
					break;
				case ReportConfig.ReportAisParameterType.Guid:
					type = typeof(Guid);
					break;
				case ReportConfig.ReportAisParameterType.Identity:
					type = typeof(Identity);
					break;
				case ReportConfig.ReportAisParameterType.Int:
					type = typeof(int);
					break;
				case ReportConfig.ReportAisParameterType.Long:
					type = typeof(long);
					break;
				case ReportConfig.ReportAisParameterType.Short:
					type = typeof(short);
					break;
				case ReportConfig.ReportAisParameterType.Single:
					type = typeof(float);
					break;
				case ReportConfig.ReportAisParameterType.String:
					type = typeof(string);
					break;
				default:
					throw new ArgumentException("Invalid parameter type '" + parameter.ReportAisParameterType.ToString() + "'", "parameter");
			}

			return type;
		}

		/// <summary>
		/// Returns a name of at most 80 characters that CodeGenerator accepts as a
		/// language-independent identifier.
		/// </summary>
		private static string FilterIdentifier(string identifier)
		{
			StringBuilder builder = new StringBuilder();

			// A valid name within 80 characters is returned unchanged; anything else is rebuilt
			// one character at a time.
			if (identifier.Length > 80 || (CodeGenerator.IsValidLanguageIndependentIdentifier(identifier) == false))
			{
				for(int characterIndex = 0; characterIndex < identifier.Length && builder.Length < 80; characterIndex++)
				{
					builder.Append(identifier[characterIndex]);
                    
					// Each character is kept only if the prefix stays valid. Example: "1st Date"
					// drops '1' and the space, giving "stDate".
					if (CodeGenerator.IsValidLanguageIndependentIdentifier(builder.ToString()) == false)
					{
						builder.Remove(builder.Length - 1, 1);
					}
				}
                    
				// Input with no usable characters yields an empty string.
				return builder.ToString();
			}
			else
			{
				return identifier;
			}
		}

		#endregion
	}
}
