/*
 * Drives the shop's admin pages through the Browser, mixing form posts and grid postbacks with
 * direct SQL that seeds and checks the bigkind, smallkind, ware and otherstyle tables. The
 * category tests take one row through add, duplicate add, edit, update and delete. The ware tests
 * add a ware with pictures and one extra style, find it under several search conditions, delete
 * it, and save a ware again through the modify form. The field sets WareForm and Pictures are
 * shared by the ware tests, and each test builds its own names with News.Unique.
 */
namespace Tests;

public class ShopAdminTests
{
    private const string Admin = "/bribevex/admin/";

    /// <summary>
    /// Returns the name of the first text box in the dg1 grid whose name has the form
    /// dg1$ctlN$ctlM, so an update can post a new value under that generated name; if no box is
    /// found it returns an empty string.
    /// </summary>
    private static string EditBox(Browser b) =>
        System.Text.RegularExpressions.Regex.Match(b.Html, "type=\"text\" value=\"[^\"]*\" name=\"(dg1\\$ctl\\d+\\$ctl\\d+)\"").Groups[1].Value;

    [Fact]
    public void MainCategoriesAreAddedRenamedAndDeleted()
    {
        string name = News.Unique("大类");
        var b = new Browser();
        b.Get(Admin + "bigstyle.aspx");
        b.Post(new Dictionary<string, string> { ["t1"] = name, ["lge"] = "英文", ["Submit1"] = "添加" });
        Assert.Contains("成功添加", b.Html);
        Assert.Equal("英文", Db.Run(Db.Shop, "select lge from bigkind where name=?", name));
        // A second add with the same name and a different lge is refused as a duplicate, and the
        // first row keeps "英文".
        b.Post(new Dictionary<string, string> { ["t1"] = name, ["lge"] = "中文", ["Submit1"] = "添加" });
        Assert.Contains("名称重复", b.Html);
        b.Get(Admin + "bigstyle.aspx");
        b.PostBack(">" + name + "<", "编辑");
        // In edit mode the name appears as an input value instead of cell text, so the row is
        // found by value="name" and the new name is posted under the edit box's field name.
        b.PostBack("value=\"" + name + "\"", "更新", new Dictionary<string, string> { [EditBox(b)] = name + "改" });
        Assert.Equal("1", Db.Run(Db.Shop, "select count(*) from bigkind where name=?", name + "改"));
        b.PostBack(">" + name + "改<", "删除");
        // The LIKE pattern covers both the original and the renamed row, so neither may be left.
        Assert.Equal("0", Db.Run(Db.Shop, "select count(*) from bigkind where name like ?", name + "%"));
    }

    [Fact]
    public void SubcategoriesOfAMainCategoryAreManaged()
    {
        string big = News.Unique("主类"), small = News.Unique("子类");
        // RETURNING gives the new row's id, which the subcategory link and the bigid check compare
        // against.
        string id = Db.Run(Db.Shop, "insert into bigkind (name, lge) values (?, '中文') returning id", big);
        var b = new Browser();
        b.Get(Admin + "bigstyle.aspx");
        Assert.Contains("addsmkind.aspx?getid=" + id, b.Html);
        b.Get(Admin + "addsmkind.aspx?getid=" + id);
        Assert.Contains(big, b.Html);
        b.Post(new Dictionary<string, string> { ["t1"] = small, ["Submit1"] = "添加" });
        Assert.Equal(id, Db.Run(Db.Shop, "select bigid from smallkind where kindname=?", small));
        b.PostBack(">" + small + "<", "编辑");
        b.PostBack("value=\"" + small + "\"", "更新", new Dictionary<string, string> { [EditBox(b)] = small + "改" });
        b.PostBack(">" + small + "改<", "删除");
        Assert.Equal("0", Db.Run(Db.Shop, "select count(*) from smallkind where bigid=?", id));
    }

    /// <summary>
    /// Prices are yuan 88, US 12.5 and yen 1500, and isother with introsty1 adds one extra style
    /// described as "蓝色款".
    /// </summary>
    private static Dictionary<string, string> WareForm(string wareid, string name, string big, string small) => new()
    {
        ["wareid"] = wareid, ["name"] = name, ["bigkind"] = big, ["smallkind"] = small, ["spec"] = "1x1", ["intro"] = "好东西",
        ["status"] = "有货", ["estatus"] = "有货", ["jstatus"] = "有货", ["rmb"] = "88", ["us"] = "12.5", ["jp"] = "1500",
        ["isother"] = "on", ["introsty1"] = "蓝色款", ["Button1"] = "保存",
    };

    /// <summary>
    /// Only the first style picture is given; the other six style fields are sent empty.
    /// </summary>
    private static readonly Dictionary<string, string> Pictures = new()
    {
        ["bigpic"] = "b.gif", ["smallpic"] = "s.gif", ["minipic"] = "m.gif", ["StyleFile1"] = "s1.gif",
        ["StyleFile2"] = "", ["StyleFile3"] = "", ["StyleFile4"] = "", ["StyleFile5"] = "", ["StyleFile6"] = "", ["StyleFile7"] = "",
    };

    private static (string big, string small) Kinds()
    {
        string big = News.Unique("商品类"), small = News.Unique("商品子类");
        string id = Db.Run(Db.Shop, "insert into bigkind (name, lge) values (?, '中文') returning id", big);
        Db.Run(Db.Shop, "insert into smallkind (kindname, bigid) values (?, ?)", small, id);
        return (big, small);
    }

