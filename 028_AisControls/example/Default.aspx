<%@ Page Language="C#" %>
<%@ Register TagPrefix="ais" Namespace="AisControls" Assembly="AisControls" %>
<%-- A report of a running server's collaboration (query string Collaboration and Report, by default the
     report Sales of the collaboration Shop): its data in tables, and its Months' Amounts as a bar chart. --%>
<html>
<head><title>AisControls example</title></head>
<body>
<form runat="server">
<ais:ReportControl id="Report" runat="server"
	CollaborationName='<%# Request.QueryString["Collaboration"] ?? "Shop" %>'
	ReportName='<%# Request.QueryString["Report"] ?? "Sales" %>' />
<ais:ReportViewer id="Viewer" runat="server" ReportControl="Report" />
<ais:BarChart id="Chart" runat="server" ReportControl="Report" Property="Months" Key="Amount"
	SigningProperty="Months" SigningKey="Name" Width="400" Height="300" />
</form>
</body>
</html>
