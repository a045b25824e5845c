/*
 * Drives the running site over HTTP and checks each rendered grid page against Ids computed
 * independently with LINQ over Customer2.Records. Rows and the Label1 figure are pulled from the
 * HTML with regular expressions, and PostBack replays the page's hidden fields plus chosen form
 * values to act like a pager click or a button press.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace LinqApp.Tests
{
// Runs against the site that start.sh serves on http://localhost:8080/.
public class PageTests
{
    const string Url = "http://localhost:8080/";

    // The Ids that page N of ODSmem (value 250000, 10 rows a page) must show.
    static int[] Expected(int page)
    {
        // Records is filled only once, on the first call that finds it null, and later calls reuse
        // it.
        if (Customer2.Records == null)
            Customer2.Fill();
        return Customer2.Records.Where(r => r.Score > 250000).OrderBy(r => r.Score)
            .Skip(10 * (page - 1)).Take(10).Select(r => r.Id).ToArray();
    }

    static void AssertPage(string html, int page)
    {
        // Takes the first cell of each table row made of three numeric cells, so header rows and
        // pager rows are not counted.
        MatchCollection rows = Regex.Matches(html, @"<tr>\s*<td>(\d+)</td><td>\d+</td><td>\d+</td>");
        Assert.Equal(Expected(page), rows.Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)));
        Assert.True(float.Parse(Regex.Match(html, "<span id=\"Label1\">([^<]+)</span>").Groups[1].Value) >= 0);
    }

    static string PostBack(string html, params string[] fields)
    {
        NameValueCollection form = new NameValueCollection();
        // Copies every hidden input, such as view state, decoded, so the server accepts the post
        // as coming from that page; the pattern expects attributes in name, id, value order.
        foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]+\" value=\"([^\"]*)\""))
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        // Extra fields come in name, value pairs and overwrite hidden ones of the same name.
        for (int i = 0; i < fields.Length; i += 2)
            form[fields[i]] = fields[i + 1];
        return Encoding.UTF8.GetString(new WebClient().UploadValues(Url + "Default.aspx", form));
    }

    [Fact]
    public void OpenShowsFirstPageAboveValueByScore()
    {
        AssertPage(new WebClient().DownloadString(Url), 1);
    }

    [Fact]
    public void PagerLinkShowsThatPage()
    {
        // These two fields are what the pager's link posts, and Page$2 should give Expected(2),
        // which skips the first 10 rows.
        AssertPage(PostBack(new WebClient().DownloadString(Url), "__EVENTTARGET", "GridView1", "__EVENTARGUMENT", "Page$2"), 2);
    }

    [Fact]
    public void ButtonBindsAgain()
    {
        AssertPage(PostBack(new WebClient().DownloadString(Url), "BtnLinqMem", "LINQ in memory"), 1);
    }
}
}
