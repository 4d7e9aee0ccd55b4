/*
 * Drives the domain site end to end through Browser and checks pages and its SQLite file through
 * Db: search, cart, sign-ins, password recovery, agent applications, custom requests, chat and the
 * admin pages. Test members go straight into user_reg with password pw and a fresh random account,
 * so tests never share a member row. DomainAdminTests signs in with the admin row's stored
 * password, and also checks that admin pages turn away a browser without that session.
 */
using static Tests.Browser;

namespace Tests;

public class DomainTests
{
    private static string AddMember(string level)
    {
        // The account is "m" plus the first 8 hex digits of a new Guid, such as m1a2b3c4d; the "m"
        // keeps Db.Run's all-digit check from sending it as a number.
        string account = "m" + Guid.NewGuid().ToString("N")[..8];
        // The level becomes slevel, which decides which sign-in page accepts the account and where
        // it leads.
        Db.Run(Db.Domain, "insert into user_reg (account,password,question,reply,name,slevel,tel,email) values (?,'pw','宠物名?','旺财','张三',?,'123','a@b.cn')", account, level);
        return account;
    }

    [Fact]
    public void SearchFormSendsTheChosenEndings()
    {
        var b = new Browser();
        b.Get("/domain/DomainSelectionPage.aspx");
        // Checkbox1 and Checkbox13 come back as r0=.com and r12=.TV, so box n gives parameter
        // r(n-1); type=0 marks this search form.
        b.Post(Click("ImageButton1", ("txtDomain", "abc"), ("lang", "english"), ("Checkbox1", "on"), ("Checkbox13", "on")));
        Assert.Equal("/domain/domain.aspx", b.Url.AbsolutePath);
        // The query is compared decoded, so escaping of the dots or names does not matter.
        Assert.Equal("?domain=abc&type=0&r0=.com&r12=.TV", Uri.UnescapeDataString(b.Url.Query));
        b.Get("/domain/DomainSearchType1Page.aspx");
        // On this search page the box's value is the ending itself, here a Chinese one.
        b.Post(Click("Image1", ("txtDomain", "例子"), ("Checkbox1", ".中国")));
        // The text is searched only from the 可以注册 heading on, so the name must appear in the free
        // section.
        Assert.Contains("例子.中国", b.Html[b.Html.IndexOf("可以注册")..]);
        // CheckBoxList1$0 is the first box of the result list; ticking it and clicking leads to
        // the page showing 0YM03.
        b.Post(Click("ImageButton1", ("CheckBoxList1$0", "例子.中国")));
        Assert.Contains("0YM03", b.Html);
    }

    [Fact]
    public void SearchListsFreeTakenAndClosedEndingsApart()
    {
        var b = new Browser();
        // Of the four endings, .org and .TV are expected free, .com taken and .xyz closed; the
        // headings must appear in the order free, taken, closed for the slices below.
        string html = b.Get("/domain/domain.aspx?domain=example&type=0&r0=.com&r2=.org&r6=.xyz&r12=.TV");
        int free = html.IndexOf("可以注册"), taken = html.IndexOf("已被注册"), closed = html.IndexOf("暂未开放");
        Assert.True(free >= 0 && taken > free && closed > taken, html);
        Assert.Contains("example.org", html[free..taken]);
        Assert.Contains("example.TV", html[free..taken]);
        Assert.Contains("example.com", html[taken..closed]);
        Assert.Contains("example.xyz", html[closed..]);
        // Markup in an ending is shown HTML-encoded, not as a tag.
        Assert.Contains("example.&lt;i&gt;", b.Get("/domain/domain.aspx?domain=example&type=0&r0=" + Uri.EscapeDataString(".<i>")));
        // A name with a space (a%20b) and an empty name both give the illegal-character message.
        Assert.Contains("非法字符", b.Get("/domain/domain.aspx?domain=a%20b&type=0&r0=.com"));
        Assert.Contains("非法字符", b.Get("/domain/domain.aspx?domain=&type=0"));
    }

