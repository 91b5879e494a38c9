<%@ Control Language="C#" AutoEventWireup="true" CodeFile="MessageBox.ascx.cs" Inherits="UserControls_MessageBox" %>
<asp:Label ID="lblMessage" runat="server" />
