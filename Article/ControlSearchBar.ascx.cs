/*
 * Builds fragments for a search bar from two database tables: a script that fills a client-side
 * subcat array from ANclass rows, and option tags from Aclass rows. Page_Load picks the connection
 * string that both methods use, so it must run before either one. Each method opens, reads and
 * closes its own connection.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data.OleDb;
using Talradex.Consts;

public class ControlSearchBar : System.Web.UI.UserControl {
    private MyConst myConst;
    private string connString;

    /// <summary>
    /// Chooses SqlConnString or ConnString according to SqlVersion.
    /// </summary>
    private void Page_Load() {
        myConst = new MyConst(MapPath(""));
        if (myConst.SqlVersion) connString = myConst.SqlConnString;
        else connString = myConst.ConnString;
    }

    public string getSubcat() {
        StringBuilder sb = new StringBuilder();
        int i = 0;
        OleDbConnection conn = new OleDbConnection(connString);
        OleDbCommand cmd = new OleDbCommand("select Nclass, classID,NclassID from ANclass order by NorderID", conn);
        conn.Open();
        OleDbDataReader dr = cmd.ExecuteReader();
        while (dr.Read()) {
            // Each row becomes one entry holding Nclass, classID and NclassID, in NorderID order.
            sb.Append("subcat[" + i + "] = new Array('" + dr.GetString(0) + "','" + dr.GetInt32(1) + "','" + dr.GetInt32(2) + "');");
            i++;
        }
        // A final "all topics" entry with empty IDs follows the rows, so with three rows it sits
        // at subcat[3].
        sb.Append("subcat[" + i + "] = new Array('全部专题','','');");
        i++;
        dr.Close();
        conn.Close();
        // onecount includes that extra entry: three rows give onecount=4, and no rows give 1.
        sb.Append("onecount=" + i + ";");
        return sb.ToString();
    }

    public string getClass() {
        StringBuilder sb = new StringBuilder();
        OleDbConnection conn = new OleDbConnection(connString);
        OleDbCommand cmd = new OleDbCommand("select class, classID from Aclass order by orderID", conn);
        conn.Open();
        OleDbDataReader dr = cmd.ExecuteReader();
        while (dr.Read()) {
            // The option value is classID and its text is the class name, in orderID order.
            sb.Append("<option value=" + dr.GetInt32(1) + ">" + dr.GetString(0) + "</option>");
        }
        dr.Close();
        conn.Close();
        return sb.ToString();
    }
}