    [Fact]
    public void CartTakesTickedNamesAndProductsAndEmpties()
    {
        var b = new Browser();
        b.Get("/domain/domain.aspx?domain=shopcart&type=0&r0=.com&r2=.org&r12=.TV");
        // The list holds .com, .org and .TV in that order, so $1 and $2 tick shopcart.org and
        // shopcart.TV but not shopcart.com.
        b.Post(Click("ImageButton1", ("CheckBoxList1$1", "shopcart.org"), ("CheckBoxList1$2", "shopcart.TV")));
        Assert.EndsWith("/domain/003.aspx", b.Url.AbsolutePath);
        Assert.Contains("0YM07", b.Html);
        Assert.Contains("shopcart.TV", b.Html);
        Assert.DoesNotContain("shopcart.com", b.Html);
        b.Get("/domain/buy.aspx?id=HOST01");
        Assert.Contains("HOST01", b.Html);
        // Cart slots are numbered from 1 in the order they were added, so id=1 is shopcart.org,
        // and the product after it stays.
        b.Get("/domain/delitem.aspx?id=1");
        Assert.DoesNotContain("shopcart.org", b.Html);
        Assert.Contains("HOST01", b.Html);
        // Emptying the cart redirects to nosp.aspx, and a later 003.aspx no longer lists the
        // product.
        b.Get("/domain/clearCart.aspx");
        Assert.EndsWith("/domain/nosp.aspx", b.Url.AbsolutePath);
        Assert.DoesNotContain("HOST01", b.Get("/domain/003.aspx"));
        // the product takes the first slot of the emptied cart
        b.Get("/domain/buy.aspx?id=HOST01");
        Assert.DoesNotContain("shopcart", b.Html);
        Assert.Contains("delitem.aspx?id=1\"", b.Html);
    }

    [Fact]
    public void AgentSignInOpensTheAreaOfItsLevel()
    {
        // Each agent level lands on its own area: 普通代理 on vip01a, 中级代理 on vip01b and 高级代理 on
        // vip01c.
        foreach (var (level, page) in new[] { ("普通代理", "vip01a"), ("中级代理", "vip01b"), ("高级代理", "vip01c") })
        {
            var b = new Browser();
            b.Get("/domain/LoginPage.aspx");
            b.Post(Click("LogBtn", ("account", AddMember(level)), ("pass", "pw")));
            Assert.EndsWith("/domain/" + page + ".aspx", b.Url.AbsolutePath);
        }
        var member = new Browser();
        member.Get("/domain/LoginPage.aspx");
        // A plain member's account is refused on the agent sign-in page.
        member.Post(Click("LogBtn", ("account", AddMember("普通会员")), ("pass", "pw")));
        Assert.Contains("登陆失败", member.Html);
    }

    [Fact]
    public void MemberSignsInAndRecoversPassword()
    {
        string account = AddMember("普通会员");
        var b = new Browser();
        b.Get("/domain/LoginPage2.aspx");
        // LoginPage2 carries both the member sign-in and the recovery form; a right password leads
        // to vip01d, which shows the member's name.
        b.Post(Click("logButton", ("account1", account), ("pass1", "wrong")));
        Assert.Contains("登陆失败", b.Html);
        b.Post(Click("logButton", ("account1", account), ("pass1", "pw")));
        Assert.EndsWith("/domain/vip01d.aspx", b.Url.AbsolutePath);
        Assert.Contains("张三", b.Html);

        b.Get("/domain/LoginPage2.aspx");
        // Recovery first rejects an unknown account, then asks the question stored for the
        // account; a wrong reply is refused and the right one shows the stored password in Label4.
        b.Post(Click("NextBtn", ("account", "nobody")));
        Assert.Contains("无该用户", b.Html);
        b.Post(Click("NextBtn", ("account", account)));
        Assert.Contains("宠物名?", b.Html);
        b.Post(Click("ImageButton1", ("reply", "错")));
        Assert.Contains("答案错误", b.Html);
        b.Post(Click("ImageButton1", ("reply", "旺财")));
        Assert.Contains("的密码是：<span id=\"Label4\">pw</span>", b.Html);
    }

