// Stand-in for the site's sign-in: sets the session's company name and opens the report.
using System;
using CeaseFireLibrary;

public partial class LogIn : System.Web.UI.Page
{
    protected void btnLogIn_Click(object sender, EventArgs e)
    {
        if (txtCompanyName.Text.Trim() != "")
        {
            SessionManager.CompanyName = txtCompanyName.Text.Trim();
            Response.Redirect("~/FlexiReImbursementReport.aspx");
        }
    }
}
