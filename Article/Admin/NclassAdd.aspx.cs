/*
 * Adds a row to the ANclass table under a parent chosen from Aclass. Page_Load hides the page from
 * any user whose Class is not SuperAdmin, and on a first request fills the ClassID dropdown from
 * Aclass. Submit_OnClick inserts the typed name, the chosen class id and the order text, then
 * reports the result in myLabel. myConst is set in Page_Load and read in Submit_OnClick, so the
 * load step must run first on each request.
 */
using System;

using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Article.Admin
{
    public class NclassAdd : BasePage
    {
        #region declarations
        public Label myLabel;
        public HtmlForm MyForm;
        public TextBox NClassName;
        public DropDownList ClassID;
        public TextBox NOrderID;

        #endregion

        public void Page_Load(Object sender, EventArgs E)
        {
            myConst = new Talradex.Consts.MyConst(MapPath(""));
            Talradex.Users.Users MyUsers = NewUser();
            // Returning here skips the binding, so a non-admin request never loads Aclass.
            if (MyUsers.Class != Talradex_Admin_Class.SuperAdmin)
            {
                this.Page.Visible = false;
                return;
            }

            // Binding only on a first request means a postback does not rebind the list and reset
            // the user's selection.
            if (!Page.IsPostBack)
            {
              string QueryString = "select * from Aclass order by orderID";
              OleDbConnection MyConnection=new OleDbConnection(myConst.ConnString);
              OleDbDataAdapter MyCommand = new OleDbDataAdapter(QueryString, MyConnection);
              DataSet ds = new DataSet();
              MyCommand.Fill(ds, "Aclass");
              
              ClassID.DataSource = ds;
              ClassID.DataTextField = "class";
              ClassID.DataValueField = "classid";
              ClassID.DataBind();
            }
        }

        public void Submit_OnClick(Object sender, EventArgs E)
        {
            if (Page.IsPostBack && Page.IsValid) 
            {
                // OleDb matches ? placeholders by position, so the three AddWithValue calls must
                // stay in this order; their names are not used for matching.
                string QueryString = "insert into ANclass(Nclass,classID,NOrderID) values(?,?,?)";

                OleDbConnection MyConnection=new OleDbConnection(myConst.ConnString);
                OleDbCommand myCommand=new OleDbCommand(QueryString, MyConnection);
                myCommand.Parameters.AddWithValue("@Nclass", NClassName.Text);
                myCommand.Parameters.AddWithValue("@classID", ClassID.SelectedItem.Value);
                myCommand.Parameters.AddWithValue("@NOrderID", NOrderID.Text);
                try 
                {
                    MyConnection.Open();
                    myCommand.ExecuteNonQuery();
                    MyConnection.Close();
                    // The name is HTML-encoded because the label's text is rendered as markup.
                    myLabel.Text="<br>添加二级分类 "+HttpUtility.HtmlEncode(NClassName.Text)+" 成功!";
                }
                catch 
                {
                  MyConnection.Close();
                  // On any failure the form is hidden, so only the error message remains.
                  MyForm.Visible=false;
                  myLabel.Text="<br>发生错误";
                }
                finally
                {
                  // The finally block shows the label on both success and failure.
                  myLabel.Visible=true;
                  myLabel.Style["text-align"] = "center";
                }
            }
        }
    }
}