    [Fact]
    public void MemberAppliesToBecomeAgent()
    {
        string account = AddMember("普通会员");
        var b = new Browser();
        b.Get("/domain/AgentRegistrationPage.aspx");
        // The application form opens only after the account's password checks out, and then it
        // prefills the member's name.
        b.Post(Click("ImageButton1", ("account", account), ("pass", "bad")));
        Assert.Contains("帐号或密码错误", b.Html);
        b.Post(Click("ImageButton1", ("account", account), ("pass", "pw")));
        Assert.Contains("value=\"张三\"", b.Html);
        // The second radio button of the level group is stored as 中级代理 in agent.agency_level.
        b.Post(Click("ImageButton2", ("level", "RadioButton2"), ("name", "张三"), ("tel", "123"), ("email", "a@b.cn"), ("address", "北京"), ("post", "100000"), ("website", "w.cn")));
        Assert.Contains("代理申请已提交", b.Html);
        Assert.Equal("中级代理|张三|w.cn", Db.Run(Db.Domain, "select agency_level,name,website from agent where account=?", account));
    }

    [Fact]
    public void VisitorLeavesCustomRequest()
    {
        var b = new Browser();
        b.Get("/domain/PersonalityFormPage.aspx");
        // Adding the browser's hash code makes the requirement text unique to this run, so the
        // select below finds only this row.
        b.Post(Click("ImageButton1", ("username", "李四"), ("tel", "555"), ("email", "l@s.cn"), ("price", "300"), ("requirment", "企业网站 " + b.GetHashCode())));
        Assert.Contains("我们已收到您的需求", b.Html);
        // Db.Run prints NULL as None, so the empty first column shows that an unposted sex is
        // stored as empty text.
        Assert.Equal("|555|300", Db.Run(Db.Domain, "select sex,tel,wish_price from personality where requirement=?", "企业网站 " + b.GetHashCode()));
    }

    [Fact]
    public void ChatShowsMessageWithAutoReplyAndLeavingFreesSlot()
    {
        var b = new Browser();
        b.Get("/domain/ChatPage.aspx");
        // The message is echoed back together with an automatic reply.
        b.Post(Click("ImageButton1", ("MsgBox", "在吗")));
        Assert.Contains("您问：在吗", b.Html);
        Assert.Contains("系统自动回复", b.Html);
        // Clicking Image1 leaves the chat; a second browser with its own cookies then starts fresh
        // and sees nothing of the first conversation.
        b.Post(Click("Image1"));
        var other = new Browser();
        other.Get("/domain/ChatPage.aspx");
        other.Post(Click("ImageButton1", ("MsgBox", "你好")));
        Assert.DoesNotContain("在吗", other.Html);
    }

    [Fact]
    public void TestPageShowsPostedBoxes()
    {
        var b = new Browser();
        // Html and Url are set by hand instead of with Get, so Post finds a form with no hidden
        // fields and posts to domain_reg.aspx.
        b.Html = "<form method=\"post\" action=\"domain_reg.aspx\">";
        b.Url = new Uri(Browser.Root + "/domain/domain_reg.aspx");
        b.Post(new Dictionary<string, string> { ["CheckBox1"] = "a.com", ["CheckBox2"] = "a.net", ["CheckBox3"] = "a.org" });
        // The posted box values are shown joined with nothing between them, and a box that was not
        // posted adds nothing.
        Assert.Contains("a.coma.neta.org", b.Html);
        b.Post(new Dictionary<string, string> { ["CheckBox1"] = "<i>a.com", ["CheckBox3"] = "a.org" });
        Assert.Contains("&lt;i&gt;a.coma.org", b.Html);
    }
}

public class DomainAdminTests
{
    private static Browser SignIn()
    {
        // The password is read from the admin row each time, so signing in works whatever password
        // the table holds at the moment.
        var b = new Browser();
        b.Get("/domain/admin/AdminLoginPage.aspx");
        b.Post(Click("ImageButton1", ("pass", Db.Run(Db.Domain, "select password from admin where name='admin'"))));
        Assert.EndsWith("/domain/admin/001.aspx", b.Url.AbsolutePath);
        return b;
    }

    /// <summary>
    /// Inserts a row with only the one column set and answers its new id through SQLite's RETURNING
    /// clause.
    /// </summary>
    private static string Id(string table, string column, string value) =>
        Db.Run(Db.Domain, "insert into " + table + " (" + column + ") values (?) returning id", value);

