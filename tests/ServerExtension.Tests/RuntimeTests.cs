/*
 * Exercises server-extension components at runtime against a stubbed Host: correlations, the sync
 * log, the event-log composite reportlet, a report built from two reportlets, and the correlation
 * store's import and export. Each component pairs a real instance with a stubbed context through
 * Stub.Set. Stub.Of takes alternating member names and answers, where an answer is either a value
 * or a function of the call's arguments. OnCreateComponent or ApplyConfiguration then readies the
 * component. Log entries come from a closure that records each call's arguments, so tests can
 * check both the filtered results and what the reportlet asked for.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Generic;
using LANSANIA.Adapter.Integration.Logging;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Server.Extension.Correlation;
using LANSANIA.Server.Extension.EventLogging;
using LANSANIA.Server.Extension.Report;
using LANSANIA.Server.Extension.SyncLog;
using AdapterIntegration.Tests;
using Xunit;

namespace ServerExtension.Tests
{
	public class RuntimeTests
	{
		/// <summary>
		/// Builds a bidirectional string-to-string correlation named "Customers". A given config is
		/// applied before OnCreateComponent, so the component starts with it.
		/// </summary>
		static Correlation NewCorrelation(Host host, CorrelationType type, CorrelationConfig config = null)
		{
			Correlation correlation = Stub.Set(new Correlation(host.Collaboration), Stub.Of<ICorrelationContext>("get_Name", "Customers",
				"get_CorrelationType", type, "get_SourceType", typeof(string), "get_TargetType", typeof(string), "get_Bidirectional", true));
			if (config != null) correlation.ApplyConfiguration(config);
			correlation.OnCreateComponent();
			return correlation;
		}

		/// <summary>
		/// Drains the iterator with Read and formats each pair as source=target, so a whole
		/// sequence can be compared in one assert.
		/// </summary>
		static List<string> Pairs(IteratorBaseCorrelation iterator)
		{
			List<string> pairs = new List<string>();
			while (iterator.Read()) pairs.Add(iterator.SourceCorrelatedValue + "=" + iterator.TargetCorrelatedValue);
			return pairs;
		}

		[Fact]
		public void TableBasedCorrelationKeepsPairsInTheStore()
		{
			Correlation correlation = NewCorrelation(new Host(), CorrelationType.TableBased);
			correlation.Add("A1", "B1");
			correlation.Add("A2", "B2");
			Assert.Equal("B1", correlation.Get("A1"));
			Assert.Equal("A2", correlation.GetInverted("B2"));
			Assert.True(correlation.Exist("A1"));
			// Exist looks only at source values, so a target such as B1 is not found;
			// ExistInverted covers the target side.
			Assert.False(correlation.Exist("B1"));
			correlation.Update("A1", "B9");
			correlation.Delete("A2");
			Assert.False(correlation.ExistInverted("B2"));
			// Update replaced A1's target and Delete removed A2 by its source, which leaves one
			// pair.
			Assert.Equal(new[] { "A1=B9" }, Pairs(correlation.GetCorrelationIterator()));
		}

		[Fact]
		public void CorrelationIteratorsPageAndFilterByPrefix()
		{
			Correlation correlation = NewCorrelation(new Host(), CorrelationType.TableBased);
			foreach (string s in new[] { "A1", "A2", "B3", "A4" }) correlation.Add(s, "T" + s);
			// The expected A2, A4 shows that pairs run in source order (A1, A2, A4, B3). Paging
			// starts after "A1" and stops at 2 pairs, so B3 is never reached.
			Assert.Equal(new[] { "A2=TA2", "A4=TA4" }, Pairs(correlation.GetCorrelationIterator("A1", 2)));
			// Source prefix "A" and an empty target prefix are joined by AND; every target starts
			// with the empty string, so only B3 drops out.
			Assert.Equal(new[] { "A1=TA1", "A2=TA2", "A4=TA4" }, Pairs(correlation.GetCorrelationIteratorFiltered("A", "", "AND")));
			// The inverted form matches target prefix "TB" and source prefix "B" and reports
			// target=source, hence TB3=B3.
			Assert.Equal(new[] { "TB3=B3" }, Pairs(correlation.GetCorrelationIteratorFilteredInverted("TB", "B", "AND")));
			// A non-string target is refused with CorrelationException because the correlation is
			// declared string to string.
			Assert.Throws<CorrelationException>(() => correlation.Add("A1", 5));
		}

		[Fact]
		public void CorrelationIteratorPagesFromAnIdentityStartValue()
		{
			IIdentityProvider provider = null;
			// The Equals answer compares the argument by reference with the stub itself. The
			// variable is declared first so the lambda can capture it.
			provider = Stub.Of<IIdentityProvider>("get_IdentityProviderName", IdentityProviderName.Parse("Shop.Customer"), "get_IdentityValueType", typeof(int),
				"Equals", (Func<object[], object>)(a => a[0] == provider));
			Correlation correlation = Stub.Set(new Correlation(new Host().Collaboration), Stub.Of<ICorrelationContext>("get_Name", "Customers",
				"get_CorrelationType", CorrelationType.TableBased, "get_SourceType", typeof(Identity), "get_SourceIdentityProvider", provider,
				"get_TargetType", typeof(string), "get_Bidirectional", true));
			correlation.OnCreateComponent();
			foreach (int i in new[] { 1, 2, 3 }) correlation.Add(new Identity(provider, i), "T" + i);
			// Identity values print as the provider name, a colon, then the value. Paging after
			// value 1 with room for 5 returns the two that are left.
			Assert.Equal(new[] { "Shop.Customer:2=T2", "Shop.Customer:3=T3" }, Pairs(correlation.GetCorrelationIterator(new Identity(provider, 1), 5)));
		}

		[Fact]
		public void ExpressionBasedCorrelationCompilesAndEvaluatesItsCode()
		{
			CorrelationConfig config = new CorrelationConfig { CorrelationStoreName = "Default", IsCustomizedCode = true };
			// The custom code is compiled as a CorrelationExpression subclass. Its Correlate can
			// read the owning Correlation, as the expected "@Customers" suffix shows.
			config.CustomCode = "public class Upper : LANSANIA.Server.Extension.Correlation.CorrelationExpression {"
				+ " public override object Correlate(object source) { return ((string)source).ToUpper() + \"@\" + Correlation.Name; } }";
			Correlation correlation = NewCorrelation(new Host(), CorrelationType.ExpressionBased, config);
			Assert.Equal("ABC@Customers", correlation.Get("abc"));
		}

		[Fact]
		public void SyncLogReportsChangedDocumentsUntilReset()
		{
			Host host = new Host();
			SyncLog log = Stub.Set(new SyncLog(host.Collaboration), Stub.Of<ISyncLogContext>("get_Name", "CustomerLog"));
			log.OnCreateComponent();
			// Only /Customer/Name is watched, so changes to any other property do not count as
			// modifications.
			log.SetAffectedProperties(new[] { "/Customer/Name" });
			AisDocumentType type = new AisDocumentType("Customer");
			type.PropertyTypes.Add("Name", AisValueType.AisString);
			type.PropertyTypes.Add("Note", AisValueType.AisString);
			AisDocument doc = new AisDocument(type);
			doc["Name"].Value = "Smith";
			Identity id = new Identity(Host.Provider("Shop.Customer", typeof(int)), 7);

			// Before any Update the log has no state for this identity and answers a null
			// AisBoolean rather than true or false.
			Assert.True(log.IsModified(id, doc).IsNull);
			log.Update(id, doc);
			Assert.Equal(AisBoolean.False, log.IsModified(id, doc));
			doc["Note"].Value = "only watched properties count";
			Assert.Equal(AisBoolean.False, log.IsModified(id, doc));
			doc["Name"].Value = "Jones";
			Assert.Equal(AisBoolean.True, log.IsModified(id, doc));
			// Reset forgets the stored states, so IsModified returns to null.
			log.Reset();
			Assert.True(log.IsModified(id, doc).IsNull);
		}

		/// <summary>
		/// Every entry carries the attribute Order=17 and the same creation date; only the process,
		/// type and message vary.
		/// </summary>
		static ILoggingEntry Entry(string process, LogEntryType type, string message)
		{
			StringDictionary attributes = new StringDictionary();
			attributes.Add("Order", "17");
			return Stub.Of<ILoggingEntry>("get_ProcessId", process, "get_LogEntryType", type, "get_Message", message, "get_Attributes", attributes,
				"get_CreationDate", new DateTime(2024, 1, 2));
		}

		/// <summary>The collaboration's log as the server's context answers GetLogEntries: filtered by process and entry type.</summary>
		static Func<object[], object> Log(List<object[]> calls, params ILoggingEntry[] entries)
		{
			// Each call is recorded first. A string first argument filters by process id, and a
			// third argument, when present, filters by entry type; otherwise every entry is
			// returned.
			return a =>
			{
				calls.Add(a);
				List<ILoggingEntry> hits = new List<ILoggingEntry>();
				foreach (ILoggingEntry e in entries)
					if ((!(a[0] is string) || e.ProcessId == (string)a[0]) && (a.Length < 3 || e.LogEntryType.Equals(a[2]))) hits.Add(e);
				// The enumerator starts before the first hit: MoveNext advances i, and Current
				// reads hits[i].
				int i = -1;
				return Stub.Of<ILogEntriesEnumerator>("MoveNext", (Func<object[], object>)(b => ++i < hits.Count), "get_Current", (Func<object[], object>)(b => hits[i]));
			};
		}

		static EventLoggingCompositeReportlet Reportlet(Host host, string name)
		{
			// Each method context invokes, by reflection, the public method named by the indexer's
			// key. The target is the first argument passed to Invoke, and the argument array is at
			// index 2.
			Func<object[], object> method = a => Stub.Of<IIntegrationMethodContext>("Invoke", (Func<object[], object>)(b =>
				b[0].GetType().GetMethod((string)a[0]).Invoke(b[0], (object[])b[2])));
			// Contains answers true for any name, so every integration method the reportlet asks
			// for is found.
			return Stub.Set(new EventLoggingCompositeReportlet(host.Collaboration), Stub.Of<ICompositeReportletContext>("get_Name", name,
				"get_IntegrationMethodContexts", Stub.Of<IIntegrationMethodContexts>("Contains", (Func<object[], object>)(a => true), "get_Item", method)));
		}

		[Fact]
		public void EventLogReportletReturnsTheCollaborationsEntriesFiltered()
		{
			Host host = new Host();
			List<object[]> calls = new List<object[]>();
			host.Logs = Log(calls, Entry("p1", LogEntryType.Error, "failed"), Entry("p1", LogEntryType.Information, "ok"), Entry("p2", LogEntryType.Error, "other"));
			EventLoggingCompositeReportlet reportlet = Reportlet(host, "Log");

			EventLoggingDocument all = (EventLoggingDocument)reportlet.GetAllLogEntries();
			Assert.Equal(3, all.LogEntries.Count);
			EventLoggingDocument errors = (EventLoggingDocument)reportlet.GetLogEntriesOneCondition("p1", "LogEntryType", "Error");
			Assert.Equal(1, errors.LogEntries.Count);
			LogEntryDocument entry = (LogEntryDocument)errors.LogEntries[0];
			Assert.Equal("failed", (string)entry.Message);
			Assert.Equal("Error", (string)entry.LogEntryTypeName);
			Assert.Equal("17", (string)((LogEntryAttributeDocument)entry.Attributes[0]).AttributeValue);
			// The second recorded call is the filtered one; the condition name string has become
			// ConditionType.LogEntryType by the time it reaches the log.
			Assert.Equal(ConditionType.LogEntryType, calls[1][1]);
			Assert.Throws<ArgumentException>(() => reportlet.GetLogEntriesOneCondition("p1", "NoSuchCondition", "x"));
		}

		/// <summary>
		/// Builds a reportlet item for the given method. It has layouts for the
		/// EventLoggingDocument root, its LogEntries collection, each entry and the entry's
		/// Message, which is the shape the report reads.
		/// </summary>
		static ReportConfig.ReportletItem LogReportlet(string caption, string method)
		{
			ReportConfig.ReportletItem item = new ReportConfig.ReportletItem(caption, "", "", "", "", method, caption);
			string root = "/EventLoggingDocument", entries = root + "/LogEntries", entry = entries + "/LogEntryDocument";
			item.AddLayout(root, root, root, caption, caption, 0, true, caption);
			item.AddLayout(entries, entries, entries, "Entries", "LogEntries", 0, true, caption + "Entries");
			item.AddLayout(entry, entry, entry, "Entry", "LogEntryDocument", 0, true, caption + "Entry");
			item.AddLayout(entry + "/Message", entry + "/Message", entry + "/Message", "Text", "Message", 0, true, "Message");
			return item;
		}

		[Fact]
		public void LayoutAddedAfterReloadingTheConfigurationKeepsTheEarlierItems()
		{
			ReportConfig config = new ReportConfig();
			config.ReportLetList.Add(LogReportlet("All", "GetAllLogEntries"));
			XmlSerializer serializer = new XmlSerializer(typeof(ReportConfig));
			StringWriter text = new StringWriter();
			serializer.Serialize(text, config);
			ReportConfig.ReportletItem item = (ReportConfig.ReportletItem)((ReportConfig)serializer.Deserialize(new StringReader(text.ToString()))).ReportLetList[0];
			string source = "/EventLoggingDocument/LogEntries/LogEntryDocument/Category";
			item.AddLayout(source, source, source, "Category", "Category", 0, true, "Category");
			item.AddLayout("/EventLoggingDocument", "/EventLoggingDocument", "/EventLoggingDocument", "All", "All", 0, true, "All");
			// Four layouts came back from XML and Category adds a fifth. Adding the root path
			// again replaces its layout rather than adding one.
			Assert.Equal(5, item.LayoutAL.Count);
			Assert.NotNull(item.GetLayout("/EventLoggingDocument/LogEntries"));
			Assert.NotNull(item.GetLayoutExternal(source));
		}

		[Fact]
		public void ReportBuildsOneDocumentFromTwoReportlets()
		{
			Host host = new Host();
			host.Logs = Log(new List<object[]>(), Entry("p1", LogEntryType.Error, "failed"), Entry("p2", LogEntryType.Error, "other"));
			// The report resolves each reportlet by name through the host, which hands back a new
			// stubbed reportlet.
			host.CompositeReportlets = a => Reportlet(host, (string)a[0]);
			ReportConfig config = new ReportConfig();
			config.AddParameter("Process", "String");
			ReportConfig.ReportletItem byProcess = LogReportlet("ByProcess", "GetLogEntriesByProcessId");
			// The assignment binds the reportlet's processRunId argument to the report parameter
			// Process.
			ReportConfig.ParameterAssignment assignment = new ReportConfig.ParameterAssignment(ReportConfig.AssignmentType.Parameter, "processRunId", "", "System.String", null);
			assignment.AssignmentType = ReportConfig.AssignmentType.Parameter;
			assignment.Parameter = config.GetParameter("Process");
			byProcess.ExchangeParameterAssignment(assignment);
			config.ReportLetList.Add(byProcess);
			config.ReportLetList.Add(LogReportlet("All", "GetAllLogEntries"));
			Report report = Stub.Set(new Report(host.Collaboration), Stub.Of<IReportContext>("get_Name", "Daily"));
			Assert.True(report.ValidateConfiguration(config));
			report.ApplyConfiguration(config);

			// The dynamic method takes the report's name, then one value per report parameter.
			// "p1" fills Process, so ByProcess gets 1 entry and All gets 2.
			AisDocument result = (AisDocument)((IDynamicMethods)report).ExecuteDynamicMethod("Daily", "p1");
			AisDocumentCollection first = (AisDocumentCollection)((AisDocument)result["ByProcess"].Value)["LogEntries"].Value;
			AisDocumentCollection second = (AisDocumentCollection)((AisDocument)result["All"].Value)["LogEntries"].Value;
			Assert.Equal(new[] { 1, 2 }, new[] { first.Count, second.Count });
			Assert.Equal("failed", first[0]["Message"].Value.ToString());
			// Leaving out the parameter value is refused with ArgumentException.
			Assert.Throws<ArgumentException>(() => ((IDynamicMethods)report).ExecuteDynamicMethod("Daily"));
		}

		[Fact]
		public void CorrelationStoreExportsAndImportsTablesForTheServer()
		{
			Host host = new Host();
			NewCorrelation(host, CorrelationType.TableBased).Add("A1", "B1");
			ICorrelationStoreDataProvider provider = host.CorrelationStore;
			DataTable table = provider.GetCorrelationData("Customers");
			// The exported table holds the target value in column Value2.
			Assert.Equal("B1", table.Rows[0]["Value2"]);
			provider.SetCorrelationData("Copy", table, typeof(string).AssemblyQualifiedName, null, typeof(string).AssemblyQualifiedName, null, true);
			// Importing the same table twice under "Copy" replaces the earlier rows rather than
			// adding to them, which leaves one row.
			provider.SetCorrelationData("Copy", table, typeof(string).AssemblyQualifiedName, null, typeof(string).AssemblyQualifiedName, null, true);
			Assert.Equal(1, provider.GetCorrelationData("Copy").Rows.Count);
			// An unknown name gives an empty table with no columns rather than an error.
			Assert.Equal(0, provider.GetCorrelationData("Unknown").Columns.Count);
			// The store keeps its tables in a Correlation.mdb file in the host's folder.
			Assert.True(System.IO.File.Exists(System.IO.Path.Combine(host.Folder, "Correlation.mdb")));
		}
	}
}
