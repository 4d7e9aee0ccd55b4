namespace Tests;

public class ShopTests
{
    [Fact]
    public void RegionChoiceIsKeptInCookieAndLeadsToHome()
    {
        var b = new Browser();
        b.Get("/bribevex/index1.aspx");
        b.Post(new Dictionary<string, string> { ["Button4"] = "美国" });
        Assert.Equal("usa", b.Cookie("www.solnenor.com/page"));
        Assert.EndsWith("/bribevex/index.aspx", b.Url.AbsolutePath);
    }
}

