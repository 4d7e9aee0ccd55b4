/*
 * Drives the news site's admin pages through Browser sessions, then checks the rows with Db.Run.
 * Each test seeds its own rows with News helpers and unique names and signs in through Login.aspx.
 * It then posts forms or postbacks as a user would, and asserts both the returned HTML and the
 * stored rows. Counter tests take a Counters snapshot before the action and compare it field by
 * field afterwards. Tests that overwrite site files or the database file put them back in finally
 * blocks.
 */
using System.Net;
using System.Text.RegularExpressions;

namespace Tests;

public class NewsAdminTests
{
    private const string Admin = "/article/admin/";

    /// <summary>
    /// The login page is loaded first so the post goes to that form. The returned browser keeps the
    /// session for later requests.
    /// </summary>
    private static Browser SignIn(string user = "admin", string password = "admin")
    {
        var b = new Browser();
        b.Get(Admin + "Login.aspx");
        b.Post(new Dictionary<string, string> { ["Username"] = user, ["Password"] = password, ["Submit"] = "登录" });
        return b;
    }

    /// <summary>
    /// Returns one row of four columns, and the first and last hold "a,b". Splitting on both '|'
    /// and ',' therefore gives six numbers: class articleNum, class imgNewsNum, subcategory
    /// NarticleNum, topic newsnum, site articleNum, site imgNewsNum. The drop and rise arrays
    /// follow that order.
    /// </summary>
    private static string Counters(int c, int n, int topic) =>
        Db.Run(Db.News, "select (select articleNum || ',' || imgNewsNum from Aclass where classID=?), (select NarticleNum from ANclass where NclassID=?), (select newsnum from Atopic where topicid=?), (select articleNum || ',' || imgNewsNum from const)", c, n, topic);

    [Fact]
    public void SignInOpensMenuAndWelcomeByUserClass()
    {
        var b = SignIn();
        // A good sign-in must land on admin_main.htm and must not leave the password in a cookie.
        Assert.EndsWith("/admin_main.htm", b.Url.AbsolutePath);
        Assert.Null(b.Cookie("password"));
        Assert.Contains("Config.aspx", b.Get(Admin + "Left.aspx"));
        string main = b.Get(Admin + "Main.aspx");
        Assert.Contains("星河新闻.Net", main);
        Assert.Contains("Article.aspx", main);

        // A fresh browser with a wrong password must get the error text, and must get neither the
        // add-article menu entry nor the welcome text.
        var wrong = new Browser();
        wrong.Get(Admin + "Login.aspx");
        wrong.Post(new Dictionary<string, string> { ["Username"] = "admin", ["Password"] = "bad", ["Submit"] = "登录" });
        Assert.Contains("用户名或密码错误", wrong.Html);
        Assert.DoesNotContain("ArticleAdd.aspx", wrong.Get(Admin + "Left.aspx"));
        Assert.DoesNotContain("星河新闻", wrong.Get(Admin + "Main.aspx"));

        string typist = News.Unique("typist");
        // A user stored with flag 3 must see the add-article entry but neither the article list
        // nor settings. The closing quote in "Article.aspx\"" keeps ArticleAdd.aspx from matching.
        Db.Run(Db.News, "insert into admin (username, password, flag) values (?, 'pw', 3)", typist);
        string menu = SignIn(typist, "pw").Get(Admin + "Left.aspx");
        Assert.Contains("ArticleAdd.aspx", menu);
        Assert.DoesNotContain("Article.aspx\"", menu);
        Assert.DoesNotContain("Config.aspx", menu);
    }

