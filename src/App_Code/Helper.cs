/*
 * Small page helpers: a site-map title lookup, pulling a bracketed code out of a label, and two
 * date-order checks built on the dd/MM/yyyy parser.
 */
using System;
using System.Web;

namespace CeaseFireLibrary
{
    public static class Helper
    {
        public static string GetMenuName(string menuName)
        {
            SiteMapNode node = SiteMap.CurrentNode;
            // Gives the current node's title only when its parent is titled menuName, and an empty
            // string otherwise.
            if (node != null && node.ParentNode != null && node.ParentNode.Title == menuName)
            {
                return node.Title;
            }
            return "";
        }

        public static string GetCode(string text)
        {
            int start = text.LastIndexOf('[');
            // Keeps the text after the last '[', so 'Khulna Depot [KHL]' gives 'KHL'; text with no
            // '[' comes back whole, trimmed.
            return (start < 0 ? text : text.Substring(start + 1).TrimEnd(']', ' ')).Trim();
        }

        /// <summary>
        /// Equal dates pass, and text that does not parse throws rather than returning false.
        /// </summary>
        public static bool ValidateFromDateAndTodate(string fromDate, string toDate)
        {
            return GenericConversion.ConvertToDateTime(fromDate) <= GenericConversion.ConvertToDateTime(toDate);
        }

        public static bool ValidateDateByCurrentDate(string date)
        {
            return GenericConversion.ConvertToDateTime(date) <= DateTime.Today;
        }
    }
}
