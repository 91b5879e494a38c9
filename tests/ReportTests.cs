/*
 * Drives the running site over HTTP as a browser would. Get fetches the report page, and Post
 * resubmits the last page's inputs with chosen fields overwritten. Read stores each reply in the
 * shared response and html fields, so Post needs an earlier Get or Post to scrape from. Search
 * chains sign-in and a search, and Claims pulls the claim labels out of the html for comparison.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

// Each test is a browser on the site and rows that tests/run serves: it posts a page's form back with its inputs.
public class ReportTests
{
    /// <summary>
    /// The cookie container keeps the session cookie, so the company name set at sign-in lasts
    /// through later posts.
    /// </summary>
    readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
    HttpResponseMessage response;
    string html;

    void Get()
    {
        Read(client.GetAsync("http://127.0.0.1:8080/FlexiReImbursementReport.aspx"));
    }

    void Post(params string[] fields)
    {
        var form = new Dictionary<string, string>();
        // Every input but the buttons: name and value, where it has one.
        foreach (Match input in Regex.Matches(html, "<input(?![^>]*\"submit\")(?=[^>]* name=\"([^\"]*)\")(?=(?:[^>]* value=\"([^\"]*)\")?)"))
        {
            form[input.Groups[1].Value] = WebUtility.HtmlDecode(input.Groups[2].Value);
        }
        // Fields come as name, value pairs that override scraped inputs; for example, txtFromDate
        // is replaced by the chosen day.
        for (int i = 0; i < fields.Length; i += 2)
        {
            form[fields[i]] = fields[i + 1];
        }
        // Posts back to the last request's final URI, so after the sign-in redirect the report
        // page receives the form.
        Read(client.PostAsync(response.RequestMessage.RequestUri, new FormUrlEncodedContent(form)));
    }

    void Read(Task<HttpResponseMessage> request)
    {
        response = request.Result;
        html = response.Content.ReadAsStringAsync().Result;
    }

    /// <summary>
    /// Formats today plus the given days in the page's dd/MM/yyyy form; Day(-1) is yesterday.
    /// </summary>
    static string Day(int days)
    {
        return DateTime.Today.AddDays(days).ToString("dd/MM/yyyy");
    }

    void Search(string office, int fromDay, int toDay)
    {
        Get();
        Post("txtCompanyName", "Acme", "btnLogIn", "Log In");
        Post("txtOfficeName", office, "txtFromDate", Day(fromDay), "txtToDate", Day(toDay), "btnSearch", "Search");
    }

    string[] Claims()
    {
        // Matches labels such as 'Claim 10', 'Claim DHK' or 'Claim Old', in page order.
        return Regex.Matches(html, @"Claim (\d\d|DHK|Old)").Select(m => m.Value).ToArray();
    }

    [Fact]
    public void SignInOpensTheReportWithItsTitleAndDefaultDates()
    {
        Get();
        // A name of spaces keeps the sign-in page, seen by its input still being present.
        Post("txtCompanyName", " ", "btnLogIn", "Log In");
        Assert.Contains("txtCompanyName", html);
        Post("txtCompanyName", "Acme", "btnLogIn", "Log In");
        Assert.Contains(">Flexi Reimbursement Report<", html);
        // The default range runs from yesterday to today.
        Assert.Contains("value=\"" + Day(-1) + "\"", html);
        Assert.Contains("value=\"" + Day(0) + "\"", html);
    }

    [Fact]
    public void SearchFiltersByCodesAndRangeAndHidesFilePath()
    {
        Search("Khulna Depot [KHL]", -3, -1);
        Assert.Equal(new[] { "Claim 10", "Claim 11", "Claim 12" }, Claims());
        Assert.DoesNotContain("Uploads", html);
        Assert.Contains("lnkExport", html);
        // Clearing the office leaves only the employee filter.
        Post("txtOfficeName", "", "txtEmployeeName", "E02", "txtFromDate", Day(-1), "btnSearch", "Search");
        Assert.Equal(new[] { "Claim DHK" }, Claims());
    }

    [Fact]
    public void DateRulesKeepTheGridAndAnEmptyResultHidesTheExport()
    {
        Search("KHL", -1, -1);
        // The from date is after the to date, so the error shows while the earlier grid stays.
        Post("txtFromDate", Day(0), "btnSearch", "Search");
        Assert.Contains("From Date should be less than to date !", html);
        Assert.Equal(new[] { "Claim 12" }, Claims());
        Post("txtFromDate", Day(0), "txtToDate", Day(1), "btnSearch", "Search");
        Assert.Contains("To Date should not be greater than today date !", html);
        // An empty from date still yields an Error-styled message.
        Post("txtFromDate", "", "btnSearch", "Search");
        Assert.Contains("class=\"Error\"", html);
        // A today-only range returns no claims here, and the export link disappears.
        Post("txtFromDate", Day(0), "txtToDate", Day(0), "btnSearch", "Search");
        Assert.Empty(Claims());
        Assert.DoesNotContain("lnkExport", html);
    }

    [Fact]
    public void PageTwoShowsTheRestOfTheResult()
    {
        Search("KHL", -12, -1);
        Assert.Equal(10, Claims().Length);
        // Sends the grid page event that the pager link would send.
        Post("__EVENTTARGET", "grdMasterView", "__EVENTARGUMENT", "Page$2");
        Assert.Equal(new[] { "Claim 11", "Claim 12" }, Claims());
        Assert.DoesNotContain("Uploads", html);
    }

    [Fact]
    public void ExportSendsEveryRowNumberedWithoutThePage()
    {
        Search("KHL", -12, -1);
        Post("__EVENTTARGET", "lnkExport");
        Assert.Equal("application/vnd.ms-excel", response.Content.Headers.ContentType.MediaType);
        Assert.Equal("FlexiReImbursementReport.xls", response.Content.Headers.ContentDisposition.FileName);
        // The export holds all twelve rows numbered 1 to 12, not just the ten on the first page.
        Assert.Equal(Enumerable.Range(1, 12).Select(i => i + ""), Regex.Matches(html, @"<td>(\d+)</td>\s*<td>KHL").Select(m => m.Groups[1].Value));
        Assert.DoesNotContain("<form", html);
    }

    [Fact]
    public void FileLinkOpensTheRowsFile()
    {
        Search("KHL", -3, -3);
        // Takes the postback target of the file link whether its quote is literal or HTML-encoded.
        Post("__EVENTTARGET", Regex.Match(html, @"__doPostBack\((?:'|&#39;)([^'&]*lbtnOpenfile)").Groups[1].Value);
        Assert.Contains("window.open('http://127.0.0.1:8080/Uploads/O\\u0027Neil10.pdf'", html);
    }
}