    [Fact]
    public void ArticlesAreListedSearchedAndDeletedWithTheirCounters()
    {
        string t = News.Unique("管理");
        int c = News.AddClass(News.Unique("管理类")), n = News.AddNclass(c, "小"), topic = News.AddTopic(c, "题");
        News.AddArticles(c, n, topic, t, 2);
        News.AddArticles(c, n, topic, t + "图", 1, imgNews: 1);
        // AddArticles leaves const alone, so the site totals are raised by hand: three articles,
        // one of them a picture article.
        Db.Run(Db.News, "update const set articleNum=articleNum+3, imgNewsNum=imgNewsNum+1");
        string before = Counters(c, n, topic);
        var b = SignIn();
        b.Get(Admin + "Article.aspx?keyword=" + t + "&where=title");
        Assert.Contains(t + "1</a>", b.Html);
        // The picture article is marked in the list by the ImgNews icon.
        Assert.Contains("pic/ImgNews.gif", b.Html);
        b.PostBack(t + "图1</a>", "删除");
        b.PostBack(t + "1</a>", "删除");
        Assert.Equal(0, int.Parse(Db.Run(Db.News, "select count(*) from article where title in (?, ?)", t + "1", t + "图1")));
        var (was, now) = (before.Split('|', ','), Counters(c, n, topic).Split('|', ','));
        // One picture and one plain article are deleted. Class articleNum and imgNewsNum each fall
        // by 1. Subcategory, topic and site articleNum fall by 2, and site imgNewsNum by 1.
        int[] drop = { 1, 1, 2, 2, 2, 1 };
        for (int i = 0; i < drop.Length; i++) Assert.Equal(int.Parse(was[i]) - drop[i], int.Parse(now[i]));
    }

    [Fact]
    public void AddedArticleRaisesCountersAndTakesTopicAndPicture()
    {
        string cls = News.Unique("添加类"), t = News.Unique("新增");
        int c = News.AddClass(cls), n = News.AddNclass(c, News.Unique("添加小类")), topic = News.AddTopic(c, News.Unique("添加题"));
        string before = Counters(c, n, topic);
        var b = SignIn();
        b.Get(Admin + "ArticleAdd.aspx");
        // Setting __EVENTTARGET to ClassID imitates the category list's postback, which must fill
        // the subcategory options with n.
        b.Post(new Dictionary<string, string> { ["__EVENTTARGET"] = "ClassID", ["ClassID"] = c.ToString() });
        Assert.Contains("value=\"" + n + "\"", b.Html);
        // Apostrophes are turned into &#39; so the assertion matches the script line whichever
        // quote the picker uses.
        Assert.Contains("TopicID.value=&#39;" + topic + "&#39;", b.Get(Admin + "SelTopic.aspx?formid=myForm&classid=" + c).Replace("'", "&#39;"));
        // The picker request replaced the browser's page, so the add form is loaded and the
        // category chosen again before submitting.
        b.Get(Admin + "ArticleAdd.aspx");
        b.Post(new Dictionary<string, string> { ["__EVENTTARGET"] = "ClassID", ["ClassID"] = c.ToString() });
        b.Post(new Dictionary<string, string> { ["ClassID"] = c.ToString(), ["NClassID"] = n.ToString(), ["TopicID"] = topic.ToString(), ["Title"] = t, ["TitleImg"] = "", ["Body"] = "内容", ["Key"] = "", ["Author"] = "编辑", ["Source"] = "", ["Submit"] = "提交" });
        Assert.Contains("添加新闻成功!", b.Html);
        Assert.Equal(c + "|" + n + "|" + topic + "|0", Db.Run(Db.News, "select classid, Nclassid, topicid, imgNews from article where title=?", t));
        var (was, now) = (before.Split('|', ','), Counters(c, n, topic).Split('|', ','));
        // A plain article adds one to class articleNum, subcategory, topic and site articleNum,
        // and nothing to either picture count.
        int[] rise = { 1, 0, 1, 1, 1, 0 };
        for (int i = 0; i < rise.Length; i++) Assert.Equal(int.Parse(was[i]) + rise[i], int.Parse(now[i]));

        b.Get(Admin + "ArticleAdd.aspx");
        b.Post(new Dictionary<string, string> { ["__EVENTTARGET"] = "ClassID", ["ClassID"] = c.ToString() });
        // A title image with TopicID 0 must store imgNews 1, and the new class's imgNewsNum rises
        // from 0 to 1.
        b.Post(new Dictionary<string, string> { ["ClassID"] = c.ToString(), ["NClassID"] = n.ToString(), ["TopicID"] = "0", ["Title"] = t + "图", ["TitleImg"] = "../news/upload/x.gif", ["Body"] = "", ["Submit"] = "提交" });
        Assert.Equal("1|0|1", Db.Run(Db.News, "select imgNews, Nclassid, (select imgNewsNum from Aclass where classID=?) from article where title=?", c, t + "图"));
    }

