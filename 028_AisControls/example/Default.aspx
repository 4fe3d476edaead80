<%@ Page Language="C#" %>
<%@ Register TagPrefix="ais" Namespace="AisControls" Assembly="AisControls" %>
<%-- A report of a running server's collaboration (query string Collaboration and Report, by default the
     report Orders of the collaboration Demo, set up as the README says) for the BackOffice customer 1, its
     Identity parameter Customer: the customer's sales orders in tables, and their Amounts as a bar chart. --%>
<html>
<head><title>AisControls example</title></head>
<body>
<form runat="server">
<ais:ReportControl id="Report" runat="server"
	CollaborationName='<%# Request.QueryString["Collaboration"] ?? "Demo" %>'
	ReportName='<%# Request.QueryString["Report"] ?? "Orders" %>'>
	<ais:ReportControlParameter ParameterName="Customer" ParameterIdentity="BackOfficeAdapter.CustomerID" Value="1" />
</ais:ReportControl>
<ais:ReportViewer id="Viewer" runat="server" ReportControl="Report" />
<ais:BarChart id="Chart" runat="server" ReportControl="Report" Property="SalesOrderHistory/SalesOrders" Key="Amount"
	SigningProperty="SalesOrderHistory/SalesOrders" SigningKey="SalesOrderID" Width="400" Height="300" />
</form>
</body>
</html>
