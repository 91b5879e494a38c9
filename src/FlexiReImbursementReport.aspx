<%@ Page Language="C#" AutoEventWireup="true" CodeFile="FlexiReImbursementReport.aspx.cs" Inherits="EMS_Report_FlexiReImbursementReport" %>
<%@ Register Src="~/UserControls/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<h2><asp:Label ID="lblheader" runat="server" /></h2>
<uc:MessageBox ID="MessageBox" runat="server" />
Office <asp:TextBox ID="txtOfficeName" runat="server" />
Employee <asp:TextBox ID="txtEmployeeName" runat="server" />
From Date <asp:TextBox ID="txtFromDate" runat="server" />
To Date <asp:TextBox ID="txtToDate" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<div id="cardList" runat="server">
<asp:LinkButton ID="lnkExport" runat="server" Text="Export to Excel" OnClick="lnkExport_Click" />
<asp:GridView ID="grdMasterView" runat="server" AllowPaging="true" PageSize="10"
  OnPageIndexChanging="grdMasterView_PageIndexChanging" OnRowCreated="grdMasterView_RowCreated">
<Columns><asp:TemplateField HeaderText="File"><ItemTemplate>
  <asp:LinkButton ID="lbtnOpenfile" runat="server" Text="Open" CommandArgument='<%# Eval("FilePath") %>' OnClick="lbtnOpenfile_Click" />
</ItemTemplate></asp:TemplateField></Columns>
</asp:GridView>
</div>
</form>
</body>
</html>