    [Fact]
    public void WareIsAddedWithPicturesAndStylesThenFoundListedAndDeleted()
    {
        var (big, small) = Kinds();
        string wareid = News.Unique("A"), name = "新品" + wareid;
        var b = new Browser();
        b.Get(Admin + "addware.aspx");
        // Posting with __EVENTTARGET set to bigkind fires the category dropdown, so the page
        // refills the subcategory list for that category.
        b.Post(new Dictionary<string, string> { ["__EVENTTARGET"] = "bigkind", ["bigkind"] = big });
        Assert.Contains(">" + small + "<", b.Html);
        b.Post(WareForm(wareid, name, big, small), Pictures);
        Assert.Contains("已成功输入到数据库", b.Html);
        string id = Db.Run(Db.Shop, "select id from ware where wareid=?", wareid);
        // The stored mini picture path uses the ware's row id instead of the uploaded name: m.gif
        // becomes mini/<id>.gif.
        Assert.Equal(small + "|88|12.5|1|mini/" + id + ".gif", Db.Run(Db.Shop, "select kind, price, priceus, istyle, minipic from ware where id=?", id));
        Assert.Equal("style/" + id + "_1.gif|蓝色款", Db.Run(Db.Shop, "select stylepic, intro from otherstyle where wareid=?", id));
        Assert.True(File.Exists(Path.Combine(Db.Root, "web/bribevex/admin/mini", id + ".gif")));
        Assert.True(File.Exists(Path.Combine(Db.Root, "web/bribevex/admin/style", id + "_1.gif")));

        // A second ware in the same subcategory, priced 5, is inserted directly to check searches
        // that should or should not return it.
        string other = News.Unique("L");
        Db.Run(Db.Shop, "insert into ware (wareid, name, kind, price) values (?, ?, ?, 5)", other, "旧品" + other, small);
        b.Get(Admin + "findware.aspx");
        b.Post(new Dictionary<string, string> { ["cb1"] = "on", ["findbig"] = big, ["Submit1"] = "查找" });
        Assert.Contains("modware.aspx?id=" + wareid, b.Html);
        // A search with no condition ticked lists every ware, including the second one.
        b.Post(new Dictionary<string, string> { ["Submit1"] = "查找" });
        Assert.Contains("modware.aspx?id=" + other, b.Html);
        // A price range with an empty lower bound is rejected.
        b.Post(new Dictionary<string, string> { ["cb4"] = "on", ["inprice"] = "", ["outprice"] = "89", ["Submit1"] = "查找" });
        Assert.Contains("请输入正确的价格", b.Html);
        // The range 87 to 89 brackets the price of 88, and the ware ID condition narrows the
        // result to the new ware.
        b.Post(new Dictionary<string, string> { ["cb4"] = "on", ["inprice"] = "87", ["outprice"] = "89", ["cb3"] = "on", ["findid"] = wareid, ["Submit1"] = "查找" });
        Assert.Contains(name, b.Html);
        // A second admin session searches for the other ware; after b deletes, b's page must not
        // show that session's result.
        var otherAdmin = new Browser();
        otherAdmin.Get(Admin + "findware.aspx");
        otherAdmin.Post(new Dictionary<string, string> { ["cb3"] = "on", ["findid"] = other, ["Submit1"] = "查找" });
        b.PostBack(name, "删除");
        Assert.Equal("0", Db.Run(Db.Shop, "select count(*) from ware where wareid=?", wareid));
        Assert.DoesNotContain("旧品" + other, b.Html);

        b.Get(Admin + "seeware.aspx");
        Assert.Contains("modware.aspx?id=" + other, b.Html);
        Assert.Contains(big, b.Html);
        b.PostBack("旧品" + other, "删除");
        Assert.Equal("0", Db.Run(Db.Shop, "select count(*) from ware where wareid=?", other));
    }

    [Fact]
    public void ModifyingAWareSavesItsFormAgain()
    {
        // the ware's own category is not the first, and the page selects it
        Db.Run(Db.Shop, "insert into bigkind (name, lge) values (?, '中文')", News.Unique("首类"));
        var (big, small) = Kinds();
        string wareid = News.Unique("M");
        // kind holds the main category name, which the page is expected to select in its dropdown.
        Db.Run(Db.Shop, "insert into ware (bigpic, wareid, name, kind, price) values ('big/1.gif', ?, '原名', ?, 5)", wareid, big);
        var b = new Browser();
        b.Get(Admin + "modware.aspx?id=" + wareid);
        Assert.Contains("value=\"原名\"", b.Html);
        Assert.Contains("<option selected=\"selected\" value=\"" + big + "\">" + big + "<", b.Html);
        b.Post(new Dictionary<string, string> { ["__EVENTTARGET"] = "bigkind", ["bigkind"] = big });
        var form = WareForm(wareid, "新名", big, small);
        foreach (string c in new[] { "rmb", "us", "eu", "tw", "hk", "xgp", "jp", "cn", "au", "egl" })
        {
            // modware takes every amount as a number, so none is left empty
            form["inappend" + c] = form["outappend" + c] = "0";
            // TryAdd keeps the rmb, us and jp amounts from WareForm and sets every other currency
            // to 1.
            form.TryAdd(c, "1");
        }
        b.Post(form, Pictures);
        Assert.Contains("已成功", b.Html);
        // group_concat over all rows with this ware ID returns just "88", so the save updated the
        // one row without adding a second.
        Assert.Equal("88", Db.Run(Db.Shop, "select group_concat(price) from ware where wareid=?", wareid));
    }
}
