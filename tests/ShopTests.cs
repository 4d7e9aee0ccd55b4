/*
 * Exercises the shop's public pages as a visitor. A region button on index1 sets a cookie, and the
 * tests show that region choosing the currency of prices, price bands and the cart. Helpers insert
 * kinds, wares priced in several currencies and users straight into the database, and Search
 * drives the home page's image-button search form. Pages with a captcha are tried up to five
 * times, reading the code with Browser.Captcha while another visitor loads the same page, and each
 * loop stops once the expected page is reached.
 */
using static Tests.Browser;

namespace Tests;

public class ShopTests
{
    private const string Site = "/bribevex/";

    /// <summary>A visitor who picked a region on index1 and is on the home page.</summary>
    private static Browser Visitor(string regionButton = "Button1")
    {
        var b = new Browser();
        b.Get(Site + "index1.aspx");
        b.Post(new Dictionary<string, string> { [regionButton] = "go" });
        return b;
    }

    /// <summary>A ware with its prices: yuan 100, US 20, euro 15, yen 2000 (times factor).</summary>
    private static string AddWare(string kind, int factor = 1, string istyle = "0")
    {
        string wareid = News.Unique("W");
        // Hong Kong, Taiwan and the pricexgp column are priced 0; factor 100 gives 10000 yuan,
        // $2000, €1500 and 2000000 yen.
        Db.Run(Db.Shop, "insert into ware (bigpic, smallpic, minipic, wareid, name, kind, spec, intro, istyle, price, priceus, priceeu, pricejp, pricehk, pricetw, pricexgp) values ('big/1.gif', 'small/1.gif', 'mini/1.gif', ?, ?, ?, '10x10', ?, ?, ?, ?, ?, ?, 0, 0, 0)",
            wareid, "商品" + wareid, kind, "介绍" + wareid, istyle, 100 * factor, 20 * factor, 15 * factor, 2000 * factor);
        return wareid;
    }

    private static string AddKind()
    {
        string kind = News.Unique("类");
        Db.Run(Db.Shop, "insert into bigkind (name, lge) values (?, '中文')", kind);
        return kind;
    }

    private static string AddUser(string name = "张三")
    {
        string mail = News.Unique("u") + "@example.cn";
        Db.Run(Db.Shop, "insert into userinfo (mail, pasw, username) values (?, 'secret', ?)", mail, name);
        return mail;
    }

    private static void Search(Browser b, string key, string kind = "---所有分类---", string price = "all")
    {
        b.Get(Site + "index.aspx");
        // The login fields are sent empty with the search, and the default kind and price values
        // are the "all" choices.
        b.Post(Click("ImageButton3", ("fkey", key), ("bigkind", kind), ("dp2", price), ("mail", ""), ("pasw", "")));
    }

    [Fact]
    public void RegionChoiceIsKeptInCookieAndLeadsToHome()
    {
        var b = Visitor("Button4");
        // Button4 stores "usa" under the cookie key written exactly as the page names it.
        Assert.Equal("usa", b.Cookie("www.solnenor.com/page"));
        Assert.EndsWith("/bribevex/index.aspx", b.Url.AbsolutePath);
    }

    [Fact]
    public void HomeListsCategoriesAndPricesOfTheRegion()
    {
        string kind = AddKind();
        string html = Visitor("Button5").Html;
        Assert.Contains(">" + kind + "<", html);
        // The "所有分类" option is preselected in the category dropdown.
        Assert.Contains("<option selected=\"selected\" value=\"---所有分类---\">", html);
        // The Button5 region shows price bands in euros, both on the home page and when index1 is
        // opened again.
        Assert.Contains("€301--500元", html);
        Assert.Contains("€301--500元", Visitor("Button5").Get(Site + "index1.aspx"));
    }

    [Fact]
    public void SearchFindsWaresByKeywordCategoryAndPriceInRegionCurrency()
    {
        string kind = AddKind(), other = AddKind();
        string cheap = AddWare(kind), dear = AddWare(kind, 100), elsewhere = AddWare(other);
        var b = Visitor("Button4");
        // Before any search, frst.aspx sends the visitor back to index.aspx.
        b.Get(Site + "frst.aspx");
        Assert.EndsWith("/bribevex/index.aspx", b.Url.AbsolutePath);
        // In US dollars the cheap ware costs $20 and the dear one $2000, so the "<301" band keeps
        // only the cheap one; the other kind's ware is left out by category.
        Search(b, "W", kind, "<301");
        Assert.EndsWith("/bribevex/frst.aspx", b.Url.AbsolutePath);
        Assert.Contains("waredetail.aspx?id=" + cheap, b.Html);
        Assert.Contains("src=\"admin/mini/1.gif\"", b.Html);
        // Accepts "$20" with or without trailing decimal zeros, followed by whitespace.
        Assert.Matches("\\$20(\\.0+)?\\s", b.Html);
        Assert.DoesNotContain(dear, b.Html);
        Assert.DoesNotContain(elsewhere, b.Html);
        Search(b, dear);
        Assert.Contains("waredetail.aspx?id=" + dear, b.Html);
        Assert.DoesNotContain(cheap, b.Html);
    }

