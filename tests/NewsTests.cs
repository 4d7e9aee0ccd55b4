/*
 * End-to-end tests of the news site: each test seeds classes, subclasses, topics and numbered
 * articles through the News helpers and direct SQL, requests pages with a fresh Browser, and
 * asserts on the returned HTML or script and on database rows afterwards. Article titles are a
 * generated prefix plus a running number (t1, t2 …), so assertions often add a closing "</a>" or
 * "<" to tell an exact title from a longer one: t+"2</a>" does not occur inside t+"22</a>", while
 * t+"2" does. The only state the tests share is the database, and each test filters on its own
 * generated names.
 */
using System.Text.RegularExpressions;

namespace Tests;

public class NewsTests
{
    private const string Site = "/article/news/";

    [Fact]
    public void HomeShowsHeadlinesPicturesCategoriesAndResetsDayHits()
    {
        string cls = News.Unique("首页类"), sub = News.Unique("首页小类"), t = News.Unique("头条");
        int c = News.AddClass(cls);
        News.AddNclass(c, sub);
        News.AddArticles(c, 0, 0, t, 1);
        // The second article is a picture article whose title is t+"图1"; its picture is what the
        // upload/p1.gif assertion expects.
        News.AddArticles(c, 0, 0, t + "图", 1, imgNews: 1);
        // Both articles become headlines with nonzero day hits, so the later check that day hits
        // are zero shows the home page cleared them.
        Db.Run(Db.News, "update article set headline=1, dayhits=7 where title like ?", t + "%");
        // Puts hitday in the past so that loading the home page has to treat the day as over.
        Db.Run(Db.News, "update const set hitday='2000-01-01 00:00:00'");
        string html = new Browser().Get(Site + "default.aspx");
        Assert.Contains(t + "1</a>", html);
        Assert.Contains("src=\"upload/p1.gif\"", html);
        Assert.Contains("list.aspx?ClassID=" + c + "&NclassID=", html);
        Assert.Contains(sub, html);
        Assert.Contains("星河新闻.Net", html);
        // max() runs over the whole table, so this asserts that every article's day hits were
        // reset, including rows seeded by other tests.
        Assert.Equal("0", Db.Run(Db.News, "select max(dayhits) from article"));
        Assert.Equal(DateTime.Today, DateTime.Parse(Db.Run(Db.News, "select hitday from const")));
    }

    [Fact]
    public void CategoryListsPageAndShowBars()
    {
        string cls = News.Unique("列表类"), sub = News.Unique("列表小类"), t = News.Unique("列表");
        int c = News.AddClass(cls), n = News.AddNclass(c, sub), topic = News.AddTopic(c, News.Unique("专题"));
        News.AddArticles(c, n, topic, t, 22);
        var b = new Browser();
        string html = b.Get(Site + "list.aspx?ClassID=" + c);
        // The page is cut at the "本类最新" side list, which also lists articles, so only the main
        // list is checked.
        html = html[..html.IndexOf("本类最新")];
        Assert.Contains(t + "22</a>", html);
        // With 22 articles listed newest first, article 22 on page 1 and article 2 on page 2 means
        // a page holds between 11 and 20 rows: at most 20 keeps 2 off page 1, and at least 11 puts
        // it on page 2.
        Assert.DoesNotContain(t + "2</a>", html);
        Assert.Contains("<b><a href=list.aspx?ClassID=" + c + ">" + cls, html);
        Assert.Contains(sub, html);
        Assert.Contains("?page=2&ClassID=" + c, html);
        html = b.Get(Site + "list.aspx?page=2&ClassID=" + c);
        html = html[..html.IndexOf("本类最新")];
        Assert.Contains(t + "2</a>", html);
        Assert.DoesNotContain(t + "22</a>", html);
        // Filtering by the subclass or by the topic still has to find the newest article.
        Assert.Contains(t + "22", b.Get(Site + "list.aspx?ClassID=" + c + "&NclassID=" + n));
        Assert.Contains(t + "22", b.Get(Site + "list.aspx?topicID=" + topic));
    }

    [Fact]
    public void ReadingAnArticleCountsHitAndLinksNeighbours()
    {
        string t = News.Unique("阅读");
        int c = News.AddClass(News.Unique("阅读类")), n = News.AddNclass(c, "小");
        News.AddArticles(c, n, 0, t, 3);
        // Nkey is set to the title prefix so the three articles count as related to each other,
        // which the "相关新闻" check depends on.
        Db.Run(Db.News, "update article set writer='王记者', writefrom='本报', Nkey=? where title like ?", t, t + "%");
        int id = News.ArticleID(t + "2");
        string html = new Browser().Get(Site + "show.aspx?ID=" + id);
        Assert.Contains(t + "2</span>", html);
        Assert.Contains("body 2", html);
        Assert.Contains("王记者", html);
        Assert.Contains("本报", html);
        // Previous and next links are expected at id-1 and id+1, which relies on the three
        // articles getting consecutive IDs in title order.
        Assert.Contains("show.aspx?ID=" + (id - 1) + "\">" + t + "1", html);
        Assert.Contains("show.aspx?ID=" + (id + 1) + "\">" + t + "3", html);
        Assert.Contains(t + "3</a>", html[html.IndexOf("相关新闻")..]);
        // The hit count is read back after this single page request.
        Assert.Equal("3", Db.Run(Db.News, "select hits from article where articleID=?", id));
    }