    [Fact]
    public void AdminSignInGuardsTheLists()
    {
        var visitor = new Browser();
        // Without the admin session, an admin page redirects to index.aspx.
        visitor.Get("/domain/admin/003.aspx");
        Assert.EndsWith("/domain/index.aspx", visitor.Url.AbsolutePath);
        visitor.Get("/domain/admin/AdminLoginPage.aspx");
        visitor.Post(Click("ImageButton1", ("pass", "wrong")));
        Assert.Contains("密码错误", visitor.Html);
        var b = SignIn();
        b.Get("/domain/admin/003.aspx");

        // a visitor's deletes and edits change nothing and show nothing
        foreach (var (page, table, column) in new[] { ("ad_deluser", "user_reg", "account"), ("ad_delpersonality", "personality", "name"), ("ad_delsuggest", "suggestion", "account") })
        {
            // Each row is made fresh, and after the visitor's delete the count must still be 1.
            string id = Id(table, column, "kept" + table);
            visitor.Get("/domain/admin/" + page + ".aspx?id=" + id);
            Assert.EndsWith("/domain/index.aspx", visitor.Url.AbsolutePath);
            Assert.Equal("1", Db.Run(Db.Domain, "select count(*) from " + table + " where id=?", id));
        }
        string user = Db.Run(Db.Domain, "insert into user_reg (account,password) values ('kept1','secretpw') returning id");
        // The edit page must not show a visitor the stored password.
        Assert.DoesNotContain("secretpw", visitor.Get("/domain/admin/ad_edituser.aspx?id=" + user));
        Db.Run(Db.Domain, "insert into ordersheet (order_number,state) values ('K1','未付款')");
        // If this delete had worked, the state check below would find no row and fail.
        visitor.Get("/domain/admin/ad_delorder.aspx?order_number=K1");
        (visitor.Html, visitor.Url) = (b.Get("/domain/admin/ad_editorder.aspx?order_number=K1"), b.Url);
        visitor.Post(Click("ImageButton1", ("state", "已付款")));
        Assert.Equal("未付款", Db.Run(Db.Domain, "select state from ordersheet where order_number='K1'"));
    }

    [Fact]
    public void AdminDeletesEachKindOfRecordAndReturnsToItsList()
    {
        var b = SignIn();
        // each record is deleted by the link on its row of the list that shows it
        foreach (var (page, table, column, shown, list) in new[] {
            ("ad_deluser", "user_reg", "account", "001", "001"), ("ad_delpersonality", "personality", "name", "002", "002"),
            ("ad_delmoney_send", "money_send", "account", "004", "004"), ("ad_dellu", "money_get", "account", "005", "001"),
            ("ad_delagent", "agent", "account", "006", "006"), ("ad_delclass", "class", "class", "007", "007"),
            ("ad_delarticle", "server", "title", "007", "007"), ("ad_delerror", "error_deal", "account", "008", "008"),
            ("ad_delsuggest", "suggestion", "account", "009", "009") })
        {
            // Each tuple names the delete page, the table and column to fill, the list page
            // showing the row and the list that the delete returns to; ad_dellu deletes a
            // money_get row shown on 005 but returns to 001.
            string id = Id(table, column, "gone" + table), link = page + ".aspx?id=" + id;
            string html = b.Get("/domain/admin/" + shown + ".aspx");
            // The link must appear in quotes, and the text between the last <tr> before it and the
            // link must hold the marker, which places the link on the row of that record.
            int at = html.IndexOf("\"" + link + "\"");
            Assert.True(at > 0, link + " not in " + shown);
            Assert.Contains("gone" + table, html[html.LastIndexOf("<tr>", at)..at]);
            b.Get("/domain/admin/" + link);
            Assert.EndsWith("/domain/admin/" + list + ".aspx", b.Url.AbsolutePath);
            Assert.Equal("0", Db.Run(Db.Domain, "select count(*) from " + table + " where id=?", id));
        }
        // An order shares its order code with its item and domain rows; ad_delorder removes all
        // three, as the 0|0|0 count shows.
        Db.Run(Db.Domain, "insert into ordersheet (order_number) values ('D1')");
        Db.Run(Db.Domain, "insert into item (order_code) values ('D1')");
        Db.Run(Db.Domain, "insert into domain (order_code) values ('D1')");
        Assert.Contains("<a href=\"ad_editorder.aspx?order_number=D1\">", b.Get("/domain/admin/003.aspx"));
        Assert.Contains("<a href=\"ad_delorder.aspx?order_number=D1\">", b.Html);
        b.Get("/domain/admin/ad_delorder.aspx?order_number=D1");
        Assert.EndsWith("/domain/admin/003.aspx", b.Url.AbsolutePath);
        Assert.Equal("0|0|0", Db.Run(Db.Domain, "select (select count(*) from ordersheet where order_number='D1'),(select count(*) from item where order_code='D1'),(select count(*) from domain where order_code='D1')"));
    }

