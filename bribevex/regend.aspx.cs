/*
 * Shows the record just registered: Page_Load looks up the userinfo row whose mail matches the
 * Session mail and copies its columns, read by position, into public string fields that the page
 * markup can display.
 */
namespace bribevex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Summary description for regend.
	/// </summary>
	public class regend : System.Web.UI.Page
	{
		private DataAccess dataAccess=new DataAccess();
		public string getmail;
		public string getname;
		public string getcmail;
		public string getmobile;
		public string getsex;
		public string getphone;
		public string getaddr;
		public string getpasw;
		public string getpost;
		public string getland;
		public string getfax;
		public string getmoveid;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The Session mail must already be set by the registration page; if it is null,
			// ToString throws before any query runs.
			string sql="select * from userinfo where mail='"+Session["mail"].ToString().Replace("'","''")+"'";
			System.Data.SqlClient.SqlDataReader reader=dataAccess.readrow(sql);
			getmail=reader.GetValue(0).ToString();
			getpasw=reader.GetValue(1).ToString();
			getname=reader.GetValue(2).ToString();
			getsex=reader.GetValue(3).ToString();
			getcmail=reader.GetValue(4).ToString();
			getmobile=reader.GetValue(5).ToString();
			// Joins four parts with single spaces, and an empty part still keeps its separator:
			// 86, 10, 1234 and an empty part give "86 10 1234 ". Columns 6 and 7, the yes/no
			// flags, are not read.
			getphone=reader.GetValue(8).ToString()+" "+reader.GetValue(9).ToString()+" "+reader.GetValue(10).ToString()+" "+reader.GetValue(11).ToString();
			getfax=reader.GetValue(12).ToString()+" "+reader.GetValue(13).ToString()+" "+reader.GetValue(14).ToString()+" "+reader.GetValue(15).ToString();
			getland=reader.GetValue(16).ToString();
			getaddr=reader.GetValue(17).ToString();
			getpost=reader.GetValue(18).ToString();
			getmoveid=reader.GetValue(19).ToString();
			reader.Close();
			
		}

		#region Web Form 设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