    [Fact]
    public void TopicListPagesThroughItsOwnCategory()
    {
        int mine = News.AddClass(News.Unique("专题甲")), other = News.AddClass(News.Unique("专题乙"));
        string t = News.Unique("题");
        for (int i = 1; i <= 6; i++) News.AddTopic(mine, t + i);
        News.AddTopic(other, News.Unique("别题"));
        var b = SignIn();
        b.Get(Admin + "SelTopic.aspx?formid=myForm&classid=" + mine);
        // A separate session opens the picker for another class and form name; b's next page must
        // still write into myForm.
        SignIn().Get(Admin + "SelTopic.aspx?formid=other&classid=" + other);
        // On page 2 the first of the six topics appears, so paging stays within mine's topics.
        b.PostBack(t + "6<", "2");
        Assert.Contains(">" + t + "1<", b.Html);
        Assert.Contains("forms['myForm']", b.Html);
    }

    [Fact]
    public void PostsOfThoseWithoutTheRightChangeNothing()
    {
        string typist = News.Unique("typist"), t = News.Unique("无权");
        Db.Run(Db.News, "insert into admin (username, password, flag) values (?, 'pw', 3)", typist);
        string emptyClass = News.Unique("无权空类");
        int c = News.AddClass(News.Unique("无权类")), empty = News.AddClass(emptyClass);
        News.AddArticles(c, 0, 0, t, 1);
        int id = News.ArticleID(t + "1");
        var (admin, other) = (SignIn(), SignIn(typist, "pw"));
        // The admin loads each page, and its HTML and URL are copied into the flag-3 browser. The
        // typist then posts a form built from pages they may not open.
        void PostAs(string page, Func<Browser, string> post)
        {
            admin.Get(Admin + page);
            (other.Html, other.Url) = (admin.Html, admin.Url);
            post(other);
        }
        PostAs("admin_articleEdit.aspx?id=" + id, o => o.Post(new Dictionary<string, string> { ["ClassID"] = c.ToString(), ["NClassID"] = "0", ["topicid"] = "0", ["Title"] = t + "改", ["Submit"] = "提交" }));
        PostAs("UserAdd.aspx", o => o.Post(new Dictionary<string, string> { ["Username"] = t, ["Password"] = "p", ["Password1"] = "p", ["UserClass"] = "1", ["Submit"] = "添加" }));
        PostAs("ClassAdd.aspx", o => o.Post(new Dictionary<string, string> { ["ClassName"] = t, ["OrderID"] = "1", ["Submit"] = "添加" }));
        PostAs("Class.aspx", o => o.PostBack(">" + emptyClass + "<", "删除"));
        PostAs("Article.aspx?keyword=" + t + "&where=title", o => o.PostBack(t + "1</a>", "删除"));
        // Nothing may change. The title stays t1, no admin or class named t appears, the empty
        // class remains, and the article row still exists.
        Assert.Equal(t + "1|0|0|1", Db.Run(Db.News, "select title, (select count(*) from admin where username=?), (select count(*) from Aclass where class=?), (select count(*) from Aclass where classID=?) from article where articleID=?", t, t, empty, id));
    }

