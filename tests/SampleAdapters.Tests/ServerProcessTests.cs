/*
 * Integration tests that build a whole collaboration definition in code and import it into the
 * server. The definition covers adapters, entities with journals, transformations with their sync
 * logs and correlations, and processes. The collaboration is written as the settings model writes
 * it and imported into the console server started by the base class. The tests then run processes
 * in the spooler and check the two sample SQLite databases with the sqlite3 tool. Each test builds
 * its infos first, then calls Import once, then calls Run and Query.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;
using FrontOffice.Processes.Configuration;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Helpers;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.SpoolerSource;
using Xunit;

namespace SampleAdapters.Tests
{
	/// <summary>
	/// The processes of 031 in the server (bin/LANSANIA.Server.Console.exe in a copy of bin/, fixed ports
	/// 9312-9315), in a collaboration over both sample databases, imported as the settings model writes it.
	/// </summary>
	public class ServerProcessTests : ConsoleServer
	{
		/// <summary>
		/// Field initializers run before the constructor body, so each test instance gets a fresh
		/// temporary folder with both databases before the server starts.
		/// </summary>
		readonly string db = Sample.Databases();
		/// <summary>
		/// The collaboration is named "Sample", and the server instantiates it as CollaborationBase
		/// from LANSANIA.Adapter.dll.
		/// </summary>
		readonly CollaborationInfo collaboration = Info(new CollaborationInfo(), "Sample", "LANSANIA.Adapter", "LANSANIA.Adapter.Integration.CollaborationBase");

		public ServerProcessTests()
		{
			Start();
		}

		/// <summary>
		/// Name, DisplayName and ComponentName all get the same name, and ".dll" is appended to the
		/// assembly. For example, ("ProductImport", "FrontOffice.Processes") gives AssemblyName
		/// "FrontOffice.Processes.dll". Transformation overrides AssemblyType and ComponentName
		/// afterwards.
		/// </summary>
		static T Info<T>(T info, string name, string assembly, string type) where T : DocumentBase
		{
			info.Name = info.DisplayName = info.ComponentName = name;
			info.AssemblyType = "System";
			info.AssemblyName = assembly + ".dll";
			info.TypeFullName = type;
			return info;
		}

		/// <summary>
		/// The config is serialized with its runtime type, and the XML string becomes the
		/// Configuration of an application or process.
		/// </summary>
		static string Xml(object config)
		{
			StringWriter writer = new StringWriter();
			new XmlSerializer(config.GetType()).Serialize(writer, config);
			return writer.ToString();
		}

		// An application with its configuration; like its entities it also gets its component here, as the
		// server makes them, for the documents' templates.
		ApplicationInfo Adapter(AdapterBase adapter, string type, object config)
		{
			// The application name is the type's last segment, so
			// "BackOffice.Adapter.BackOfficeAdapter" gives "BackOfficeAdapter". The assembly comes
			// from the adapter's own assembly name.
			ApplicationInfo app = Info(new ApplicationInfo(), type.Substring(type.LastIndexOf('.') + 1), adapter.GetType().Assembly.GetName().Name, type);
			app.Configuration = Xml(config);
			collaboration.ApplicationInfos.Add(app);
			((IConfiguration)Sample.Add(null, app, app.Name, () => adapter)).ApplyConfiguration(config);
			// After this, app.Reference is the configured adapter, which Entity needs when it
			// creates entity components.
			return app;
		}

		ApplicationInfo BackOfficeAdapter()
		{
			// The adapter gets its own new CollaborationBase as its parent. Its context is then
			// replaced with the application info's context by Sample.Add.
			return Adapter(new BackOffice.Adapter.BackOfficeAdapter(new CollaborationBase()), "BackOffice.Adapter.BackOfficeAdapter", new BackOffice.Adapter.AdapterConfig { MdbPath = Path.Combine(db, "BackOffice.db") });
		}

		ApplicationInfo FrontOfficeAdapter()
		{
			return Adapter(new FrontOffice.Adapter.FrontOfficeAdapter(new CollaborationBase()), "FrontOffice.Adapter.FrontOfficeAdapter", new FrontOffice.Adapter.AdapterConfig { MdbPath = Path.Combine(db, "FrontOffice.db") });
		}

		static EntityInfo Entity(ApplicationInfo app, string name, string type)
		{
			// The entity lives in the application's assembly: "BackOffice.Adapter.dll" loses
			// ".dll" to give "BackOffice.Adapter".
			EntityInfo entity = Info(new EntityInfo(), name, app.AssemblyName.Replace(".dll", ""), type);
			entity.IsIdentityProvider = true;
			// Trailing 's' characters are trimmed and "ID" is appended, so "Customers" in
			// BackOfficeAdapter gives "BackOfficeAdapter.CustomerID". Transformation copies these
			// names into its correlation.
			entity.IdentityProviderName = app.Name + "." + name.TrimEnd('s') + "ID";
			app.EntityInfos.Add(entity);
			// The entity type is looked up in the adapter's assembly and constructed with the
			// adapter as its argument. Adapter must therefore run before Entity.
			Sample.Add(null, entity, name, () => (EntityBase)Activator.CreateInstance(app.Reference.GetType().Assembly.GetType(type), app.Reference));
			return entity;
		}

		// A component's method as the settings model lists it: its return value, then its parameters.
		static T Method<T>(T info, string name, params string[] parameters) where T : DocumentBase
		{
			IntegrationMethodInfo method = new IntegrationMethodInfo { Name = name, DisplayName = name };
			// The return value is listed first, under the method's own name, flagged IsRetval at
			// Position -1.
			method.IntegrationParameterInfos.Add(new IntegrationParameterInfo { Name = name, IsRetval = true, Position = -1 });
			// Each named parameter is an input at its index: 0, 1, and so on.
			for (int i = 0; i < parameters.Length; i++)
				method.IntegrationParameterInfos.Add(new IntegrationParameterInfo { Name = parameters[i], IsIn = true, Position = i });
			((IntegrationMethodInfos)info["IntegrationMethodInfos"]).Add(method);
			// The info is returned so the call can be nested inside a JournalInfos.Add.
			return info;
		}

		// A transformation (compiled by the server from its mapping: "source=target" property paths below the
		// documents, a trailing * maps a collection member by member), its two sync logs and a correlation.
		void Transformation(string name, EntityInfo source, EntityInfo target, string map)
		{
			// The templates come from the entity components that Entity created. Their document
			// types give the root element names used in the paths and schemas.
			AisDocument sourceTemplate = ((EntityBase)source.Reference).GetDocumentTemplate(), targetTemplate = ((EntityBase)target.Reference).GetDocumentTemplate();
			// A null type is passed, and AssemblyType and ComponentName are then overwritten for a
			// dynamic transformation.
			TransformationInfo t = Info(new TransformationInfo(), name, name, null);
			t.AssemblyType = "Dynamic";
			t.ComponentName = "CustomTransformation";
			// Two GetParent steps up from the entity reach its application, whose Name is recorded
			// as the source side.
			t.SourceApplication = ((DocumentBase)source.GetParent().GetParent()).Name; t.SourceEntity = source.Name; t.SourceDocumentSchema = AisXmlSchemaHelper.DeriveSchema(sourceTemplate);
			t.TargetApplication = ((DocumentBase)target.GetParent().GetParent()).Name; t.TargetEntity = target.Name; t.TargetDocumentSchema = AisXmlSchemaHelper.DeriveSchema(targetTemplate);
			// components accumulates the mapping XML. collection holds the id of the latest
			// collection component and starts at "0".
			string components = "", collection = "0";
			foreach (string pair in map.Split(' '))
			{
				// For example, "QuotationLineItems=SalesOrderLineItems*" loses its star and splits
				// into the source path and the target path.
				string[] paths = pair.TrimEnd('*').Split('=');
				// The id is "c" plus the current length of the XML, so the first id is "c0". Every
				// later id differs because the string grows with each pair.
				string id = "c" + components.Length;
				// A source path containing "/" refers to the most recent collection component, and
				// other paths refer to "0". Starred pairs become Direct components and all others
				// Default. Both paths are prefixed with their document type names.
				components += "<Component id=\"" + id + "\" ref=\"" + (paths[0].Contains("/") ? collection : "0") + "\" target=\"/" + targetTemplate.GetDocumentType().Name + "/" + paths[1]
					+ "\" transformationType=\"" + (pair.EndsWith("*") ? "Direct" : "Default") + "\"><Sources><Source type=\"Property\" functoid=\"\">/" + sourceTemplate.GetDocumentType().Name + "/" + paths[0] + "</Source></Sources></Component>";
				// This is set after writing the component, so the collection pair itself gets ref
				// "0" and only later nested paths point to it. A nested path before any starred
				// pair would get "0".
				if (pair.EndsWith("*")) collection = id;
			}
			// Each functoid attribute is left empty, which MappingThroughAFunctoidRunsInTheSpooler
			// fills in.
			t.TransformationXml = "<Transformation transformationLanguage=\"CSharp\" pruneCollection=\"true\" customReferences=\"\"><Components>" + components
				+ "</Components><CodeBlocks/><FieldMaps/><FieldMasks/><Correlations/><Expressions/><FilterExpressions/></Transformation>";
			collaboration.TransformationInfos.Add(t);
			// The sync logs are named name_Source and name_Target, both in the "Default" store,
			// and the transformation links to them by these names.
			foreach (string side in new[] { "_Source", "_Target" })
			{
				SyncLogInfo log = Info(new SyncLogInfo(), name + side, "LANSANIA.Server.Extension", "LANSANIA.Server.Extension.SyncLog.SyncLog");
				log.SyncLogStoreName = "Default";
				collaboration.SyncLogInfos.Add(log);
			}
			t.SourceSyncLogName = name + "_Source";
			t.TargetSyncLogName = name + "_Target";
			// The correlation shares the transformation's name, which is why ProductImportConfig
			// can name "Products" as its Correlation. It pairs the two identity providers made by
			// Entity.
			CorrelationInfo c = Info(new CorrelationInfo(), name, "LANSANIA.Server.Extension", "LANSANIA.Server.Extension.Correlation.Correlation");
			c.SourceIdentityProviderName = source.IdentityProviderName;
			c.TargetIdentityProviderName = target.IdentityProviderName;
			c.SourceType = c.TargetType = typeof(Identity).FullName;
			c.CorrelationStoreName = "Default";
			c.CorrelationType = (int)CorrelationType.TableBased;
			collaboration.CorrelationInfos.Add(c);
		}

		void AddProcess(string name, object config)
		{
			// The type is "FrontOffice.Processes." plus the name, so the name must match the
			// process class.
			ProcessInfo process = Info(new ProcessInfo(), name, "FrontOffice.Processes", "FrontOffice.Processes." + name);
			process.Configuration = Xml(config);
			collaboration.ProcessInfos.Add(process);
		}

		[Fact]
		public void ProcessesMoveAccountsProductsAndQuotationsBetweenTheAdapters()
		{
			ApplicationInfo bo = BackOfficeAdapter(), fo = FrontOfficeAdapter();
			EntityInfo customers = Entity(bo, "Customers", "BackOffice.Adapter.Entities.Customer.Customers"), boProducts = Entity(bo, "Products", "BackOffice.Adapter.Entities.Product.Products");
			EntityInfo salesOrders = Entity(bo, "SalesOrders", "BackOffice.Adapter.Entities.SalesOrder.SalesOrders");
			// The product journal lists its ListModifiedSince method with one input,
			// sinceDateTimeToken.
			boProducts.JournalInfos.Add(Method(Info(new JournalInfo(), "ProductJournals", "BackOffice.Adapter", "BackOffice.Adapter.Entities.Product.ProductJournals"), "ListModifiedSince", "sinceDateTimeToken"));
			EntityInfo accounts = Entity(fo, "Accounts", "FrontOffice.Adapter.Entities.Account.Accounts"), foProducts = Entity(fo, "Products", "FrontOffice.Adapter.Entities.Product.Products");
			EntityInfo quotations = Entity(fo, "Quotations", "FrontOffice.Adapter.Entities.Quotation.Quotations");
			accounts.QueryInfos.Add(Info(new QueryInfo(), "AccountQueries", "FrontOffice.Adapter", "FrontOffice.Adapter.Entities.Account.AccountQueries"));
			accounts.JournalInfos.Add(Info(new JournalInfo(), "AccountJournals", "FrontOffice.Adapter", "FrontOffice.Adapter.Entities.Account.AccountJournals"));
			AssociationInfo links = Info(new AssociationInfo(), "AccountAssociations", "FrontOffice.Adapter", "FrontOffice.Adapter.Entities.Account.Association.AccountAssociations");
			links.QueryInfos.Add(Info(new QueryInfo(), "AccountAssociationQueries", "FrontOffice.Adapter", "FrontOffice.Adapter.Entities.Account.Association.AccountAssociationQueries"));
			accounts.AssociationInfos.Add(links);
			quotations.JournalInfos.Add(Info(new JournalInfo(), "QuotationJournals", "FrontOffice.Adapter", "FrontOffice.Adapter.Entities.Quotation.QuotationJournals"));
			quotations.ServiceInfos.Add(Info(new ServiceInfo(), "QuotationServices", "FrontOffice.Adapter", "FrontOffice.Adapter.Entities.Quotation.QuotationServices"));
			// The shipping address fields map one to one and are shared by two transformations.
			string address = "S_Street=S_Street S_Number=S_Number S_City=S_City S_PostalCode=S_PostalCode S_Country=S_Country";
			Transformation("Accounts2Customers", accounts, customers, "Name=Name M_Street=M_Street M_Number=M_Number M_City=M_City M_PostalCode=M_PostalCode M_Country=M_Country " + address);
			// The products flow from the back office to the front office, and UnitPrice lands in
			// ReferencePrice.
			Transformation("Products", boProducts, foProducts, "Name=Name UnitPrice=ReferencePrice Status=Status Unit=Unit Description=Description");
			// The starred pair maps the line item collection, and the three nested paths after it
			// reference that collection component.
			Transformation("Quotations2SalesOrders", quotations, salesOrders, "AccountID=CustomerID DateOfEntry=DateOfEntry " + address + " QuotationLineItems=SalesOrderLineItems*"
				+ " QuotationLineItems/QuotationLineItemDocument/ProductID=SalesOrderLineItems/SalesOrderLineItem/ProductID"
				+ " QuotationLineItems/QuotationLineItemDocument/NumberOfUnits=SalesOrderLineItems/SalesOrderLineItem/NumberOfUnits"
				+ " QuotationLineItems/QuotationLineItemDocument/ReferencePrice=SalesOrderLineItems/SalesOrderLineItem/Price");
			AddProcess("Accounts2CustomersSync", new Accounts2CustomersSyncConfig { FrontOfficeAdapterName = fo.Name, BackOfficeAdapterName = bo.Name, Transformation = "Accounts2Customers" });
			AddProcess("ProductImport", new ProductImportConfig { BackOfficeAdapterName = bo.Name, FrontOfficeAdapterName = fo.Name, Transformation = "Products", Correlation = "Products" });
			AddProcess("QuotationSubmit", new QuotationSubmitConfig { FrontOfficeAdapterName = fo.Name, BackOfficeAdapterName = bo.Name, Transformation = "Quotations2SalesOrders" });
			string foDb = Path.Combine(db, "FrontOffice.db"), boDb = Path.Combine(db, "BackOffice.db");
			// One quotation, of the account that is customer 1 (AccountID maps to CustomerID as it is).
			Query(foDb, "DELETE FROM Quotation WHERE QuotationID = 2; DELETE FROM QuotationLineItem WHERE QuotationID = 2");
			// The front office product count is taken before importing. Rows with ProductID above
			// it are compared as the imported ones.
			string products = Query(foDb, "SELECT COUNT(*) FROM Product");
			// Import comes after every info has been added, because it writes the whole
			// collaboration at once.
			Import();

			// Run joins ExecutionResult and ExecutionDescription with a space, so "3 " is result 3
			// with an empty description.
			Assert.Equal("3 ", Run("Accounts2CustomersSync"));
			// sqlite3 separates columns with "|" by default.
			Assert.Contains("Elm Logistics|Hamburg", Query(boDb, "SELECT Name, M_City FROM Customer"));
			Assert.Equal("3 ", Run("ProductImport"));
			Assert.Equal(Query(boDb, "SELECT Name FROM Product ORDER BY Name"), Query(foDb, "SELECT Name FROM Product WHERE ProductID > " + products + " ORDER BY Name"));
			Assert.Equal("3 ", Run("QuotationSubmit"));
			// The interface gives the finished run's state and the progress its process reported.
			ProcessExecutionProgress progress;
			// lastRun still holds the QuotationSubmit run, whose state and progress are read back
			// through the spooler services.
			Assert.Equal(ProcessState.FinishedSuccessfully, Service.GetCollaboration("Sample").SpoolerServices.GetProcessState(lastRun.ProcessId, out progress));
			// Only one quotation remains after the deletion above, so the progress reaches item 1.
			Assert.Equal(1, progress.CurrentItem);
			// Only sales orders above 2 are checked, so this is the order created by
			// QuotationSubmit.
			Assert.Equal("3|1|1230.0", Query(boDb, "SELECT SalesOrderID, CustomerID, Amount FROM SalesOrder WHERE SalesOrderID > 2"));
			Assert.Equal(Query(foDb, "SELECT ProductID, NumberOfUnits FROM QuotationLineItem"), Query(boDb, "SELECT ProductID, NumberOfUnits FROM SalesOrderLineItem WHERE SalesOrderID = 3"));
		}

		[Fact]
		public void ACorrelationsErrorReachesTheRemoteCaller()
		{
			ApplicationInfo bo = BackOfficeAdapter(), fo = FrontOfficeAdapter();
			// A single Name mapping is enough to get a correlation between the two identity
			// providers.
			Transformation("Accounts2Customers", Entity(fo, "Accounts", "FrontOffice.Adapter.Entities.Account.Accounts"), Entity(bo, "Customers", "BackOffice.Adapter.Entities.Customer.Customers"), "Name=Name");
			Import();
			CorrelationBase correlation = Service.GetCollaboration("Sample").CorrelationInfoServices.GetCorrelationInstance("Accounts2Customers");
			// No correlation has been stored, so looking up target identity 1 fails. The exception
			// and its CorrelationName must arrive intact in this test process.
			CorrelationException error = Assert.Throws<CorrelationException>(() => correlation.Get(new Identity(correlation.TargetIdentityProvider, 1)));
			Assert.Equal("Accounts2Customers", error.CorrelationName);
			Assert.StartsWith("Invalid identity provided", error.Message);
		}

		[Fact]
		public void CollaborationListsTheFunctoidGroupsWithTheirMethods()
		{
			// Only the bare "Sample" collaboration is imported. The functoid groups are listed by
			// the server itself.
			Import();
			FunctoidInfos functoids = Service.GetCollaboration("Sample").FunctoidInfoServices.GetFunctoidInfos();
			Assert.NotNull(functoids["AISStringFunctions"].IntegrationMethodInfos["UpperCase"]);
			Assert.NotNull(functoids["AISMiscellaneous"].IntegrationMethodInfos["IIf"]);
		}

		[Fact]
		public void MappingThroughAFunctoidRunsInTheSpooler()
		{
			ApplicationInfo bo = BackOfficeAdapter(), fo = FrontOfficeAdapter();
			EntityInfo boProducts = Entity(bo, "Products", "BackOffice.Adapter.Entities.Product.Products"), foProducts = Entity(fo, "Products", "FrontOffice.Adapter.Entities.Product.Products");
			boProducts.JournalInfos.Add(Method(Info(new JournalInfo(), "ProductJournals", "BackOffice.Adapter", "BackOffice.Adapter.Entities.Product.ProductJournals"), "ListModifiedSince", "sinceDateTimeToken"));
			// Name is the first pair, so its component holds the first functoid attribute in the
			// XML.
			Transformation("Products", boProducts, foProducts, "Name=Name Status=Status Unit=Unit");
			// Name (the first source) = UpperCase(Name): the functoid's group, method and arguments (#value, the property), Base64.
			TransformationInfo t = collaboration.TransformationInfos["Products"];
			// IndexOf finds the first functoid attribute, and 10 is the length of `functoid="`, so
			// the text is inserted inside the attribute's quotes.
			t.TransformationXml = t.TransformationXml.Insert(t.TransformationXml.IndexOf("functoid=\"") + 10, "AISStringFunctions;UpperCase;I3ZhbHVl");
			AddProcess("ProductImport", new ProductImportConfig { BackOfficeAdapterName = bo.Name, FrontOfficeAdapterName = fo.Name, Transformation = "Products", Correlation = "Products" });
			string foDb = Path.Combine(db, "FrontOffice.db"), products = Query(foDb, "SELECT COUNT(*) FROM Product");
			Import();

			Assert.Equal("3 ", Run("ProductImport"));
			// SQLite's UPPER over the back office names must equal the names the functoid wrote to
			// the front office.
			Assert.Equal(Query(Path.Combine(db, "BackOffice.db"), "SELECT UPPER(Name) FROM Product ORDER BY Name"), Query(foDb, "SELECT Name FROM Product WHERE ProductID > " + products + " ORDER BY Name"));
		}

		// Imports the collaboration as the settings model writes it (its Sample.xml zipped).
		void Import()
		{
			// The export folder lives in the server's folder, Dir.
			string export = Path.Combine(Dir, "export");
			Directory.CreateDirectory(export);
			collaboration.WriteXml(Path.Combine(export, "Sample.xml"));
			// ZipFile.CreateFromDirectory throws if the zip already exists, so Import runs once
			// per test.
			ZipFile.CreateFromDirectory(export, export + ".zip");
			ConfigServices().ImportCollaboration(export + ".zip", "Sample", "Sample");
		}

		// Runs the process in the spooler; gives its result and error.
		SpoolerProcessInfo lastRun;

		string Run(string process)
		{
			// The process runs synchronously through its "Start" method. The result is kept in
			// lastRun for later state queries.
			SpoolerProcessInfo info = lastRun = Service.GetCollaboration("Sample").SpoolerServices.ExecuteProcessSynch(process, "Start");
			return info.ExecutionResult + " " + info.ExecutionDescription;
		}

		static string Query(string db, string sql)
		{
			// The database path and the SQL are passed in double quotes, so the SQL must not
			// contain double quotes.
			Process p = Process.Start(new ProcessStartInfo("sqlite3", "\"" + db + "\" \"" + sql + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
			// Standard output is read to the end before WaitForExit, so a full pipe cannot block
			// the child process.
			string output = p.StandardOutput.ReadToEnd().Trim();
			p.WaitForExit();
			return output;
		}
	}
}
