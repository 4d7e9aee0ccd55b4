/*
 * Signs in agents. It looks up user_reg by account and password while excluding one member level,
 * stores the account, row id and level in the session, and redirects to one of three pages by
 * level.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DomainRegistration {
	public class LoginPage : System.Web.UI.Page {
		protected System.Web.UI.WebControls.TextBox account;
		protected System.Web.UI.WebControls.TextBox pass;
		protected System.Web.UI.WebControls.ImageButton LogBtn;
	

		private void Page_Load(object sender, System.EventArgs e) {
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {    
			this.LogBtn.Click += new System.Web.UI.ImageClickEventHandler(this.LogBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void LogBtn_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			System.Data.SqlClient.SqlConnection Conn1 = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["db_user"].ConnectionString);
			Conn1.Open();
			// The slevel filter keeps accounts at that literal level from signing in here, even
			// with a correct password.
			string mySql="select * from user_reg where account = @account and password=@password and slevel<>'普通会员'";
			System.Data.SqlClient.SqlCommand MyCommand = new System.Data.SqlClient.SqlCommand(mySql, Conn1);
			MyCommand.Parameters.AddWithValue("@account", account.Text);
			MyCommand.Parameters.AddWithValue("@password", pass.Text);

			System.Data.SqlClient.SqlDataReader MyDataReader=MyCommand.ExecuteReader();
			// On failure the response carries an alert script, and the page renders again with no
			// session change.
			if (!MyDataReader.Read())
			{
				Response.Write("<script>alert('登陆失败,请认真检查你的帐号和密码是否正确！')</script>");
				MyDataReader.Close();Conn1.Close();
				
			}
			else
			{	        
				// The typed account text, column 0 and column 22 of the row are stored, so later
				// pages depend on that column order.
				Session["username"]= account.Text;
				Session["id"]= MyDataReader.GetValue(0);
                string slevel  = MyDataReader.GetValue(22).ToString();
				Session["slevel"]= slevel;
				Conn1.Close();

			// Only the three level strings below redirect; any other level leaves the session set
			// and renders this page again.
			switch(slevel)
			
			{
				
				case "普通代理":
					Response.Redirect("vip01a.aspx");
					break; 
					
				case "中级代理":
					Response.Redirect("vip01b.aspx");
					break;
					
				case "高级代理":
					Response.Redirect("vip01c.aspx");
					break;					

				}
			}
		}
	}
}
