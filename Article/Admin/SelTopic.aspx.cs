/*
 * Shows the topics of one category in a paged grid, newest first, to super-admin users only. The
 * first request takes classid and formid from the query string and stores them in view state.
 * BindGrid then loads that category's topics and binds them. Each page change sets the grid index
 * and rebinds, reusing the stored classid.
 */
namespace Article.Admin
{
using System;
using System.Web;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Talradex.Consts;
using Talradex.Users;
using System.Data.OleDb;


public class SelTopic:BasePage
{
public System.Web.UI.WebControls.Label myLabel;
public System.Web.UI.HtmlControls.HtmlForm myForm;
public System.Web.UI.WebControls.DataGrid MyDataGrid;

/// <summary>Kept in the page's view state, so paging lists the topics of this page's own category.</summary>
public int classid { get { return (int)ViewState["classid"]; } set { ViewState["classid"]=value; } }
public string formid { get { return (string)ViewState["formid"]; } set { ViewState["formid"]=value; } }

public void Page_Load(object sender, EventArgs E)
{
myConst =new MyConst(MapPath(""));
myLabel.Style["text-align"]="center";
myLabel.Visible=false;
Users user=NewUser();
{if(user.Class != Talradex_Admin_Class.SuperAdmin)//管理组别为1的用户才能进入管理
		{
			// Hiding the page and returning here means the grid is never bound for other users.
			Page.Visible = false; return ;	
		}}

if(!Page.IsPostBack)
{
if (Request.QueryString["classid"]!=null){
classid=int.Parse(Request.QueryString["classid"]);
formid=Request.QueryString["formid"];}
else return;
BindGrid();
}
}

public  void MyDataGrid_Page(Object sender,DataGridPageChangedEventArgs e)
{
  // The index must be set before BindGrid, because DataBind renders whichever page is current.
  MyDataGrid.CurrentPageIndex = e.NewPageIndex;
  BindGrid();
}

public  void BindGrid()
{
string SQL ="select * from ATopic where Atopic.classid=" + classid+ " order by topicid desc" ;
OleDbConnection myConn=new OleDbConnection(myConst.ConnString);
OleDbDataAdapter myCommand=new OleDbDataAdapter(SQL,myConn);
DataSet ds=new DataSet();
myCommand.Fill(ds,"Atopic");
MyDataGrid.DataSource=ds.Tables["Atopic"].DefaultView;	
MyDataGrid.PagerStyle.Mode=PagerMode.NumericPages;
// At five rows per page, 12 topics give pages 0 to 2 with 5, 5 and 2 rows.
MyDataGrid.PageSize=5;
MyDataGrid.DataBind();
}
}
}
