/*
 * Sends a DataTable to the browser as an Excel download. The current response is cleared and an
 * optional HTML-encoded bold heading is written. A throwaway GridView bound to the table then
 * renders its HTML table straight into the response, which is then ended.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CeaseFireLibrary
{
    public static class ExportToExcel
    {
        public static void ConvertDtToExcel(DataTable dt, string fileName, string header)
        {
            HttpResponse response = HttpContext.Current.Response;
            // Clear drops any page markup buffered so far, so the file holds only the heading and
            // the table.
            response.Clear();
            response.ContentType = "application/vnd.ms-excel";
            response.AddHeader("Content-Disposition", "attachment; filename=" + fileName + ".xls");
            if (!string.IsNullOrEmpty(header))
            {
                response.Write("<b>" + HttpUtility.HtmlEncode(header) + "</b><br />");
            }
            GridView grid = new GridView();
            grid.DataSource = dt;
            grid.DataBind();
            // The grid is never added to a page, so only the table markup is written.
            grid.RenderControl(new HtmlTextWriter(response.Output));
            // Mono's Response.End now and then lets the page run on: drop whatever it writes after the table.
            response.Flush();
            response.SuppressContent = true;
            response.End();
        }
    }
}