    [Fact]
    public void CommentsArePostedCountedAndPaged()
    {
        string t = News.Unique("评论");
        News.AddArticles(News.AddClass(News.Unique("评论类")), 0, 0, t, 1);
        int id = News.ArticleID(t + "1");
        // A recursive CTE generates i = 1..20 and inserts 20 remarks "old body 1" to "old body 20"
        // for the article.
        Db.Run(Db.News, "with recursive n(i) as (select 1 union all select i+1 from n where i<20) insert into remark (articleID, username, body, face) select ?, 'old' || i, 'old body ' || i, 1 from n", id);
        // remarkNum is set to match the 20 inserted rows, so the post must raise it to 21.
        Db.Run(Db.News, "update article set remarkNum=20 where articleID=?", id);
        var b = new Browser();
        b.Get(Site + "remark.aspx?ID=" + id);
        b.Post(new Dictionary<string, string> { ["UserName"] = "读者", ["Body"] = "说得好", ["Face"] = "2", ["Submit"] = "发表评论" });
        Assert.Equal("21", Db.Run(Db.News, "select remarkNum from article where articleID=?", id));
        // The response to the post contains the "首页" link exactly once.
        Assert.Single(Regex.Matches(b.Html, ">首页<"));
        string html = b.Get(Site + "remark.aspx?ID=" + id);
        Assert.Contains("说得好", html);
        Assert.Contains("pic/face2.gif", html);
        // With 21 remarks shown newest first, the oldest is pushed onto page 2; the trailing "<"
        // keeps "old body 10" from matching.
        Assert.DoesNotContain("old body 1<", html);
        Assert.Contains("old body 1<", b.Get(Site + "remark.aspx?page=2&ID=" + id));
    }

    [Fact]
    public void SearchFindsKeywordInChosenFieldWithPaging()
    {
        string t = News.Unique("搜索");
        int c = News.AddClass(News.Unique("搜索类"));
        News.AddArticles(c, 0, 0, t, 21);
        // The extra title t+"<i>1" carries markup, so the result list has to escape it; with 22
        // matches in all, t1 moves to page 2.
        News.AddArticles(c, 0, 0, t + "<i>", 1);
        var b = new Browser();
        string html = b.Get(Site + "search.aspx?keyword=" + t + "&where=title&ClassID=" + c);
        Assert.Contains(t + "21", html);
        Assert.Contains(t + "&lt;i&gt;1<", html);
        Assert.DoesNotContain(t + "1<", html);
        Assert.Contains(t + "1<", b.Get(Site + "search.aspx?keyword=" + t + "&where=title&ClassID=" + c + "&page=2"));
        // the search bar's form as rendered, with all categories and subcategories
        string bar = b.Get(Site + "default.aspx");
        // The option values for all classes and all subclasses are taken from the rendered search
        // bar instead of being written into the test.
        string all = Regex.Match(bar, "<option value=\"([^\"]*)\">全部分类").Groups[1].Value, allSub = Regex.Match(bar, "<option value=\"([^\"]*)\">全部小类").Groups[1].Value;
        Assert.Contains(t + "21", b.Get(Site + "search.aspx?keyword=" + t + "&where=title&ClassID=" + all + "&NclassID=" + allSub));
        // The prefix is only in titles, so a search on content must find nothing.
        Assert.Contains("没 有 搜 索 到", b.Get(Site + "search.aspx?keyword=" + t + "&where=content"));
        Assert.Contains("您没有填写搜索关健字，请重新搜索！", b.Get(Site + "search.aspx?keyword="));
    }

    [Fact]
    public void PictureNewsByCategoryAndPaged()
    {
        string cls = News.Unique("图片类"), t = News.Unique("图片");
        int c = News.AddClass(cls, imgNews: true);
        News.AddArticles(c, 0, 0, t, 5, imgNews: 1);
        // Adds markup to the newest title so the picture index has to escape it.
        Db.Run(Db.News, "update article set title=title || '<i>' where title=?", t + "5");
        var b = new Browser();
        string html = b.Get(Site + "imgindex.aspx");
        Assert.Contains(cls, html);
        Assert.Contains(t + "5&lt;i&gt;", html);
        // The picture index shows t5 but not t1, so it does not list all five articles of the
        // class.
        Assert.DoesNotContain(t + "1<", html);
        html = b.Get(Site + "imglist.aspx?ClassID=" + c);
        Assert.Contains("upload/p5.gif", html);
        // imglist.aspx without a ClassID still lists the new picture article.
        Assert.Contains(t + "5", b.Get(Site + "imglist.aspx"));
    }

