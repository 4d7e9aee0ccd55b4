/*
 * Handles account recovery and login against the user_reg table in the SiteUser database. NextBtn
 * checks that the account exists, then swaps Panel1 for Panel2 and shows one stored field.
 * ImageButton1 then checks that account with the typed reply and reveals another field in Panel3.
 * logButton checks a separate account and password pair and, on success, stores the user's name
 * and id in the session and redirects. Each handler opens its own connection and reads only the
 * first matching row.
 */
namespace DomainRegistration
{
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;


/// <summary>
///LoginPage2 的摘要说明。
/// </summary>
public class LoginPage2 : System.Web.UI.Page
{
	protected System.Web.UI.WebControls.Panel Panel1;
	protected System.Web.UI.WebControls.ImageButton NextBtn;
	protected System.Web.UI.WebControls.Label Label1;
	protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
	protected System.Web.UI.WebControls.Panel Panel2;
	protected System.Web.UI.WebControls.Panel Panel3;
	protected System.Web.UI.WebControls.Label Label2;
	protected System.Web.UI.WebControls.Label Label3;
	protected System.Web.UI.WebControls.Label Label4;
	protected System.Web.UI.WebControls.ImageButton ImageButton1;
	protected System.Web.UI.WebControls.TextBox reply;
	protected System.Web.UI.WebControls.Label Label5;
	protected System.Web.UI.WebControls.Panel Panel4;
	protected System.Web.UI.WebControls.ImageButton logButton;
	protected System.Web.UI.WebControls.TextBox pass1;
	protected System.Web.UI.WebControls.TextBox account1;
	protected System.Web.UI.WebControls.TextBox account;
	private void Page_Load(object sender, System.EventArgs e)
	{
		// 在此处放置用户代码以初始化页面
	}

	#region Web 窗体设计器生成的代码
	override protected void OnInit(EventArgs e)
	{
		//
		// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
		//
		InitializeComponent();
		base.OnInit(e);
	}
		
	/// <summary>
	/// 设计器支持所需的方法 - 不要使用代码编辑器修改
	/// 此方法的内容。
	/// </summary>
	private void InitializeComponent()
	{
		this.logButton.Click += new System.Web.UI.ImageClickEventHandler(this.logButton_Click);
		this.NextBtn.Click += new System.Web.UI.ImageClickEventHandler(this.NextBtn_Click);
		this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
		this.Load += new System.EventHandler(this.Page_Load);
	}
	#endregion
	#region 用户账户确认
	private void NextBtn_Click(object sender, System.Web.UI.ImageClickEventArgs e)
	{
		SqlConnection mycn=new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["SiteUser"].ConnectionString);
		mycn.Open();
		string mysel="select * from user_reg where account = @account";
		SqlCommand mycmd=new SqlCommand(mysel,mycn);
		mycmd.Parameters.Add(new SqlParameter("@account", account.Text));
		SqlDataReader myReader=mycmd.ExecuteReader();
		if(!myReader.Read())
		{
			Label1.Text="对不起，无该用户！";
			Label1.Visible=true;
			mycn.Close();
			myReader.Close();
		}
		else
		{

			Panel1.Visible=false;
			// Columns are read by position from select *, so this depends on the table's column
			// order: index 3 here, 2 in the reply check, and 5 and 0 at login.
			Label2.Text=myReader.GetValue(3).ToString() ;
			Panel2.Visible=true;
			// Hides any reply-mismatch message left from an earlier attempt.
			Label5.Visible=false;
			mycn.Close();
			myReader.Close();

	   
		}
 
	}
	#endregion
	#region 密码查询
	private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
	{
		SqlConnection mycn=new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["SiteUser"].ConnectionString);
		mycn.Open();
		string mysel="select * from user_reg where account = @account and reply=@reply";
		SqlCommand mycmd=new SqlCommand(mysel,mycn);
		mycmd.Parameters.Add(new SqlParameter("@account", account.Text));
		// Both values must match the same row; an empty reply box is sent as an empty string.
		mycmd.Parameters.Add(new SqlParameter("@reply", reply.Text));
		SqlDataReader myReader=mycmd.ExecuteReader();
		if(!myReader.Read())
		{

			// On a mismatch only the error label appears, and Panel2 stays open for another try.
			Label5.Visible=true; 
		}
		else
		{

			Panel2.Visible=false;
			Label3.Text=account.Text;
			Label4.Text=myReader.GetValue(2).ToString();
			Label3.Visible=true;
			Label4.Visible=true ;
			Panel3.Visible=true;

	   
		}
		// The reader and connection are closed after either branch.
		myReader.Close();
		mycn.Close();

	}
	#endregion
	private void logButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
	{
		SqlConnection mycn=new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["SiteUser"].ConnectionString);
		mycn.Open();
		string mysel="select * from user_reg where account = @account and password=@password";
		SqlCommand mycmd=new SqlCommand(mysel,mycn);
		mycmd.Parameters.Add(new SqlParameter("@account", account1.Text));
		mycmd.Parameters.Add(new SqlParameter("@password", pass1.Text));
		SqlDataReader myReader=mycmd.ExecuteReader();
		if(!myReader.Read())
		{
			// The failure is shown as a script alert written into the response, and the form stays
			// as it was.
			Response.Write("<script>alert('登陆失败,请认真检查你的用户名和密码是否正确！')</script>");
			myReader.Close();
			mycn.Close();
		}
		else{
			// ChatPage uses Session["username"] as the visitor's chat name in place of a guest
			// label.
			Session["username"]=myReader.GetValue(5).ToString(); 
			Session["id"]=myReader.GetValue(0); 
			mycn.Close();
			// Response.Redirect ends the request here, so nothing after it in this handler runs.
			Response.Redirect("vip01d.aspx");
		}
	}
		}
}
