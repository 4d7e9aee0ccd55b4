/// <summary>
/// Builds HTML links in NclassLabel for the sub-categories of the category named by the ClassID
/// query value. Page_Load reads ClassID and NclassID, chooses a connection string, then calls
/// NclassList, which reads ANclass rows in NorderID order and appends one entry per row. Type and
/// Divider take effect only if set before load.
/// </summary>
public class ControlSubBar : System.Web.UI.UserControl {
    public System.Web.UI.WebControls.Label NclassLabel;
    private Talradex.Consts.MyConst myConst;
    private string connString;
    private int ClassID;
    private int NclassID;
    public string Type {
        set => _type = value;
    }
    public string Divider {
        set => _divider = value;
    }
    private void Page_Load() {
        myConst = new Talradex.Consts.MyConst(MapPath(""));
        if (myConst.SqlVersion) connString = myConst.SqlConnString; else connString = myConst.ConnString;
        // A missing ClassID becomes 0, and NclassList then renders nothing; a non-numeric value
        // makes int.Parse throw.
        if (Request.QueryString["ClassID"] != null) ClassID = int.Parse(Request.QueryString["ClassID"]); else ClassID = 0;
        if (Request.QueryString["NclassID"] != null) NclassID = int.Parse(Request.QueryString["NclassID"]); else NclassID = 0;
        NclassList();
    }
    private void NclassList() {
        if (ClassID > 0) {
            System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connString);
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("select NclassID,Nclass from ANclass where classid=" + ClassID + " order by NorderID", conn);
            conn.Open();
            System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read()) {
                // The divider comes before every entry, the first included.
                NclassLabel.Text += _divider;
                int id = reader.GetInt32(0);
                string name = reader.GetString(1);
                // With NclassID=3, the row with id 3 is shown bold instead of as a link.
                if (NclassID == id) {
                    NclassLabel.Text += "<b>" + name + "</b>";
                } else {
                    NclassLabel.Text += "<a href=list.aspx?ClassID=" + ClassID + "&NclassID=" + id + ">" + name + "</a>";
                }
                // Any Type other than "vertical" keeps all entries on one line.
                if (_type == "vertical") NclassLabel.Text += "<br>";
            }
            reader.Close();
            conn.Close();
        }
    }
    private string _type = "horizon";
    private string _divider = "\u3000";
}
