/*
 * Checks the transformation engine end to end. Source Person and target Contact document types are
 * built in memory, and mapping XML is put together by string concatenation. Build compiles a
 * mapping into a temporary assembly, creates the generated transformation and Merge runs it into a
 * fresh Contact. Compile stops at the reader and compiler and returns the CompilerResults, so
 * errors can be inspected. Expressions that call functoids get a collaboration from
 * Stub.Collaboration; other tests call the conversion functoids or read the correlation model
 * directly.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Xml;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;
using LANSANIA.Transformation;
using LANSANIA.Transformation.CodeGen;
using LANSANIA.Transformation.Data;
using Xunit;

namespace Transformation.Tests
{
	public class TransformationTests
	{
		/// <summary>
		/// Some tests append these empty sections after the components and others leave them out;
		/// both forms build.
		/// </summary>
		const string Sections = "<CodeBlocks/><FieldMaps/><FieldMasks/><Correlations/><Expressions/><FilterExpressions/>";

		/// <summary>
		/// Phones come as kind/number pairs, so ("home", "111", "mobile", "222") gives two members;
		/// an odd count throws at phones[i + 1].
		/// </summary>
		static AisDocument Person(string first, string last, params string[] phones)
		{
			AisDocumentType phone = new AisDocumentType("Phone");
			phone.PropertyTypes.Add("Kind", AisValueType.String);
			phone.PropertyTypes.Add("Number", AisValueType.String);
			AisDocumentType type = new AisDocumentType("Person");
			type.PropertyTypes.Add("First", AisValueType.String);
			type.PropertyTypes.Add("Last", AisValueType.String);
			type.PropertyTypes.Add("Phones", new AisDocumentCollectionType("Phones", phone));
			AisDocument doc = new AisDocument(type);
			doc["First"].Value = first;
			doc["Last"].Value = last;
			// The Phones collection is added even with no pairs, so a Person without phones has an
			// empty collection rather than none.
			AisDocumentCollection list = doc["Phones"].AddNewDocumentCollection();
			for (int i = 0; i < phones.Length; i += 2)
			{
				AisDocument p = list.AddNewDocument();
				p["Kind"].Value = phones[i];
				p["Number"].Value = phones[i + 1];
			}
			return doc;
		}

		/// <summary>
		/// Mobile starts as "none" so a test can tell a skipped link from a mapped one; Name is
		/// left unset and no Numbers collection is added.
		/// </summary>
		static AisDocument Contact()
		{
			AisDocumentType type = new AisDocumentType("Contact");
			type.PropertyTypes.Add("Name", AisValueType.String);
			type.PropertyTypes.Add("Mobile", AisValueType.String);
			AisDocumentType number = new AisDocumentType("Number");
			number.PropertyTypes.Add("Value", AisValueType.String);
			type.PropertyTypes.Add("Numbers", new AisDocumentCollectionType("Numbers", number));
			AisDocument doc = new AisDocument(type);
			doc["Mobile"].Value = "none";
			return doc;
		}

		/// <summary>
		/// Leaves Components open: the body must close it itself and may add sections after it.
		/// </summary>
		static string Mapping(string body)
		{
			return "<Transformation transformationLanguage=\"CSharp\" pruneCollection=\"true\" customReferences=\"\"><Components>" + body + "</Transformation>";
		}

		/// <summary>
		/// Every component gets ref "0"; a test nests one under another by replacing that
		/// attribute.
		/// </summary>
		static string Component(string id, string target, string type, params string[] sources)
		{
			string s = "";
			foreach (string source in sources)
			{
				s += "<Source type=\"Property\" functoid=\"\">" + source + "</Source>";
			}
			return "<Component id=\"" + id + "\" ref=\"0\" target=\"" + target + "\" transformationType=\"" + type + "\"><Sources>" + s + "</Sources></Component>";
		}

		/// <summary>
		/// Builds the mapping into an assembly as the server does and creates the generated
		/// transformation with the collaboration as its parent.
		/// </summary>
		static TransformationBase Build(string mapping, AisDocument source, CollaborationBase collaboration)
		{
			// A fresh name per build keeps assemblies from different tests apart, since each
			// loaded file stays in use.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".dll");
			Assert.True(TransformationCompiler.BuildTransformationAssembly(source, Contact(), mapping, file, new Assembly[0], collaboration));
			// A successful build also leaves an .xml file beside the assembly.
			Assert.True(File.Exists(Path.ChangeExtension(file, ".xml")));
			Type type = Assembly.LoadFile(file).GetType("LANSANIA.CustomTransformations.CustomTransformation");
			// The generated transformation takes the collaboration as its constructor argument.
			return (TransformationBase)Activator.CreateInstance(type, collaboration);
		}

		static AisDocument Merge(TransformationBase transformation, AisDocument source)
		{
			AisDocument target = Contact();
			// target is passed by ref, so the result is whatever target holds after Merge.
			transformation.Merge(source, ref target);
			return target;
		}

		static CompilerResults Compile(string mapping, AisDocument target, bool validateFields)
		{
			XmlDocument xml = new XmlDocument();
			xml.LoadXml(mapping);
			AisDocument source = Person("Ada", "Lovelace");
			// Reads the model against a Person source and the given target, so a test can change
			// the target's field rules first.
			TransformationModel model = new TransformationReader(new TransformationPropertyModel(source.GetDocumentType()),
				new TransformationPropertyModel(target.GetDocumentType()), new CollaborationBase()).ReadTransformation(xml);
			return TransformationCompiler.CompileTransformation(source.GetDocumentType(), target.GetDocumentType(),
				model, model.TransformationLanguage, validateFields, string.Empty, xml, new Assembly[0]);
		}

		[Fact]
		public void FieldMapMergesSourceIntoTarget()
		{
			// Only Name is mapped, from Last; Mobile keeps its preset "none".
			AisDocument target = Merge(Build(Mapping(Component("c1", "/Contact/Name", "Default", "/Person/Last") + "</Components>" + Sections),
				Person("Ada", "Lovelace"), new CollaborationBase()), Person("Ada", "Lovelace"));
			Assert.Equal("Lovelace", (string)(AisString)target["Name"]);
			Assert.Equal("none", (string)(AisString)target["Mobile"]);
		}

		[Fact]
		public void CollectionMapBuildsOneTargetMemberPerSourceMember()
		{
			// c1 maps the Phones collection onto Numbers; c2, nested under c1, maps each phone's
			// Number into a member's Value, so two phones give two members and the second holds
			// "222".
			AisDocument target = Merge(Build(Mapping(Component("c1", "/Contact/Numbers", "Direct", "/Person/Phones")
				+ Component("c2", "/Contact/Numbers/Number/Value", "Default", "/Person/Phones/Phone/Number").Replace("ref=\"0\"", "ref=\"c1\"") + "</Components>"),
				Person("Ada", "Lovelace"), new CollaborationBase()), Person("Ada", "Lovelace", "home", "111", "mobile", "222"));
			AisDocumentCollection numbers = (AisDocumentCollection)target["Numbers"].Value;
			Assert.Equal(2, numbers.Count);
			Assert.Equal("222", (string)(AisString)numbers[1]["Value"]);
		}

		[Fact]
		public void FunctoidExpressionCallsTheCollaborationsFunctoid()
		{
			// {0} is the functoid parameter's name, {1} the Person property read into it.
			string parameter = "<ExpressionParameter Name=\"{0}\"><TransformationProperty>/Person/{1}</TransformationProperty></ExpressionParameter>";
			// Concat gets Last as firstString and First as secondString, so the result is
			// "Lovelace" + "Ada" = "LovelaceAda".
			string expression = "<Expressions><Expression ref=\"c1\" ExpressionType=\"Transformation\"><ExpressionParameter Name=\"Start here\" DisplayName=\"\" Description=\"\" TypeAssemblyQualifiedName=\""
				+ typeof(AisString).AssemblyQualifiedName + "\"><ExpressionFunctiod Name=\"Concat\" MethodComponentContextName=\"AISStringFunctions\">"
				+ string.Format(parameter, "firstString", "Last") + string.Format(parameter, "secondString", "First") + "</ExpressionFunctiod></ExpressionParameter></Expression></Expressions>";
			// The Stub collaboration carries a functoid context for StringFunctions, which the
			// expression's functoid call is resolved against.
			AisDocument target = Merge(Build(Mapping(Component("c1", "/Contact/Name", "Expression", "/Person/First", "/Person/Last") + "</Components>" + expression),
				Person("Ada", "Lovelace"), Stub.Collaboration(typeof(LANSANIA.Functoids.StringFunctions))), Person("Ada", "Lovelace"));
			Assert.Equal("LovelaceAda", (string)(AisString)target["Name"]);
		}

		[Fact]
		public void ExpressionReadsTheSourceItNamesAmongSourcesOfTheSameType()
		{
			AisDocumentType address = new AisDocumentType("Address");
			address.PropertyTypes.Add("Street", AisValueType.String);
			AisDocumentType type = new AisDocumentType("Person");
			// Home and Work share the Address type, so the two sources differ only by path, and
			// the expression must read Work, not Home.
			type.PropertyTypes.Add("Home", address);
			type.PropertyTypes.Add("Work", address);
			AisDocument person = new AisDocument(type);
			person["Home"].AddNewDocument()["Street"].Value = "Home Lane";
			person["Work"].AddNewDocument()["Street"].Value = "Work Road";
			string expression = "<Expressions><Expression ref=\"c1\" ExpressionType=\"Transformation\"><ExpressionParameter Name=\"Start here\" DisplayName=\"\" Description=\"\" TypeAssemblyQualifiedName=\""
				+ typeof(AisString).AssemblyQualifiedName + "\"><TransformationProperty>/Person/Work/Street</TransformationProperty></ExpressionParameter></Expression></Expressions>";
			AisDocument target = Merge(Build(Mapping(Component("c1", "/Contact/Name", "Expression", "/Person/Home/Street", "/Person/Work/Street") + "</Components>" + expression),
				person, new CollaborationBase()), person);
			Assert.Equal("Work Road", (string)(AisString)target["Name"]);
		}

		[Fact]
		public void IntConstantPassedToAFunctoidKeepsItsValue()
		{
			// The component has no sources; the only input is the int constant, which must come
			// out unchanged as text.
			string expression = "<Expressions><Expression ref=\"c1\" ExpressionType=\"Transformation\"><ExpressionParameter Name=\"Start here\" DisplayName=\"\" Description=\"\" TypeAssemblyQualifiedName=\""
				+ typeof(AisString).AssemblyQualifiedName + "\"><ExpressionFunctiod Name=\"IntToString\" MethodComponentContextName=\"AISStringFunctions\">"
				+ "<ExpressionParameter Name=\"integer\"><ConstantValue>&lt;int&gt;123456789&lt;/int&gt;</ConstantValue></ExpressionParameter></ExpressionFunctiod></ExpressionParameter></Expression></Expressions>";
			AisDocument target = Merge(Build(Mapping(Component("c1", "/Contact/Name", "Expression") + "</Components>" + expression),
				Person("Ada", "Lovelace"), Stub.Collaboration(typeof(LANSANIA.Functoids.StringFunctions))), Person("Ada", "Lovelace"));
			Assert.Equal("123456789", (string)(AisString)target["Name"]);
		}

		[Fact]
		public void DateToStringConversionGivesTheDatesText()
		{
			DateTime date = new DateTime(2024, 5, 17, 8, 30, 0);
#pragma warning disable 618
			object text = LANSANIA.Transformation.Functoids.AisConvert.AisDateTimeToAisString(new AisDateTime(date));
#pragma warning restore 618
			// The expected text is DateTime.ToString in the current culture.
			Assert.Equal(new AisString(date.ToString()), text);
		}

		[Fact]
		public void BinaryToStringConversionKeepsEachBytesDigitsApart()
		{
#pragma warning disable 618
			object text = LANSANIA.Transformation.Functoids.AisConvert.AisBinaryToAisString(new AisBinary(new byte[] { 1, 23 }));
			object other = LANSANIA.Transformation.Functoids.AisConvert.AisBinaryToAisString(new AisBinary(new byte[] { 12, 3 }));
#pragma warning restore 618
			// Each byte becomes three zero-padded digits, so {1, 23} gives "001023" and {12, 3}
			// gives "012003", where joining plain digits would give "123" for both.
			Assert.Equal(new AisString("001023"), text);
			Assert.Equal(new AisString("012003"), other);
		}

		[Fact]
		public void CorrelationWithoutOptionalAttributesTakesTheDefaults()
		{
			XmlDocument xml = new XmlDocument();
			// c1 sets every optional attribute; c2 only ref, source, target and name.
			xml.LoadXml(Mapping("</Components><Correlations>"
				+ "<Correlation ref=\"c1\" source=\"/Person/First\" target=\"/Contact/Name\" name=\"Names\" inverted=\"True\" relationType=\"Association\" application=\"Shop\" entity=\"People\"/>"
				+ "<Correlation ref=\"c2\" source=\"/Person/Last\" target=\"/Contact/Mobile\" name=\"Mobiles\"/></Correlations>"));
			AisDocument source = Person("Ada", "Lovelace");
			TransformationModel model = new TransformationReader(new TransformationPropertyModel(source.GetDocumentType()),
				new TransformationPropertyModel(Contact().GetDocumentType()), new CollaborationBase()).ReadTransformation(xml);
			TransformationCorrelationInfo first = (TransformationCorrelationInfo)model.TransformationCorrelations["c1"];
			TransformationCorrelationInfo second = (TransformationCorrelationInfo)model.TransformationCorrelations["c2"];
			Assert.True(first.Inverted);
			Assert.Equal("Shop", first.Application);
			Assert.False(second.Inverted);
			// Defaults for c2: not inverted, relation type Correlation, empty application and
			// entity.
			Assert.Equal(RelationType.Correlation, second.Type);
			Assert.Equal("", second.Application);
			Assert.Equal("", second.Entity);
		}

		[Fact]
		public void FilterPicksTheSourceCollectionMember()
		{
			// The filter class matches the member whose Kind is "mobile" and refuses the default
			// element.
			string filter = "<CodeBlocks><CodeBlock ref=\"c1\" property=\"/Person/Phones\" codeBlockType=\"FilterCriteria\"><![CDATA["
				+ "[LANSANIA.Transformation.DocumentFilter(\"c1\", \"/Person/Phones\")] public class MobileFilter : LANSANIA.Transformation.FilterCriteria {"
				+ " public override bool Match(LANSANIA.Adapter.Data.AisDocument member) { return member[\"Kind\"].Value.ToString() == \"mobile\"; }"
				+ " public override bool UseDefaultElement(LANSANIA.Adapter.Data.AisDocument member) { return false; } }]]></CodeBlock></CodeBlocks>";
			TransformationBase transformation = Build(Mapping(Component("c1", "/Contact/Mobile", "Default", "/Person/Phones/Phone/Number") + "</Components>" + filter),
				Person("Ada", "Lovelace"), new CollaborationBase());
			// Three phones, and only the mobile one matches, so Mobile gets "222".
			Assert.Equal("222", (string)(AisString)Merge(transformation, Person("Ada", "Lovelace", "home", "111", "mobile", "222", "work", "333"))["Mobile"]);
			// No member matches and the default element is refused: the link is skipped.
			Assert.Equal("none", (string)(AisString)Merge(transformation, Person("Ada", "Lovelace", "home", "111"))["Mobile"]);
		}

		[Fact]
		public void ExpressionFilterOverAnEmptyCollectionSkipsTheLink()
		{
			// A constant true filter accepts every member.
			string filter = "<FilterExpressions><Expression ref=\"c1\" ExpressionType=\"FilterCriteria\"><ExpressionParameter Name=\"FilterCriteria\" DisplayName=\"\" Description=\"\" TypeAssemblyQualifiedName=\""
				+ typeof(bool).AssemblyQualifiedName + "\"><ConstantValue>&lt;boolean&gt;true&lt;/boolean&gt;</ConstantValue></ExpressionParameter></Expression></FilterExpressions>";
			TransformationBase transformation = Build(Mapping(Component("c1", "/Contact/Mobile", "Default", "/Person/Phones/Phone/Number") + "</Components>" + filter),
				Person("Ada", "Lovelace"), new CollaborationBase());
			// One phone gives its number; an empty Phones collection leaves the link out and
			// Mobile keeps "none".
			Assert.Equal("111", (string)(AisString)Merge(transformation, Person("Ada", "Lovelace", "home", "111"))["Mobile"]);
			Assert.Equal("none", (string)(AisString)Merge(transformation, Person("Ada", "Lovelace"))["Mobile"]);
		}

		[Fact]
		public void CompileErrorsAreReportedInsteadOfAnAssembly()
		{
			// The code block does not compile.
			string mapping = Mapping(Component("c1", "/Contact/Name", "Default", "/Person/Last") + "</Components>"
				+ "<CodeBlocks><CodeBlock ref=\"c1\" codeBlockType=\"Transformation\"><![CDATA[ class Broken : Base_c1 { int } ]]></CodeBlock></CodeBlocks>");
			CompilerResults results = Compile(mapping, Contact(), false);
			Assert.True(results.Errors.HasErrors);
			Assert.StartsWith("CS", results.Errors[0].ErrorNumber);
			Assembly assembly = null;
			// Reading CompiledAssembly after a failed compile may throw or return null; the catch
			// lets both count as no assembly.
			try { assembly = results.CompiledAssembly; } catch (Exception) { }
			Assert.Null(assembly);

			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".dll");
			// The same mapping through the full build returns false and writes no .xml beside the
			// target path.
			Assert.False(TransformationCompiler.BuildTransformationAssembly(Person("Ada", "Lovelace"), Contact(), mapping, file, new Assembly[0], new CollaborationBase()));
			Assert.False(File.Exists(Path.ChangeExtension(file, ".xml")));
		}

		[Fact]
		public void CompilerWarningsDoNotFailTheBuild()
		{
			// A #warning in a code block produces a compiler warning only; the build still
			// succeeds and the mapping works.
			AisDocument target = Merge(Build(Mapping(Component("c1", "/Contact/Name", "Default", "/Person/Last") + "</Components>"
				+ "<CodeBlocks><CodeBlock ref=\"c1\" codeBlockType=\"Transformation\"><![CDATA[\n#warning kept\n]]></CodeBlock></CodeBlocks>"),
				Person("Ada", "Lovelace"), new CollaborationBase()), Person("Ada", "Lovelace"));
			Assert.Equal("Lovelace", (string)(AisString)target["Name"]);
		}

		[Fact]
		public void FieldValidationReportsUnmappedRequiredAndMappedReadOnlyFields()
		{
			// Contact creates a new type on each call, so these flag changes reach no other test.
			AisDocument target = Contact();
			((AisPropertyType)target.GetDocumentType().PropertyTypes["Name"]).Required = true;
			((AisPropertyType)target.GetDocumentType().PropertyTypes["Mobile"]).ReadOnly = true;
			// Name is required but unmapped and Mobile is read-only but mapped, so exactly two
			// errors are expected; "0002" marks the required-field one.
			CompilerResults results = Compile(Mapping(Component("c1", "/Contact/Mobile", "Default", "/Person/Last") + "</Components>"), target, true);
			Assert.Equal(2, results.Errors.Count);
			foreach (CompilerError error in results.Errors)
			{
				Assert.Equal(error.ErrorNumber == "0002" ? "The required target field '/Contact/Name' is not mapped."
					: "The read-only target field '/Contact/Mobile' must not be mapped.", error.ErrorText);
			}
		}

		[Fact]
		public void MergeRejectsATargetWithoutTheMappedField()
		{
			TransformationBase transformation = Build(Mapping(Component("c1", "/Contact/Name", "Default", "/Person/Last") + "</Components>"),
				Person("Ada", "Lovelace"), new CollaborationBase());
			// A Contact type with no properties, so the mapped Name field is absent and Merge
			// throws instead of writing.
			AisDocument other = new AisDocument(new AisDocumentType("Contact"));
			TransformationException e = Assert.Throws<TransformationException>(() => transformation.Merge(Person("Ada", "Lovelace"), ref other));
			Assert.Equal("The mandatory target field '/Contact/Name' is missing in the target document.", e.Message);
		}
	}
}
