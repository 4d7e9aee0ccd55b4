using System.Net;
using System.Text.RegularExpressions;

namespace Tests;

/// <summary>A browser of the sites: GET a page, post its form back with its hidden fields, keep cookies.</summary>
public class Browser
{
    public const string Root = "http://127.0.0.1:8080";
    public readonly CookieContainer Cookies = new();
    private readonly HttpClient client;
    public Uri Url;
    public string Html;

    public Browser()
    {
        client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies });
    }

    public string Get(string path)
    {
        return Read(client.GetAsync(new Uri(new Uri(Root), path)).Result);
    }

    /// <summary>The fields of a click on an image button (name.x, name.y) with the given fields.</summary>
    public static Dictionary<string, string> Click(string button, params (string, string)[] fields)
    {
        var d = fields.ToDictionary(f => f.Item1, f => f.Item2);
        d[button + ".x"] = "1";
        d[button + ".y"] = "1";
        return d;
    }

    /// <summary>Posts the page's form back: its hidden fields, then the given fields (a button's name to click it).</summary>
    public string Post(IDictionary<string, string> fields, IDictionary<string, string> files = null)
    {
        var values = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            values[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        foreach (var f in fields) values[f.Key] = f.Value;
        string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*method=\"post\" action=\"([^\"]*)\"").Groups[1].Value);
        HttpContent content;
        if (files == null)
            content = new FormUrlEncodedContent(values);
        else
        {
            var multipart = new MultipartFormDataContent();
            foreach (var v in values) multipart.Add(new StringContent(v.Value), v.Key);
            foreach (var f in files)
            {
                // an empty name is a file input left empty, sent as a browser sends it
                var file = new ByteArrayContent(f.Value == "" ? [] : System.Text.Encoding.UTF8.GetBytes("file " + f.Value));
                file.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data") { Name = "\"" + f.Key + "\"", FileName = "\"" + f.Value + "\"" };
                multipart.Add(file);
            }
            content = multipart;
        }
        return Read(client.PostAsync(new Uri(Url, action), content).Result);
    }

    /// <summary>Clicks a link button (a grid's command) whose text follows the row text, as __doPostBack does.</summary>
    public string PostBack(string rowText, string linkText, IDictionary<string, string> fields = null)
    {
        int row = Html.IndexOf(rowText);
        Assert.True(row >= 0, rowText + " not in " + Html);
        var link = Regex.Match(Html[row..], "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">" + Regex.Escape(linkText) + "<");
        var values = new Dictionary<string, string>(fields ?? new Dictionary<string, string>()) { ["__EVENTTARGET"] = link.Groups[1].Value };
        return Post(values);
    }

    /// <summary>Reads the page's captcha image (Image1) as a person would, with tesseract.</summary>
    public string Captcha()
    {
        string src = Regex.Match(Html, "<img id=\"Image1\" src=\"([^\"]+)\"").Groups[1].Value.Replace('\\', '/');
        string file = Path.GetTempFileName();
        File.WriteAllBytes(file, client.GetByteArrayAsync(new Uri(Url, src)).Result);
        var psi = new System.Diagnostics.ProcessStartInfo("tesseract") { RedirectStandardOutput = true, RedirectStandardError = true };
        foreach (var a in new[] { file, "-", "--psm", "7", "-c", "tessedit_char_whitelist=0123456789" }) psi.ArgumentList.Add(a);
        using var p = System.Diagnostics.Process.Start(psi);
        string text = p.StandardOutput.ReadToEnd().Trim();
        p.WaitForExit();
        File.Delete(file);
        return text;
    }

    public string Cookie(string name)
    {
        return Cookies.GetAllCookies().FirstOrDefault(c => c.Name == name)?.Value;
    }

    private string Read(HttpResponseMessage response)
    {
        Url = response.RequestMessage.RequestUri;
        Html = response.Content.ReadAsStringAsync().Result;
        if (!response.IsSuccessStatusCode)
        {
            string text = Regex.Replace(Html, "<style.*?</style>|<script.*?</script>|<[^>]+>", " ", RegexOptions.Singleline);
            Assert.Fail(Url + " answered " + (int)response.StatusCode + ": " + Regex.Replace(text, @"\s+", " ")[..Math.Min(1500, text.Length)]);
        }
        return Html;
    }
}
