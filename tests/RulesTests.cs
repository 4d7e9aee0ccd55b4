/*
 * Calls the Talradex Encode and Time helpers directly, without the web site, and pins their exact
 * output strings.
 */
using Talradex.Encode;

namespace Tests;

/// <summary>The rules by which the news site writes an article's text and its times.</summary>
public class RulesTests
{
    [Fact]
    public void ArticleTextIsEncodedAsTheEditorWroteIt()
    {
        // The straight apostrophe becomes a typographic one, and the trailing spaces are dropped.
        Assert.Equal("it’s", Encode.StrEncode("it's  "));
        // CRLF becomes "<br>", and the two spaces become one full-width space.
        Assert.Equal("a<br>　b", Encode.HtmlEncode("a\r\n  b"));
        string ubb = Encode.UbbCode("[b]粗[/b]\n[url]http://a.cn[/url] [img]p.gif[/img] [down=f.zip]附件[/down]");
        Assert.StartsWith("<b>粗</b><br><a href='http://a.cn' target=_blank>http://a.cn</a> <img src='p.gif' border=0> <img src='pic/down.gif'> <a href='f.zip' target='_blank'>附件</a>", ubb);
        Assert.EndsWith(Encode.Copyright, ubb);
        Assert.Equal("<p>x</p>" + Encode.Copyright, Encode.HtmlEncode2("&lt;p&gt;x&lt;/p&gt;"));
        Assert.Equal("粗 体", Encode.NoUbb("[b]粗[/b] [i]体[/i]"));
    }

    [Fact]
    public void TimesReadAsTodayYesterdayOrTheirDate()
    {
        // Minutes are not zero-padded: 9:05 today reads "今 9:5".
        Assert.Equal("今 9:5", Talradex.Time.Time.FormatTime(DateTime.Today.AddHours(9).AddMinutes(5)));
        // One minute before midnight falls on yesterday.
        Assert.Equal("昨 23:59", Talradex.Time.Time.FormatTime(DateTime.Today.AddMinutes(-1)));
        DateTime old = DateTime.Today.AddDays(-2);
        // Two days back gives a plain short date, which depends on the current culture, so the
        // expected value comes from the same call.
        Assert.Equal(old.ToShortDateString(), Talradex.Time.Time.FormatTime(old));
    }
}