    [Fact]
    public void EditingMovesArticleAndItsCounters()
    {
        string t = News.Unique("修改");
        int from = News.AddClass(News.Unique("原类")), to = News.AddClass(News.Unique("新类"));
        News.AddArticles(from, 0, 0, t, 1);
        int id = News.ArticleID(t + "1");
        // A null topicid makes the edit run on an article that has no topic.
        Db.Run(Db.News, "update article set topicid=null where articleID=?", id);
        var b = SignIn();
        b.Get(Admin + "admin_articleEdit.aspx?id=" + id);
        Assert.Contains("value=\"" + t + "1\"", b.Html);
        b.Post(new Dictionary<string, string> { ["__EVENTTARGET"] = "ClassID", ["ClassID"] = to.ToString() });
        b.Post(new Dictionary<string, string> { ["ClassID"] = to.ToString(), ["NClassID"] = "0", ["topicid"] = "0", ["Title"] = t + "改", ["Submit"] = "提交" });
        Assert.Equal(to + "|" + t + "改", Db.Run(Db.News, "select classid, title from article where articleID=?", id));
        // The move takes the old class's articleNum from 1 to 0 and the new class's from 0 to 1.
        Assert.Equal("0|1", Db.Run(Db.News, "select (select articleNum from Aclass where classID=?), (select articleNum from Aclass where classID=?)", from, to));
    }

    [Fact]
    public void UploadTakesAllowedTypesOnly()
    {
        var b = SignIn();
        // the upload window writes into the article form by its name
        Assert.Contains("<form name=\"myForm\"", b.Get(Admin + "ArticleAdd.aspx"));
        b.Get(Admin + "Upload.aspx");
        // The second dictionary names the file field and the file to send. An accepted .txt is
        // saved under news/upload with a numeric name that appears in the reply.
        b.Post(new Dictionary<string, string> { ["addto"] = "img", ["aboutfile"] = "", ["Submit"] = "上传" }, new Dictionary<string, string> { ["myFile"] = "note.txt" });
        string saved = System.Text.RegularExpressions.Regex.Match(b.Html, @"\.\./news/upload/\d+\.txt").Value;
        // The path in the reply is relative to the admin folder, hence the join with
        // web/article/admin.
        Assert.True(File.Exists(Path.Combine(Db.Root, "web/article/admin", saved)), b.Html);
        b.Get(Admin + "Upload.aspx");
        // An .exe must be refused with the allowed-types message.
        b.Post(new Dictionary<string, string> { ["addto"] = "img", ["Submit"] = "上传" }, new Dictionary<string, string> { ["myFile"] = "run.exe" });
        Assert.Contains("上传文件类型只能为:", b.Html);
    }

    [Fact]
    public void CommentsOfAnArticleAreListedSearchedAndDeleted()
    {
        string t = News.Unique("评");
        News.AddArticles(News.AddClass(News.Unique("评类")), 0, 0, t, 1);
        int id = News.ArticleID(t + "1");
        Db.Run(Db.News, "insert into remark (articleID, username, body) values (?, '甲', '好文章'), (?, '乙', '一般')", id, id);
        // Inserting remarks directly leaves remarkNum as it was, so it is set to 2. Deleting one
        // must bring it to 1.
        Db.Run(Db.News, "update article set remarkNum=2 where articleID=?", id);
        var b = SignIn();
        b.Get(Admin + "Remark.aspx?id=" + id);
        Assert.Contains("好文章", b.Html);
        // A body search for the second remark's text must hide the first remark.
        Assert.DoesNotContain("好文章", b.Get(Admin + "Remark.aspx?id=" + id + "&keyword=一般&where=body"));
        // The list is loaded again without the filter so the remark to delete is shown.
        b.Get(Admin + "Remark.aspx?id=" + id);
        b.PostBack("好文章", "删除");
        Assert.Equal("一般|1", Db.Run(Db.News, "select group_concat(body), (select remarkNum from article where articleID=?) from remark where articleID=?", id, id));
    }

