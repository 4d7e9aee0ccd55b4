/*
 * Builds a category navigation bar in ClassLabel: a home link, then one link for each row of
 * Aclass in orderID order. Page_Load picks the connection string and reads ClassID from the query
 * string before ClassList appends the links, so the current section can be shown in bold.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Talradex.Consts;

public class ControlBar : System.Web.UI.UserControl
{
    public Label ClassLabel;
    private MyConst myConst;
    private string connString;
    private int ClassID;
    /// <summary>
    /// Written before each category link but not before the home link; the Divider setter replaces
    /// it.
    /// </summary>
    private string _divider = "　";
    public string Divider
    {
        set
        {
            _divider = value;
        }
    }
    private void Page_Load()
    {
        myConst = new MyConst(MapPath(""));
        if (myConst.SqlVersion)
            connString = myConst.SqlConnString;
        else
            connString = myConst.ConnString;

        //栏目列表
        if (Request.QueryString["ClassID"] != null)
            ClassID = int.Parse(Request.QueryString["ClassID"]);
        else
            ClassID = 0;
        // A missing ClassID becomes 0, which bolds the home link rather than a category.
        if (ClassID == 0)
            ClassLabel.Text += "　<b><a href=default.aspx>首页</a></b>";
        else
            ClassLabel.Text += "　<a href=default.aspx>首页</a>";
        ClassList();
    }
    //栏目列表
    private void ClassList()
    {
        System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connString);
        System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("select classID,class from Aclass order by orderID", conn);
        conn.Open();
        System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
        while (dr.Read())
        {
            // Bolds the row whose classID equals the query value; for example, ClassID=3 bolds
            // only the link for classID 3.
            if (ClassID == dr.GetInt32(0))
                ClassLabel.Text += (_divider + "<b><a href=list.aspx?ClassID=" + dr.GetInt32(0) + ">" + dr.GetString(1) + "</a></b>");
            else
                ClassLabel.Text += (_divider + "<a href=list.aspx?ClassID=" + dr.GetInt32(0) + ">" + dr.GetString(1) + "</a>");
        }
        dr.Close();
        conn.Close();
    }
}
