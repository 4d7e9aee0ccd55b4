/*
 * Renders a short HTML list of articles into TopLabel. Page_Load picks a connection string and
 * lets query-string ClassID and NclassID fill any filter still at zero. It then calls TopList,
 * which builds one SELECT from the settings, reads it with an OleDb reader and appends one line
 * per row to the label text.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

using System.Data.OleDb;
using System.Data.SqlClient;
using Talradex.Consts;

public class ControlTop : System.Web.UI.UserControl
{
    public Label TopLabel;
    /// <summary>
    /// Chooses the ordering: hot, new, dayhot or weekhot.
    /// </summary>
    private string _topType = "new";
    private int _topNum = 10;
    /// <summary>
    /// Longest title, in characters, shown before it is cut.
    /// </summary>
    private int _maxLength = 10;
    private bool _showClass = false;
    private int _classID = 0;
    private int _nclassID = 0;

    MyConst myConst;
    string connString;

    /// <summary>
    /// Write-only settings read by TopList; a nonzero ClassID or NclassID set here is not replaced
    /// by the query string.
    /// </summary>
    public string TopType
    {
        set { _topType = value; }
    }

    public int TopNum
    {
        set { _topNum = value; }
    }

    public bool ShowClass
    {
        set { _showClass = value; }
    }

    public int ClassID
    {
        set { _classID = value; }
    }

    public int NclassID
    {
        set { _nclassID = value; }
    }

    public int Length
    {
        set { _maxLength = value; }
    }

    private void Page_Load()
    {
        myConst = new MyConst(MapPath(""));
        if (myConst.SqlVersion) connString = myConst.SqlConnString;
        else connString = myConst.ConnString;

        // int.Parse throws on a non-numeric value.
        if (Request.QueryString["ClassID"] != null && _classID == 0) _classID = int.Parse(Request.QueryString["ClassID"]);

        if (Request.QueryString["NclassID"] != null && _nclassID == 0) _nclassID = int.Parse(Request.QueryString["NclassID"]);

        TopList();
    }

    /// <summary>
    /// 文章列表
    /// </summary>
    private void TopList()
    {
        string commText, commJoin;
        int i = 0;

        // Reader indexes below depend on this column order: title 0, articleID 1, the count column
        // added by the switch 2, and with ShowClass also class 3, classid 4 and dateandtime 5.
        commText = "select top " + _topNum + " title, articleID,";
        if (_showClass) commJoin = ", class, article.classid,dateandtime from Aclass inner join article on Aclass.classID=article.classID";
        else commJoin = " from article";
        // NclassID takes precedence over ClassID; with both zero no WHERE clause is added.
        if (_nclassID > 0) commJoin += " where article.Nclassid=" + _nclassID;
        else if (_classID > 0) commJoin += " where article.classID=" + _classID;

        switch (_topType)
        {
            case "hot":
                commText += "hits " + commJoin + " order by hits desc, articleID ";
                break;
            case "new":
                // 'new' still selects hits, so column 2 exists for the count shown after each
                // link.
                commText += "hits " + commJoin + " order by articleID desc";
                break;
            case "dayhot":
                commText += "dayhits " + commJoin + " order by dayhits desc, articleID";
                break;
            case "weekhot":
                commText += "weekhits " + commJoin + " order by weekhits desc, articleID";
                break;

        }

        OleDbConnection myOleConn = new OleDbConnection(connString);

        OleDbCommand myOleComm = new OleDbCommand(commText, myOleConn);
        myOleConn.Open();

        OleDbDataReader myOleReader = myOleComm.ExecuteReader();


        while (myOleReader.Read())
        {
            TopLabel.Text += "&nbsp;<img align=absmiddle src=pic/bullet.gif> ";
            if (_showClass)
            {
                TopLabel.Text += "[<a href='list.aspx?ClassID=" + myOleReader.GetInt32(4) + "'>" + Server.HtmlEncode(myOleReader.GetString(3)) + "</a>] ";
            }
            TopLabel.Text += "<a href=show.aspx?ID=" + myOleReader.GetInt32(1);
            // Example: with Length 10, a 14-character title shows its first 10 characters plus
            // '...', and the full title goes in the title attribute.
            if (myOleReader.GetString(0).Length > _maxLength)
                TopLabel.Text += " title='" + Server.HtmlEncode(myOleReader.GetString(0)) + "'>" + Server.HtmlEncode(myOleReader.GetString(0).Substring(0, _maxLength)) + "...";
            else TopLabel.Text += ">" + Server.HtmlEncode(myOleReader.GetString(0));

            TopLabel.Text += "</a> <font color=" + myConst.GrayColor + ">[" + myOleReader.GetInt32(2) + "] ";

            // A date before today sits inside the gray font; today's date is written after the
            // font closes.
            if (_showClass)
                if (myOleReader.GetDateTime(5) < DateTime.Today.Date)
                {
                    TopLabel.Text += myOleReader.GetDateTime(5).ToShortDateString() + "</font>";
                }
                else
                {
                    TopLabel.Text += "</font>" + myOleReader.GetDateTime(5).ToShortDateString();
                }
            else
                TopLabel.Text += "</font>";

            TopLabel.Text += "<br>";

            i++;
        }

        // i counts rows only to decide whether to show the empty-list message.
        if (i == 0)
            TopLabel.Text += "&nbsp;暂 时 没 有 相 应 文 章";
        myOleReader.Close();
        myOleConn.Close();
    }
}
