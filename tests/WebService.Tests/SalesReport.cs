using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Generic;

// A report of the test collaboration for the example page, sales by month (this assembly is copied beside
// the server). Like the server extension's Report, it offers one dynamic method named after itself.
[Component("SalesReport")]
public class SalesReport : ReportBase, IDynamicMethods
{
	public SalesReport(CollaborationBase collaboration) : base(collaboration) { }

	public override AisDocument GetReportTemplate(string reportName)
	{
		AisDocumentType month = new AisDocumentType("Month");
		month.PropertyTypes.Add("Name", AisValueType.String);
		month.PropertyTypes.Add("Amount", AisValueType.Decimal);
		AisDocumentType sales = new AisDocumentType("SalesReport");
		sales.PropertyTypes.Add("Months", new AisDocumentCollectionType("MonthCollection", month));
		sales.PropertyTypes["Months"].DefaultValueType = AisDefaultValueType.AlwaysEmptyList;
		return new AisDocument(sales);
	}

	DynamicMethodInfo[] IDynamicMethods.GetDynamicMethods()
	{
		return new[] { new DynamicMethodInfo { Name = Name, DisplayName = Name, Parameters = new DynamicParameterInfo[0],
			ReturnValue = new DynamicParameterInfo { Name = Name, DisplayName = Name, Type = typeof(AisDocument) } } };
	}

	object IDynamicMethods.ExecuteDynamicMethod(string name, params object[] parameters)
	{
		AisDocument report = GetReportTemplate(name);
		AisDocumentCollection months = (AisDocumentCollection)report.Properties["Months"].Value;
		foreach (string[] row in new[] { new[] { "January", "120" }, new[] { "February", "80" }, new[] { "March", "150" } })
		{
			AisDocument month = months.AddNewDocument();
			month["Name"].Value = row[0];
			month["Amount"].Value = decimal.Parse(row[1]);
		}
		return report;
	}

	public override void Dispose() { }
}