    [Fact]
    public void CategoriesAreAddedRenamedAndDeletedUnlessTheyHoldSubcategories()
    {
        string name = News.Unique("分类");
        var b = SignIn();
        b.Get(Admin + "ClassAdd.aspx");
        b.Post(new Dictionary<string, string> { ["ClassName"] = name, ["OrderID"] = "5", ["Submit"] = "添加" });
        Assert.Contains("成功", b.Html);
        int c = int.Parse(Db.Run(Db.News, "select classID from Aclass where class=?", name));
        b.Get(Admin + "Class.aspx");
        b.PostBack(">" + name + "<", "编辑");
        // The edit row renders two text inputs named after grid control IDs, the name first and
        // the order second. Their names are captured so new values can be posted under them.
        var cells = System.Text.RegularExpressions.Regex.Matches(b.Html, "type=\"text\" value=\"[^\"]*\" name=\"(MyDataGrid\\$ctl\\d+\\$ctl\\d+)\"");
        b.PostBack("value=\"" + name + "\"", "保存", new Dictionary<string, string> { [cells[0].Groups[1].Value] = name + "改", [cells[1].Groups[1].Value] = "6" });
        Assert.Equal(name + "改|6", Db.Run(Db.News, "select class, orderID from Aclass where classID=?", c));
        News.AddNclass(c, "子");
        b.Get(Admin + "Class.aspx");
        // With a subcategory attached the delete is refused; after the ANclass rows are removed,
        // the same delete goes through.
        b.PostBack(">" + name + "改<", "删除");
        Assert.Contains("不能删除含有专题的分类", b.Html);
        Db.Run(Db.News, "delete from ANclass where classID=?", c);
        b.Get(Admin + "Class.aspx");
        b.PostBack(">" + name + "改<", "删除");
        Assert.Equal("0", Db.Run(Db.News, "select count(*) from Aclass where classID=?", c));
    }

    [Fact]
    public void SubcategoriesAreAddedEditedMovedAndDeleted()
    {
        string name = News.Unique("二级");
        int from = News.AddClass(News.Unique("甲类")), to = News.AddClass(News.Unique("乙类"));
        var b = SignIn();
        b.Get(Admin + "NclassAdd.aspx");
        b.Post(new Dictionary<string, string> { ["NClassName"] = name, ["ClassID"] = from.ToString(), ["NOrderID"] = "1", ["Submit"] = "添加" });
        int n = int.Parse(Db.Run(Db.News, "select NclassID from ANclass where Nclass=?", name));
        Db.Run(Db.News, "update ANclass set NorderID=-1 where NclassID=?", n);
        // Two articles in the subcategory give the from class articleNum 2, which the move must
        // carry over.
        News.AddArticles(from, n, 0, name, 2);
        b.Get(Admin + "Nclass.aspx");
        b.PostBack(name + "<", "修改");
        // The edit form must preselect the subcategory's current class.
        Assert.Contains("<option selected=\"selected\" value=\"" + from + "\">", b.Html);
        b.Post(new Dictionary<string, string> { ["NClassName"] = name + "改", ["ClassID"] = to.ToString(), ["NorderID"] = "2", ["Submit"] = "保存" });
        Assert.Equal(name + "改|" + to, Db.Run(Db.News, "select Nclass, classID from ANclass where NclassID=?", n));
        // After moving the subcategory, from holds 0 articles and to holds 2, and the articles'
        // classid follows to to.
        Assert.Equal("0|2|" + to, Db.Run(Db.News, "select (select articleNum from Aclass where classID=?), (select articleNum from Aclass where classID=?), (select max(classid) from article where Nclassid=?)", from, to, n));
        b.Get(Admin + "Nclass.aspx");
        b.PostBack(name + "改<", "删除");
        // Delete is refused while NarticleNum is nonzero. Zeroing only the counter lets the next
        // delete succeed though the articles remain.
        Assert.Contains("不能删除有新闻的分类", b.Html);
        Db.Run(Db.News, "update ANclass set NarticleNum=0 where NclassID=?", n);
        b.Get(Admin + "Nclass.aspx");
        b.PostBack(name + "改<", "删除");
        Assert.Equal("0", Db.Run(Db.News, "select count(*) from ANclass where NclassID=?", n));
    }

    [Fact]
    public void RecountSetsEveryCounterFromTheArticles()
    {
        int c = News.AddClass(News.Unique("重算")), n = News.AddNclass(c, "小"), topic = News.AddTopic(c, "题");
        News.AddArticles(c, n, topic, News.Unique("重算"), 3);
        // Every counter is set wrong; ResetNum must recount class 3,0, subcategory 3, topic 3 and
        // the site totals from the whole article table.
        Db.Run(Db.News, "update Aclass set articleNum=99 where classID=?", c);
        Db.Run(Db.News, "update ANclass set NarticleNum=99 where NclassID=?", n);
        Db.Run(Db.News, "update Atopic set newsnum=99 where topicid=?", topic);
        Db.Run(Db.News, "update const set articleNum=0");
        var b = SignIn();
        b.Get(Admin + "ResetNum.aspx");
        b.Post(new Dictionary<string, string> { ["Submit"] = "开始统计" });
        Assert.Equal("3,0|3|3|" + Db.Run(Db.News, "select count(*) || ',' || sum(imgNews<>0) from article"), Counters(c, n, topic));
    }

