<%@ Page Language="C#" AutoEventWireup="true" CodeFile="LogIn.aspx.cs" Inherits="LogIn" %>
<%-- Stand-in for the site's sign-in: a company name opens the session; no password, no user table. --%>
<!DOCTYPE html>
<html>
<body>
<form id="form1" runat="server">
Company <asp:TextBox ID="txtCompanyName" runat="server" />
<asp:Button ID="btnLogIn" runat="server" Text="Log In" OnClick="btnLogIn_Click" />
</form>
</body>
</html>
