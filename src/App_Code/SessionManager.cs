/*
 * Keeps the signed-in company name in the current HTTP session; reads give null when unset.
 */
using System.Web;

namespace CeaseFireLibrary
{
    public static class SessionManager
    {
        public static string CompanyName
        {
            get { return HttpContext.Current.Session["CompanyName"] as string; }
            set { HttpContext.Current.Session["CompanyName"] = value; }
        }
    }
}