    [Fact]
    public void SettingsChangeThePageSizeOfThePublicPages()
    {
        // Both files are read first and written back in finally, since the test rewrites them
        // through the settings page.
        string config = File.ReadAllText(Path.Combine(Db.Root, "web/article/news/data/config.xml"));
        string css = File.ReadAllText(Path.Combine(Db.Root, "web/article/news/style.css"));
        string t = News.Unique("设置");
        int c = News.AddClass(News.Unique("设置类"));
        News.AddArticles(c, 0, 0, t, 3);
        try
        {
            var b = SignIn();
            b.Get(Admin + "Config.aspx");
            // The form shows a page size of 20 before any change.
            Assert.Contains("value=\"20\"", b.Html);
            // the bullet field as rendered, which holds markup
            string bullet = WebUtility.HtmlDecode(Regex.Match(b.Html, "value=\"([^\"]*)\" name=\"bulletPic\"").Groups[1].Value);
            Assert.StartsWith("<img", bullet);
            // pageSize 2 and new stylesheet text are posted; the text must end up in style.css.
            b.Post(new Dictionary<string, string> { ["pageSize"] = "2", ["uploadPath"] = "../news/upload", ["uploadType"] = "gif,jpg", ["bulletPic"] = bullet, ["picAlign"] = "right", ["sqlConn"] = "", ["css"] = "body { color: navy; }", ["Save"] = "保存设置" });
            Assert.Contains("navy", File.ReadAllText(Path.Combine(Db.Root, "web/article/news/style.css")));
            // a character that crosses the 512th byte of the stylesheet reads back whole
            string wide = new string(' ', 508) + "/* 中文 */";
            b.Get(Admin + "Config.aspx");
            b.Post(new Dictionary<string, string> { ["pageSize"] = "2", ["uploadPath"] = "../news/upload", ["uploadType"] = "gif,jpg", ["bulletPic"] = bullet, ["picAlign"] = "right", ["sqlConn"] = "", ["css"] = wide, ["Save"] = "保存设置" });
            Assert.Contains("/* 中文 */", b.Get(Admin + "Config.aspx"));
            string list = new Browser().Get("/article/news/list.aspx?ClassID=" + c);
            // The page is cut before the 本类最新 block, so only the paged list is searched.
            list = list[..list.IndexOf("本类最新")];
            // With page size 2 and three articles, the first page shows title 3 and leaves title 1
            // off.
            Assert.Contains(t + "3<", list);
            Assert.DoesNotContain(t + "1<", list);
        }
        finally
        {
            File.WriteAllText(Path.Combine(Db.Root, "web/article/news/data/config.xml"), config);
            File.WriteAllText(Path.Combine(Db.Root, "web/article/news/style.css"), css);
            var b = SignIn();
            b.Get(Admin + "Config.aspx");
            // After the files are restored, the Refresh button is posted so the site drops the
            // settings held from the test's values.
            b.Post(new Dictionary<string, string> { ["Refresh"] = "刷新缓存" });
        }
    }