    [Fact]
    public void WareDetailShowsStylesAndRegionPrice()
    {
        string ware = AddWare(AddKind(), 1, "1");
        // Links the style row to the ware through a subquery on its row id.
        Db.Run(Db.Shop, "insert into otherstyle (wareid, stylepic, intro) values ((select id from ware where wareid=?), 'style/9_1.gif', '红色款')", ware);
        var b = Visitor("Button5");
        Search(b, ware);
        b.Get(Site + "waredetail.aspx?id=" + ware);
        Assert.Contains("商品" + ware, b.Html);
        Assert.Contains("€15", b.Html);
        Assert.Contains("红色款", b.Html);
        Assert.Contains("admin/style/9_1.gif", b.Html);
    }

    [Fact]
    public void CartPricesLinesInTheChosenCurrency()
    {
        string ware = AddWare(AddKind());
        var b = Visitor("Button7");
        Search(b, ware);
        b.Get(Site + "waredetail.aspx?id=" + ware);
        // Adding to the cart from the detail page lands on shopping.aspx.
        b.Post(Click("ImageButton3"));
        Assert.EndsWith("/bribevex/shopping.aspx", b.Url.AbsolutePath);
        Assert.Contains("商品" + ware, b.Html);
        // The Button7 region prices the line at the yen 2000, not the yuan 100.
        Assert.Matches("¥2000(\\.0+)?<", b.Html);
        Assert.DoesNotContain("¥100", b.Html);
    }

    [Fact]
    public void RegistrationNeedsTheCaptchaAndAFreshMail()
    {
        string mail = News.Unique("reg") + "@example.cn";
        var fields = new Dictionary<string, string> { ["mail"] = mail, ["pasw1"] = "Secret1", ["pasw2"] = "Secret1", ["name"] = "李四", ["sex"] = "womendio", ["secdmail"] = "", ["phone1"] = "86", ["phone2"] = "10", ["phone3"] = "12345678", ["phone4"] = "", ["FaxAreaCode"] = "", ["FaxNumberPart1"] = "", ["FaxNumberPart2"] = "", ["FaxExtension"] = "", ["mobile"] = "139", ["land"] = "中国", ["addrs"] = "北京", ["postnum"] = "100000", ["sub"] = "注册" };
        var b = new Browser();
        b.Get(Site + "reg.aspx");
        // A made-up code of "1" is refused before any attempt with a real code.
        b.Post(new Dictionary<string, string>(fields) { ["checknum"] = "1" });
        Assert.Contains("注册认证码不正确", b.Html);
        for (int i = 0; i < 5 && !b.Url.AbsolutePath.EndsWith("regend.aspx"); i++)
        {
            b.Get(Site + "reg.aspx");
            new Browser().Get(Site + "reg.aspx"); // another visitor's code is not this one's
            b.Post(new Dictionary<string, string>(fields) { ["checknum"] = b.Captcha() });
        }
        Assert.EndsWith("/bribevex/regend.aspx", b.Url.AbsolutePath);
        Assert.Contains(mail, b.Html);
        Assert.Contains("李四", b.Html);
        // Password "Secret1" is stored as "secret1", and the sex value "womendio" is stored as
        // "女士".
        Assert.Equal("secret1|女士", Db.Run(Db.Shop, "select pasw, sex from userinfo where mail=?", mail));
        b.Get(Site + "reg.aspx");
        // The same mail in upper case counts as an existing user, so the check ignores case.
        b.Post(new Dictionary<string, string>(fields) { ["mail"] = mail.ToUpper(), ["checknum"] = b.Captcha() });
        Assert.Contains("该用户名已经存在", b.Html);
    }

