/*
 * Inserts categories, subcategories, topics and articles straight into the news database through
 * Db.Run, and parses the single value it returns into the new row's ID. This lets each test build
 * its own rows. AddArticles also raises the stored counters that the site's pages read, so tests
 * can compare counters before and after an admin action.
 */
namespace Tests;

/// <summary>The tests' own rows in the news site's database.</summary>
public static class News
{
    /// <summary>
    /// Six hex digits from a fresh GUID keep names apart across tests and repeated runs.
    /// Unique("typist") gives "typist" followed by six hex characters.
    /// </summary>
    public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..6];

    /// <summary>
    /// Every class gets orderID 9. The bool is stored as 1 or 0.
    /// </summary>
    public static int AddClass(string name, bool imgNews = false) =>
        int.Parse(Db.Run(Db.News, "insert into Aclass (class, orderID, ImgNews) values (?, 9, ?) returning classID", name, imgNews ? 1 : 0));

    public static int AddNclass(int classID, string name) =>
        int.Parse(Db.Run(Db.News, "insert into ANclass (Nclass, classID) values (?, ?) returning NclassID", name, classID));

    public static int AddTopic(int classID, string name) =>
        int.Parse(Db.Run(Db.News, "insert into Atopic (topic, classid) values (?, ?) returning topicid", name, classID));

    /// <summary>count articles titled prefix1..prefixN in a category, with the counters that the pages read.</summary>
    public static void AddArticles(int classID, int nclassID, int topicID, string prefix, int count, int imgNews = 0)
    {
        // The recursive CTE counts i from 1 to count, so count 3 inserts prefix1, prefix2 and
        // prefix3 with hits 1, 2 and 3. titleImg is filled only when imgNews is nonzero; for
        // example, the second row gets upload/p2.gif.
        Db.Run(Db.News, "with recursive n(i) as (select 1 union all select i+1 from n where i<?) insert into article (classid, Nclassid, topicid, title, content, imgNews, titleImg, hits) select ?, ?, ?, ? || i, 'body ' || i, ?, case when ? then 'upload/p' || i || '.gif' else '' end, i from n",
            count, classID, nclassID, topicID, prefix, imgNews, imgNews);
        // When imgNews is 1, count is added to imgNewsNum only; any other value adds it to
        // articleNum only. topicNum is recounted from Atopic rather than incremented.
        Db.Run(Db.News, "update Aclass set articleNum=articleNum+?, imgNewsNum=imgNewsNum+?, topicNum=(select count(*) from Atopic where classid=?) where classID=?", imgNews == 1 ? 0 : count, imgNews == 1 ? count : 0, classID, classID);
        // The subcategory and topic counters rise by count whatever the picture flag.
        Db.Run(Db.News, "update ANclass set NarticleNum=NarticleNum+? where NclassID=?", count, nclassID);
        Db.Run(Db.News, "update Atopic set newsnum=newsnum+? where topicid=?", count, topicID);
    }

    /// <summary>
    /// Titles built from a Unique prefix identify one article, so the query yields one ID.
    /// </summary>
    public static int ArticleID(string title) => int.Parse(Db.Run(Db.News, "select articleID from article where title=?", title));
}