    [Fact]
    public void AdminUsersAreAddedDeletedAndRenameThemselves()
    {
        string user = News.Unique("编辑"), boss = News.Unique("boss");
        var b = SignIn();
        b.Get(Admin + "UserAdd.aspx");
        b.Post(new Dictionary<string, string> { ["Username"] = user, ["Password"] = "p1", ["Password1"] = "p1", ["UserClass"] = "2", ["Submit"] = "添加" });
        Assert.Equal("2", Db.Run(Db.News, "select flag from admin where username=? and password='p1'", user));
        // Posting the same username again must be refused with the already-in-use message.
        b.Post(new Dictionary<string, string> { ["Username"] = user, ["Password"] = "p1", ["Password1"] = "p1", ["UserClass"] = "2", ["Submit"] = "添加" });
        Assert.Contains("已经有人使用", b.Html);
        b.Get(Admin + "User.aspx");
        Assert.Contains("新闻管理员", b.Html);
        // The deleted user must leave both the list page and the admin table.
        b.PostBack(">" + user + "<", "删除");
        Assert.DoesNotContain(">" + user + "<", b.Html);
        Assert.Equal("0", Db.Run(Db.News, "select count(*) from admin where username=?", user));

        Db.Run(Db.News, "insert into admin (username, password, flag) values (?, 'old', 1)", boss);
        var me = SignIn(boss, "old");
        me.Get(Admin + "Chang.aspx");
        // A flag-1 user renames themselves and sets a new password by giving the old one. One row
        // must then match the new name and password.
        me.Post(new Dictionary<string, string> { ["Username"] = boss + "2", ["oldPassword"] = "old", ["Password"] = "new", ["Submit"] = "修改" });
        Assert.Equal("1", Db.Run(Db.News, "select count(*) from admin where username=? and password='new'", boss + "2"));
        // After the change no password cookie is set, and the session still sees the settings
        // menu.
        Assert.Null(me.Cookie("password"));
        Assert.Contains("Config.aspx", me.Get(Admin + "Left.aspx"));
    }

    [Fact]
    public void UpgradeBringsAnOlderDatabaseToTheCurrentLayout()
    {
        string db = Path.Combine(Db.Root, Db.News), saved = db + ".saved";
        // The live database file is moved aside so the next statements build an old layout in a
        // new file. finally moves it back, overwriting the upgraded copy.
        File.Move(db, saved);
        try
        {
            Db.Run(Db.News, "create table Aclass (classID integer primary key autoincrement, class nvarchar(50), articleNum int default 0, imgnews int default 0)");
            Db.Run(Db.News, "create table ANclass (NclassID integer primary key autoincrement, Nclass nvarchar(50), classID int, NarticleNum int default 0)");
            Db.Run(Db.News, "create table article (articleID integer primary key autoincrement, classid int, Nclassid int, title nvarchar(100), content text, titleImg nvarchar(200), imgNews bit, headline bit, hits int default 0, remarkNum int default 0, dateandtime datetime)");
            // The imgNews stored as null must read back as 0 after the upgrade. The new columns
            // isHtml, dayhits and topicid must come back 1, 0 and 0, with titleimg empty.
            Db.Run(Db.News, "insert into article (classid, title, imgNews) values (1, 'old', null)");
            var b = new Browser();
            b.Get("/article/news/upgrade.aspx");
            b.Post(new Dictionary<string, string> { ["Submit"] = "开始升级" });
            Assert.Contains("升级完成", b.Html);
            // The second upgrade page runs on the result of the first.
            b.Get("/article/news/upgrade1.aspx");
            b.Post(new Dictionary<string, string> { ["Submit"] = "开始升级" });
            Assert.Contains("升级完成", b.Html);
            // Column names are compared in order. The class table must gain orderID, imgNewsNum
            // and topicNum, and imgnews must no longer appear under that name.
            Assert.Equal("classID,class,articleNum,orderID,imgNewsNum,topicNum", Db.Run(Db.News, "select group_concat(name) from pragma_table_info('Aclass')"));
            Assert.Equal("1|0|0|0|", Db.Run(Db.News, "select isHtml, dayhits, topicid, imgnews, titleimg from article"));
            Assert.Equal("remarkID,articleID,username,body,face,dateAndtime,ip", Db.Run(Db.News, "select group_concat(name) from pragma_table_info('remark')"));
            // The upgrade must also create the remark table with the listed columns and the Atopic
            // table.
            Assert.Equal("1", Db.Run(Db.News, "select count(*) from sqlite_master where name='Atopic'"));
        }
        finally
        {
            File.Move(saved, db, true);
        }
    }
}