    [Fact]
    public void SignInFromHomeUserinAndAssure()
    {
        string mail = AddUser();
        var b = Visitor();
        // A wrong password from the home page leads to userin.aspx, where the captcha tests
        // continue.
        b.Post(Click("ImageButton1", ("mail", mail), ("pasw", "wrong"), ("fkey", "")));
        Assert.EndsWith("/bribevex/userin.aspx", b.Url.AbsolutePath);
        SameCodeServesOneTry(b, "userin.aspx", mail);
        for (int i = 0; i < 5 && !b.Url.AbsolutePath.EndsWith("usermanage.aspx"); i++)
        {
            b.Get(Site + "userin.aspx");
            new Browser().Get(Site + "userin.aspx"); // another visitor's code is not this one's
            // "SECRET" is accepted for the stored "secret", so the password check ignores case.
            b.Post(Click("ImageButton1", ("mail", mail), ("pasw", "SECRET"), ("checkid", b.Captcha())));
        }
        Assert.EndsWith("/bribevex/usermanage.aspx", b.Url.AbsolutePath);
        Assert.Contains(mail, b.Html);

        var home = Visitor();
        // Signing in from the home page needs no captcha and accepts the mail in upper case.
        home.Post(Click("ImageButton1", ("mail", mail.ToUpper()), ("pasw", "secret"), ("fkey", "")));
        Assert.EndsWith("/bribevex/usermanage.aspx", home.Url.AbsolutePath);

        var assure = new Browser();
        assure.Get(Site + "assure.aspx");
        // assure.aspx takes mail and password without a captcha; success goes to usermanage and
        // failure to userin.
        assure.Post(Click("ImageButton1", ("mail", mail), ("pasw", "secret")));
        Assert.EndsWith("/bribevex/usermanage.aspx", assure.Url.AbsolutePath);
        assure.Get(Site + "assure.aspx");
        assure.Post(Click("ImageButton1", ("mail", mail), ("pasw", "nope")));
        Assert.EndsWith("/bribevex/userin.aspx", assure.Url.AbsolutePath);
    }

    /// <summary>A code read right fails with a wrong password; the same code then fails with the right one.</summary>
    private static void SameCodeServesOneTry(Browser b, string page, string mail)
    {
        string code = null;
        // Loops until a correctly read code gives the wrong-password message; code starts null so
        // the loop runs at least once, and after five tries the assertion below fails.
        for (int i = 0; i < 5 && (code == null || !b.Html.Contains("登陆失败")); i++)
        {
            b.Get(Site + page);
            b.Post(Click("ImageButton1", ("mail", mail), ("pasw", "wrong"), ("checkid", code = b.Captcha())));
        }
        Assert.Contains("登陆失败", b.Html);
        // Reusing that code with the right password is refused as a wrong code, so each code
        // serves one try.
        b.Post(Click("ImageButton1", ("mail", mail), ("pasw", "secret"), ("checkid", code)));
        Assert.Contains("认证码不正确", b.Html);
    }

    [Fact]
    public void CheckoutSignsInWithCaptchaThenTakesAddressAndPayment()
    {
        string mail = AddUser();
        var stranger = new Browser();
        // Without signing in, balance2.aspx sends the visitor back to balance1.aspx.
        stranger.Get(Site + "balance2.aspx");
        Assert.EndsWith("/bribevex/balance1.aspx", stranger.Url.AbsolutePath);

        var b = Visitor();
        b.Get(Site + "balance1.aspx");
        b.Post(Click("ImageButton1", ("mail", mail), ("pasw", "secret"), ("checkid", "0")));
        Assert.Contains("认证码不正确", b.Html);
        SameCodeServesOneTry(b, "balance1.aspx", mail);
        for (int i = 0; i < 5 && !b.Url.AbsolutePath.EndsWith("balance2.aspx"); i++)
        {
            b.Get(Site + "balance1.aspx");
            b.Post(Click("ImageButton1", ("mail", mail), ("pasw", "secret"), ("checkid", b.Captcha())));
        }
        Assert.EndsWith("/bribevex/balance2.aspx", b.Url.AbsolutePath);
        // The address and delivery form leads to balance3, which offers "货到付款".
        b.Post(Click("ImageButton1", ("Text1", "张三"), ("Text2", "北京"), ("Select1", "快递")));
        Assert.EndsWith("/bribevex/balance3.aspx", b.Url.AbsolutePath);
        Assert.Contains("货到付款", b.Html);
    }

    [Fact]
    public void ForgottenPasswordIsMailedWhenNameMatchesMail()
    {
        string mail = AddUser("王五");
        var b = new Browser();
        b.Get(Site + "getpasw.aspx");
        // A name that does not belong to the mail is refused, and no password is sent.
        b.Post(new Dictionary<string, string> { ["name"] = "别人", ["mail"] = mail, ["Submit1"] = "发送密码" });
        Assert.Contains("请确认你输入的真实姓名与邮件地址是否匹配", b.Html);
        b.Post(new Dictionary<string, string> { ["name"] = "王五", ["mail"] = mail, ["Submit1"] = "发送密码" });
        Assert.Contains("系统已发出邮件", b.Html);
        // The mail sent to the user contains the stored password.
        Assert.Contains("secret", Mail.WaitFor(mail));
    }

    [Fact]
    public void TestPageAnswersYesWithCountries()
    {
        var b = new Browser();
        b.Get(Site + "test.aspx");
        // Posting a country returns a page with a field whose value is "yes".
        b.Post(new Dictionary<string, string> { ["CountryDropdown"] = "日本", ["Button1"] = "测试" });
        Assert.Contains("value=\"yes\"", b.Html);
    }
}
