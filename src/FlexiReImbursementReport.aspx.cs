/*
 * Searches flexi reimbursement records by office, employee and date range, shows them in a paged
 * grid, and exports them to Excel. The search result is kept in ViewState, so paging and export
 * reuse it without querying again. Both do nothing until a search has stored it. Page_Load checks
 * the session and hides the export link on every request, and fills default dates only on the
 * first load. A link button's CommandArgument is turned into a URL on the current host and opened
 * in a new browser window.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using CeaseFireLibrary;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;


public partial class EMS_Report_FlexiReImbursementReport : System.Web.UI.Page
{
    #region Constants
    private const string kMasterDataSet = "vsMasterDataSet";
    private const string kMasterID = "vsMasterID";
    #endregion

    #region Properties
    /// <summary>
    /// Stored as its string form and parsed back into a Guid; returns Guid.Empty when nothing has
    /// been stored.
    /// </summary>
    private Guid vsMasterID
    {
        get
        {
            if (ViewState[kMasterID] != null)
            {
                return new Guid(ViewState[kMasterID].ToString());
            }
            return Guid.Empty;
        }
        set
        {
            ViewState[kMasterID] = value;
        }
    }

    /// <summary>
    /// Holds the last search result across postbacks; it stays null until the first search assigns
    /// it.
    /// </summary>
    private DataSet vsMasterDataSet
    {
        get
        {
            if (ViewState[kMasterDataSet] != null)
            {
                return ViewState[kMasterDataSet] as DataSet;
            }
            return null;
        }
        set
        {
            ViewState[kMasterDataSet] = value;
        }
    }
    #endregion

    #region Method
    #region SetCtrlFocus
    /// <summary>
    /// Chains the four text boxes in entry order through EnterKeyHelper, ending at the search
    /// button.
    /// </summary>
    private void SetCtrlFocus()
    {
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtOfficeName, txtEmployeeName);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtEmployeeName, txtFromDate);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtFromDate, txtToDate);
        EnterKeyHelper.AddAttributesTxtBoxToButton(txtToDate, btnSearch);
    }
    #endregion
    #endregion
    #region Event
    #region Page_Load
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {

            // An empty company name in the session sends the user to the login page before any
            // other setup runs.
            if (string.IsNullOrEmpty(SessionManager.CompanyName))
            {
                Response.Redirect("~/LogIn.aspx");
            }

            SetCtrlFocus();
            MessageBox.Visible = false;
            // The link is hidden on every load and shown again by a search that finds rows or a page change.
            lnkExport.Visible = false;
            if (!this.Page.IsPostBack)
            {
                string sMenuName = Helper.GetMenuName("FMS MANAGEMENT");
                if (!string.IsNullOrEmpty(sMenuName))
                {
                    lblheader.Text = sMenuName;
                }
                // The default range runs from yesterday to today, written day first so it matches
                // the text the date checks and conversion read.
                txtFromDate.Text = DateTime.Now.AddDays(-1).ToString("dd/MM/yyyy");
                txtToDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
                cardList.Visible = true;
                txtOfficeName.Focus();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
            txtOfficeName.Focus();
        }
    }
    #endregion

    #region PageIndexChanging
    protected void grdMasterView_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            // Paging rebinds from the stored DataSet rather than calling the report query again,
            // so the pages always match the last search.
            if (vsMasterDataSet != null)
            {
                grdMasterView.PageIndex = e.NewPageIndex;
                grdMasterView.DataSource = vsMasterDataSet;
                grdMasterView.DataBind();
                lnkExport.Visible = true;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    #endregion

    #region RowCreated
    protected void grdMasterView_RowCreated(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                // Hides the thirteenth cell in both header and data rows so they stay aligned; any
                // other row type keeps all of its cells.
                e.Row.Cells[12].Visible = false; 
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    #endregion

    #region lnkExport_Click
    protected void lnkExport_Click(object sender, EventArgs e)
    {
        try
        {
            if (vsMasterDataSet != null)
            {
                // Works on a copy so the added column never reaches the table held in ViewState
                // that the grid binds to.
                DataTable dtCloned = vsMasterDataSet.Tables[0].Copy();
                // The serial column goes first and counts from 1, so a three-row result gets 1, 2,
                // 3.
                dtCloned.Columns.Add("SL#", typeof(int)).SetOrdinal(0);
                for (int i = 0; i < dtCloned.Rows.Count; i++)
                {
                    dtCloned.Rows[i]["SL#"] = i + 1;
                }
                ExportToExcel.ConvertDtToExcel(dtCloned, "FlexiReImbursementReport", "");
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    #endregion

    #region btnSearch_Click
    protected void btnSearch_Click(object sender, EventArgs e)
    {

        try
        {
            string ofcode = Helper.GetCode(txtOfficeName.Text);
            string empcode = Helper.GetCode(txtEmployeeName.Text);
            // The range check runs before the today check. Each failure focuses the offending box
            // and returns before any query, leaving the stored result unchanged.
            if (!Helper.ValidateFromDateAndTodate(txtFromDate.Text, txtToDate.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "From Date should be less than to date !");
                txtFromDate.Focus();
                return;
            }
            if (!Helper.ValidateDateByCurrentDate(txtToDate.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "To Date should not be greater than today date !");
                txtToDate.Focus();
                return;
            }
           
            vsMasterDataSet = InformationManager.GetFlexiReImbursementReport(ofcode,empcode,GenericConversion.ConvertToDateTime(txtFromDate.Text),GenericConversion.ConvertToDateTime(txtToDate.Text));
         
            // The grid is bound and the export link shown only when the first table has rows;
            // otherwise the grid is cleared and the link stays hidden.
            if (vsMasterDataSet != null && vsMasterDataSet.Tables.Count > 0 && vsMasterDataSet.Tables[0].Rows.Count > 0)
            {
                grdMasterView.DataSource = vsMasterDataSet;
                grdMasterView.DataBind();
                lnkExport.Visible = true;
            }
            else
            {
                grdMasterView.DataSource = null;
                grdMasterView.DataBind();
                lnkExport.Visible = false;
            }
            txtOfficeName.Focus();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    #endregion

    protected void lbtnOpenfile_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton lbkSender = sender as LinkButton;
            string fileUrl = lbkSender.CommandArgument;
            string host = HttpContext.Current.Request.Url.Authority;
            // Drops the first character of the stored path, so "~/Files/a.pdf" becomes
            // "/Files/a.pdf" before the scheme and current host are prefixed.
            string url = fileUrl.Remove(0,1);

            string fullUrl = "http://" + host + url;
            if (!string.IsNullOrEmpty(fullUrl))
            {
            // The URL is JavaScript-encoded before it is placed in the script. A new Guid key
            // makes each click register its own script block instead of reusing an earlier one.
            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), Guid.NewGuid().ToString(), "window.open('" + HttpUtility.JavaScriptStringEncode(fullUrl) + "',520,300,'');", true);
            }

        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.ToString());
        }
    }
    #endregion

}
