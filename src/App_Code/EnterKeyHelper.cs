/*
 * Wires a text box so that pressing Enter (key code 13) in the browser either moves focus to
 * another text box or clicks a button, both through one attribute writer.
 */
using System.Web.UI.WebControls;

namespace CeaseFireLibrary
{
    public static class EnterKeyHelper
    {
        public static void AddAttributesTxtBoxToTxtBox(TextBox textBox, TextBox nextTextBox)
        {
            OnEnter(textBox, nextTextBox.ClientID, "focus");
        }

        public static void AddAttributesTxtBoxToButton(TextBox textBox, Button button)
        {
            OnEnter(textBox, button.ClientID, "click");
        }

        private static void OnEnter(TextBox textBox, string targetId, string action)
        {
            // This replaces any earlier onkeydown handler, and return false stops the browser's
            // own Enter action, such as submitting the form.
            textBox.Attributes["onkeydown"] = "if (event.keyCode == 13) { document.getElementById('" + targetId + "')." + action + "(); return false; }";
        }
    }
}
