namespace bribevex.admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data;

	public class seeware : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid dg1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!this.Page.IsPostBack)
			{     
				binddata();
			}		
		}
		//帮助类初始化
		DataAccess dataAccess=new DataAccess();


		public void binddata()
		{
			string sql;
			sql="select * from seeware ";
			DataSet ds;
			ds=dataAccess.dbbind(sql);  
			dg1.DataSource=ds.Tables["mytable"].DefaultView;
			dg1.DataBind();
		}

		protected void usersoft_Delete(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs E)
		{
			decimal id=(decimal)(dg1.DataKeys[E.Item.ItemIndex]);
			string sql;
			sql="Delete ware WHERE id="+id;
			try
			{
				dataAccess.moddata(sql);
			}
			catch(Exception oe)
			{
				throw oe;
			}
			dg1.EditItemIndex = -1;
			binddata();
		}
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
