/*
 * Shows an HTML-encoded message in a label styled by the message type's name, making the control
 * visible.
 */
using System.Web;
using CeaseFireLibrary;

public partial class UserControls_MessageBox : System.Web.UI.UserControl
{
    public void Show(Message.MessageType messageType, string message)
    {
        lblMessage.CssClass = messageType.ToString();
        lblMessage.Text = HttpUtility.HtmlEncode(message);
        Visible = true;
    }
}