    [Fact]
    public void TopicsByCategoryLeadToTheirArticles()
    {
        string cls = News.Unique("专题类"), topic = News.Unique("专题");
        int c = News.AddClass(cls), id = News.AddTopic(c, topic + "<i>");
        // The class's topic count is set to match the single topic just added.
        Db.Run(Db.News, "update Aclass set topicNum=1 where classID=?", c);
        var b = new Browser();
        Assert.Contains(topic, b.Get(Site + "topicindex.aspx"));
        string html = b.Get(Site + "topiclist.aspx?ClassID=" + c);
        Assert.Contains(cls, html);
        // Lower-cased first, so the link matches whatever case the page writes "topicID" in.
        Assert.Contains("list.aspx?topicid=" + id, html.ToLower());
        Assert.Contains(topic + "&lt;i&gt;", html);
    }

    [Fact]
    public void HotListsMostCommentedPerCategory()
    {
        string cls = News.Unique("热门类"), t = News.Unique("热门");
        int c = News.AddClass(cls);
        News.AddArticles(c, 0, 0, t, 3);
        // t1 and t3 get articleID % 1000 + 1 remarks, e.g. IDs 41 and 43 give 42 and 44, so t3 is
        // expected above t1; t2 is left as seeded.
        Db.Run(Db.News, "update article set remarkNum=articleID % 1000 + 1 where title in (?, ?)", t + "1", t + "3");
        string html = new Browser().Get(Site + "hot.aspx");
        Assert.Contains(cls, html);
        // The page is passed as the failure message, so a wrong order shows the whole list.
        Assert.True(html.IndexOf(t + "3") < html.IndexOf(t + "1") && html.IndexOf(t + "1") > 0, html);
        Assert.DoesNotContain(t + "2", html);
    }

    [Fact]
    public void MailSendsArticleLinkToFriend()
    {
        string to = News.Unique("friend") + "@example.cn";
        var b = new Browser();
        b.Get(Site + "mail.aspx");
        b.Post(new Dictionary<string, string> { ["UserName"] = "小明", ["MailFrom"] = "me@example.cn", ["MailTo"] = to, ["MailCc"] = "", ["Url"] = "http://127.0.0.1:8080/article/news/show.aspx?ID=1", ["Submit"] = "发送" });
        Assert.Contains("邮件发送成功！", b.Html);
        // Waits for the mail sent to the generated address and checks that it carries the article
        // link.
        string mail = Mail.WaitFor(to);
        Assert.Contains("show.aspx?ID=1", mail);
        // the site is the sender; the visitor's address takes the replies
        Assert.Contains("From: <news@localhost>", mail);
        Assert.Contains("Reply-To: me@example.cn", mail);
    }

    [Fact]
    public void FeedWritesChosenArticlesAsScript()
    {
        string cls = News.Unique("调用类"), t = News.Unique("调用");
        int c = News.AddClass(cls);
        News.AddArticles(c, 0, 0, t, 4);
        // Asks for two "hot" articles of the class, with the class name shown and titles capped at
        // 30 characters.
        string js = new Browser().Get(Site + "js.aspx?Type=hot&Num=2&ClassID=" + c + "&showClass=1&maxLen=30");
        Assert.StartsWith("document.write(", js);
        Assert.Contains(t + "4", js);
        Assert.Contains(t + "3", js);
        Assert.DoesNotContain(t + "2", js);
        Assert.Contains(cls, js);
        // Takes the first absolute show.aspx link from the script, stopping at a backslash, quote
        // or space, and follows it to the article.
        string link = Regex.Match(js, @"http://[^\\""' ]+show\.aspx\?ID=\d+").Value;
        Assert.Contains(t + "4", new Browser().Get(link));
        // Requested as "Js.aspx" with a capital J, and the same feed is expected.
        Assert.Contains(t + "4", new Browser().Get(Site + "Js.aspx?Type=hot&Num=2&ClassID=" + c));
    }

    [Fact]
    public void TopListsOrderByTheirType()
    {
        string t = News.Unique("排行");
        int c = News.AddClass(News.Unique("排行类"));
        News.AddArticles(c, 0, 0, t, 3);
        // t1 leads on total and weekly hits and t2 on day hits, which the four side lists are
        // expected to follow.
        Db.Run(Db.News, "update article set hits=100, dayhits=1, weekhits=50 where title=?", t + "1");
        Db.Run(Db.News, "update article set hits=1, dayhits=100, weekhits=1 where title=?", t + "2");
        string html = new Browser().Get(Site + "list.aspx?ClassID=" + c);
        // Finds the first ">" + prefix after the header and returns the prefix plus one character,
        // which is enough because the titles only run from 1 to 3.
        string First(string header) { int a = html.IndexOf(">" + t, html.IndexOf(header)) + 1; return html.Substring(a, t.Length + 1); }
        Assert.Equal(t + "3", First("本类最新"));
        Assert.Equal(t + "1", First("本类热门"));
        Assert.Equal(t + "2", First("本类今日热门"));
        Assert.Equal(t + "1", First("本类本周热门"));
    }
}