    [Fact]
    public void AdminEditsUsersOrdersPaymentsArticlesAndProducts()
    {
        var b = SignIn();
        string user = Db.Run(Db.Domain, "insert into user_reg (account,password,name,sex,slevel) values ('edit1','pw','王五','先生','普通会员') returning id");
        b.Get("/domain/admin/ad_edituser.aspx?id=" + user);
        Assert.Contains("value=\"王五\"", b.Html);
        // The sex radio value female is stored as 女士, and the slevel is replaced as posted.
        b.Post(Click("ImageButton1", ("account", "edit1"), ("pass", "pw"), ("name", "王六"), ("sex", "female"), ("slevel", "高级代理")));
        Assert.Equal("王六|女士|高级代理", Db.Run(Db.Domain, "select name,sex,slevel from user_reg where id=?", user));

        Db.Run(Db.Domain, "insert into ordersheet (order_number,account,state) values ('E1','edit1','未付款')");
        b.Get("/domain/admin/ad_editorder.aspx?order_number=E1");
        // The domain field is stored in bdomain, and the edit returns to the order list 003.
        b.Post(Click("ImageButton1", ("state", "已付款"), ("domain", "edit1.com")));
        Assert.EndsWith("/domain/admin/003.aspx", b.Url.AbsolutePath);
        Assert.Equal("已付款|edit1.com", Db.Run(Db.Domain, "select state,bdomain from ordersheet where order_number='E1'"));

        Db.Run(Db.Domain, "insert into money_send (account,money,way,usefor) values ('pay1','100','邮局','域名')");
        b.Get("/domain/admin/ad_lu.aspx?account=pay1");
        Assert.Contains("value=\"100\"", b.Html);
        // ad_lu opens prefilled from money_send; saving writes a money_get row whose get_date
        // comes from TextBox2.
        b.Post(Click("ImageButton1", ("account", "pay1"), ("TextBox2", "2026-12-01"), ("money", "100"), ("way", "邮局"), ("usefor", "域名"), ("lu_date", "2026-12-02")));
        Assert.Equal("2026-12-01|100", Db.Run(Db.Domain, "select get_date,money from money_get where account='pay1'"));

        b.Get("/domain/admin/ad_class.aspx");
        // The class is added first, so the article below can be filed under 公告.
        b.Post(Click("ImageButton1", ("addclass", "公告")));
        b.Get("/domain/admin/ad_addarticle.aspx");
        b.Post(Click("ImageButton1", ("title", "新服务"), ("art_class", "公告"), ("content", "内容")));
        Assert.EndsWith("/domain/admin/007.aspx", b.Url.AbsolutePath);
        Assert.Equal("公告", Db.Run(Db.Domain, "select class from server where title='新服务'"));

        b.Get("/domain/admin/ProductAddPage.aspx");
        // This page uses a plain Button1, so it is clicked by posting its name with its text
        // rather than through Click.
        b.Post(new Dictionary<string, string> { ["sp_code"] = "0YM99", ["sp_name"] = "测试域名", ["price"] = "50", ["type"] = "空间", ["Button1"] = "添加" });
        Assert.Equal("测试域名|空间", Db.Run(Db.Domain, "select sp_name,type from shangping where sp_code='0YM99'"));

        string old = Db.Run(Db.Domain, "select password from admin where name='admin'");
        Db.Run(Db.Domain, "insert into admin (name, password) values ('other', 'theirs')");
        b.Get("/domain/admin/ChangePasswordPage.aspx");
        // The change applies only to the row named admin; the other row keeps its password.
        b.Post(Click("ImageButton1", ("newpass", "secret2"), ("passconfirm", "secret2")));
        Assert.Equal("admin|secret2,other|theirs", Db.Run(Db.Domain, "select group_concat(name || '|' || password) from admin"));
        // Removing the extra row and putting the old password back leaves the admin table as it
        // was before this test.
        Db.Run(Db.Domain, "delete from admin where name='other'");
        Db.Run(Db.Domain, "update admin set password=?", old);
    }
}
