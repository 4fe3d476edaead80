/*
 * Round-trips the configuration models through their XML form. Collaboration builds one model
 * holding an application, entity, process and schedule, and Xml writes any model to a temp file
 * and reads the text back. The tests compare the written XML with the XML of imported and cloned
 * copies. They also check path building, the skipping of unknown elements on import, and the
 * refusal of a file written by another model type.
 */
using System;
using System.IO;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using Xunit;

namespace ServerDefinition.Tests
{
	public class SettingsModelTests
	{
		static CollaborationInfo Collaboration()
		{
			CollaborationInfo collaboration = new CollaborationInfo();
			collaboration.Name = "Orders";
			collaboration.DisplayName = "Order processing";
			collaboration.ExpirationDate = new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc);
			ApplicationInfo application = new ApplicationInfo();
			application.Name = "Shop";
			application.AssemblyPath = "Shop";
			EntityInfo entity = new EntityInfo();
			entity.Name = "Customer";
			// The angle brackets force the written XML to escape this name, which the round-trip
			// test looks for.
			entity.DisplayName = "Customer <main>";
			application.EntityInfos.Add(entity);
			collaboration.ApplicationInfos.Add(application);
			ProcessInfo process = new ProcessInfo();
			process.Name = "Import";
			process.AssemblyType = "Collaboration";
			ProcessIntegrationMethodInfo start = process.IntegrationMethodInfos.CreateElementInstance();
			start.Name = "Start";
			process.IntegrationMethodInfos.Add(start);
			collaboration.ProcessInfos.Add(process);
			ScheduleInfo schedule = new ScheduleInfo();
			schedule.Name = "Nightly";
			schedule.Recurrence = (int)RecurrenceType.Daily;
			schedule.StartTime = 7200;
			schedule.RunOnMonday = true;
			schedule.RunOnFriday = true;
			schedule.ProcessesList = "Import";
			collaboration.ScheduleInfos.Add(schedule);
			return collaboration;
		}

		static string Xml(ConfigurationModelBase model)
		{
			// WriteXml takes a path, so a temp file is used, and finally removes it even when
			// writing fails.
			string file = Path.GetTempFileName();
			try
			{
				model.WriteXml(file);
				return File.ReadAllText(file);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void CollaborationWrittenAndImportedBackUnchanged()
		{
			CollaborationInfo collaboration = Collaboration();
			string xml = Xml(collaboration);
			Assert.Contains("Customer &lt;main&gt;", xml);

			string file = Path.GetTempFileName();
			File.WriteAllText(file, xml);
			CollaborationInfo imported = new CollaborationInfo();
			imported.ImportXml(file);
			File.Delete(file);

			// The two texts must match, which means the import restored every written value.
			Assert.Equal(xml, Xml(imported));
			ScheduleInfo schedule = imported.ScheduleInfos["Nightly"];
			// The Monday and Friday flags set in Collaboration are expected back combined as
			// RunOnDays 34.
			Assert.Equal(34, schedule.RunOnDays);
			Assert.Equal((int)RecurrenceType.Daily, schedule.Recurrence);
			Assert.Equal("Customer", imported.ApplicationInfos["Shop"].EntityInfos[0].Name);
			// Two GetParent steps from a process must reach the collaboration, so the import has
			// to rebuild parent links as well as values.
			Assert.Same(imported, imported.ProcessInfos["Import"].GetParent().GetParent());

			CollaborationInfo clone = imported.Clone();
			// Clone must copy the child collections rather than share them, and still write the
			// same XML.
			Assert.NotSame(imported.ApplicationInfos, clone.ApplicationInfos);
			Assert.Equal(xml, Xml(clone));
		}

		[Fact]
		public void PathTakesTheTypeCaptionWhereAModelLacksTheProperty()
		{
			EntityInfo entity = Collaboration().ApplicationInfos["Shop"].EntityInfos[0];
			// Each segment takes AssemblyPath where the model has one, so the application gives
			// "Shop". The collaboration and the entity lack that property and give their type
			// captions instead.
			Assert.Equal("/Collaboration/ApplicationInfos/Shop/EntityInfos/Entity", entity.GetPath("/", "AssemblyPath"));
		}

		[Fact]
		public void ImportSkipsAnUnknownElementAndKeepsTheOneRightAfterIt()
		{
			ScheduleInfo schedule = new ScheduleInfo();
			schedule.Name = "Nightly";
			schedule.DisplayName = "Night";
			schedule.StartTime = 7200;
			string file = Path.GetTempFileName();
			// An unknown Note element is placed right before DisplayName. The asserts check that
			// the reader resumes at DisplayName instead of skipping it together with Note.
			File.WriteAllText(file, Xml(schedule).Replace("<DisplayName>", "<Note>later</Note><DisplayName>"));
			ScheduleInfo imported = new ScheduleInfo();
			imported.ImportXml(file);
			File.Delete(file);
			Assert.Equal("Night", imported.DisplayName);
			Assert.Equal(7200, imported.StartTime);
		}

		[Fact]
		public void ImportRefusesAnotherModelsFile()
		{
			string file = Path.GetTempFileName();
			new ScheduleInfo().WriteXml(file);
			// A file written by a ScheduleInfo is refused by a CollaborationInfo import with
			// ImportFileNotUsable.
			ImportConfigurationModelException e = Assert.Throws<ImportConfigurationModelException>(() => new CollaborationInfo().ImportXml(file));
			File.Delete(file);
			Assert.Equal(ImportConfigurationModelException.ExceptionType.ImportFileNotUsable, e.ImportExceptionType);
			Assert.Contains("'ScheduleInfo' cannot be imported as 'CollaborationInfo'", e.Message);
		}
	}
}
