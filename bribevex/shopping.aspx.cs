/*
 * Shows the current session's cart. Page_Load turns the currency symbol in Session["cionkindl"]
 * into the name of one of orderview's price columns, selects that user's rows by Session["guid"],
 * and binds them to CartGrid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace bribevex
{
	public class shopping : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid CartGrid;
		public string mnkind;
		public string getcion;
		DataAccess dataAccess=new DataAccess();
		private void Page_Load(object sender, System.EventArgs e)
		{
			mnkind=Session["cionkindl"].ToString();
			// Each symbol picks one price column. For example, "HK$" gives pricehk, so both
			// getprice and sumprice are read in that currency.
			if(mnkind=="￥")
				getcion="price";
			else if(mnkind=="HK$")
				getcion="pricehk";
			else if(mnkind=="NT$")
				getcion="pricetw";
			else if(mnkind=="$")
				getcion="priceus";
			else if(mnkind=="€")
				getcion="priceeu";
			else if(mnkind=="SG$")
				getcion="pricexgp";
			else if(mnkind=="¥")
				getcion="pricejp";
			// sumprice is num times the chosen price: 3 items at 20 give 60. Quotes in the guid
			// are doubled so it stays inside the quoted literal.
			string mysql="select minipic,name,"+getcion+" as getprice,num,id,num*"+getcion+" as sumprice from orderview where userguid='"+Session["guid"].ToString().Replace("'","''")+"'";
			DataSet mydg=dataAccess.dbbind(mysql);
			CartGrid.DataSource=mydg.Tables["mytable"].DefaultView;
			CartGrid.DataBind();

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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
