/*
 * Runs a two-step agent application. The first click looks up user_reg for a row matching the
 * typed account and password; on a match it hides the sign-in panel, fills the contact form from
 * that row and shows the form. The second click inserts the form fields, the chosen agency level
 * and the current time into the agent table, then shows the final panel. The steps share no state
 * beyond the page's controls, and the insert reads account.Text again. Each handler opens its own
 * connection from the "db_user" connection string and closes it before returning normally.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DomainRegistration {
	public class AgentRegistrationPage : System.Web.UI.Page {
		/// <summary>
		/// Panel1, Panel2 and Panel3 are the stages the click handlers switch between by setting
		/// Visible: sign-in, contact form, then the final panel.
		/// </summary>
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.TextBox account;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox pass;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.RadioButton RadioButton1;
		protected System.Web.UI.WebControls.RadioButton RadioButton2;
		protected System.Web.UI.WebControls.RadioButton RadioButton3;
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.TextBox id_number;
		protected System.Web.UI.WebControls.TextBox unit;
		protected System.Web.UI.WebControls.TextBox tel;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.TextBox mobile_fax;
		protected System.Web.UI.WebControls.TextBox email;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.TextBox address;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.TextBox post;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.TextBox website;
		protected System.Web.UI.WebControls.TextBox explain;
		/// <summary>
		/// Shown only when the sign-in lookup returns no row.
		/// </summary>
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;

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
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Account and password go in as parameters, so their text is never spliced into the SQL;
		/// only the first row read is used.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			System.Data.SqlClient.SqlConnection Conn1 = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["db_user"].ConnectionString);
			Conn1.Open();
			string mySql="select * from user_reg where account = @account and password=@password";
			System.Data.SqlClient.SqlCommand MyCommand = new System.Data.SqlClient.SqlCommand(mySql, Conn1);
			MyCommand.Parameters.AddWithValue("@account", account.Text);
			MyCommand.Parameters.AddWithValue("@password", pass.Text);
			System.Data.SqlClient.SqlDataReader MyDataReader=MyCommand.ExecuteReader();
			if (MyDataReader.Read() )
			{
                Panel1.Visible=false;
                // Fields are read by column position (5 name, 7 unit, 19 tel, 18 mobile_fax, 21
                // email, 15 address, 17 post), so the mapping depends on the column order of
                // user_reg; reordering its columns changes what lands in each box.
                name.Text=MyDataReader.GetValue(5).ToString();
   			   	unit.Text=MyDataReader.GetValue(7).ToString();
   			   	tel.Text=MyDataReader.GetValue(19).ToString();
   			   	mobile_fax.Text=MyDataReader.GetValue(18).ToString();
   			   	email.Text=MyDataReader.GetValue(21).ToString();
   			   	address.Text=MyDataReader.GetValue(15).ToString();
   			   	post.Text=MyDataReader.GetValue(17).ToString();
				Panel2.Visible=true;

				// The session user name comes from column 1 of the matched row, not from the typed
				// account text.
				Session["username"]= MyDataReader.GetValue(1).ToString();
				MyDataReader.Close();Conn1.Close();
			}
			else
			{
				MyDataReader.Close();Conn1.Close();
				Label1.Visible=true;
			}
		}

		/// <summary>
		/// Builds one parameterised insert from every form field; nothing here checks that the
		/// sign-in step succeeded first.
		/// </summary>
		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string  mySql;
             // The three checks run in order, so the last checked button wins; with none checked
             // the level stays the empty string and is stored as such.
             string slevel="";
			if (RadioButton1.Checked) slevel="普通代理";
			if (RadioButton2.Checked) slevel="中级代理";
			if (RadioButton3.Checked) slevel="高级代理";

			System.Data.SqlClient.SqlConnection Conn2 = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["db_user"].ConnectionString);
		    Conn2.Open();
			mySql="insert into agent (account,agency_level,name,id_number,unit,tel,mobile_fax,email,address,post,website,explain,agent_date) values("
				+"@account,@agency_level,@name,@id_number,@unit,@tel,@mobile_fax,"
				+"@email,@address,@post,@website,@explain,@agent_date)";
			
			System.Data.SqlClient.SqlCommand MyCommand2 = new System.Data.SqlClient.SqlCommand(mySql, Conn2);
			MyCommand2.Parameters.AddWithValue("@account", account.Text);
			MyCommand2.Parameters.AddWithValue("@agency_level", slevel);
			MyCommand2.Parameters.AddWithValue("@name", name.Text);
			MyCommand2.Parameters.AddWithValue("@id_number", id_number.Text);
			MyCommand2.Parameters.AddWithValue("@unit", unit.Text);
			MyCommand2.Parameters.AddWithValue("@tel", tel.Text);
			MyCommand2.Parameters.AddWithValue("@mobile_fax", mobile_fax.Text);
			MyCommand2.Parameters.AddWithValue("@email", email.Text);
			MyCommand2.Parameters.AddWithValue("@address", address.Text);
			MyCommand2.Parameters.AddWithValue("@post", post.Text);
			MyCommand2.Parameters.AddWithValue("@website", website.Text);
			MyCommand2.Parameters.AddWithValue("@explain", explain.Text);
			// The date is sent as DateTime.Now.ToString(), text in the server's current culture,
			// not as a DateTime value.
			MyCommand2.Parameters.AddWithValue("@agent_date", System.DateTime.Now.ToString());
			MyCommand2.ExecuteNonQuery();
			Conn2.Close();
			// These panel switches run only after ExecuteNonQuery returns; an exception from the
			// insert skips them.
			Panel2.Visible=false;
			Panel3.Visible=true;
		}
	}
}
