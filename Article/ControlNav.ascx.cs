/*
 * Builds a two-level HTML link menu in NavLabel on page load, using the SQL or default connection
 * string as MyConst's SqlVersion flag selects. Each Aclass row gets a bold link, then its ANclass
 * subclass links, read on a second connection while the outer reader stays open.
 */
using System.Data;
using System.Web.UI;
using System.Data.OleDb;
using Talradex.Consts;

public class ControlNav : UserControl {
    public System.Web.UI.WebControls.Label NavLabel;
    MyConst myConst;
    string connString;
    void Page_Load() {
        myConst = new MyConst(MapPath(""));
        if (myConst.SqlVersion) connString = myConst.SqlConnString;
        else connString = myConst.ConnString;
        NavList();
    }

    void NavList() {
        OleDbConnection myConnection = new OleDbConnection(connString);
        // A second connection is needed because myConnection stays busy with the open outer reader
        // while each inner query runs.
        OleDbConnection myConn = new OleDbConnection(connString);
        OleDbCommand myCommand = new OleDbCommand("select classID,class from Aclass order by orderID", myConnection);
        myConnection.Open();
        OleDbDataReader myReader = myCommand.ExecuteReader();
        while (myReader.Read()) {
            NavLabel.Text += "&nbsp;<b><a href=list.aspx?ClassID=" + myReader.GetInt32(0) + ">" + myReader.GetString(1) + "</a></b><br>　";
            myCommand = new OleDbCommand("select NclassID,Nclass from ANclass where classID=? order by NorderID", myConn);
            myCommand.Parameters.AddWithValue("classID", myReader.GetInt32(0));
            // myConn is reopened for every outer row, so the Close below must run before the next
            // iteration opens it again.
            myConn.Open();
            OleDbDataReader myDr = myCommand.ExecuteReader();
            while (myDr.Read()) {
                NavLabel.Text += "　<a href=list.aspx?ClassID=" + myReader.GetInt32(0) + "&NclassID=" + myDr.GetInt32(0) + ">" + myDr.GetString(1) + "</a>";
            }
            myDr.Close();
            myConn.Close();
            NavLabel.Text += "<br>";
        }
        myReader.Close();
        myConnection.Close();
    }
}
