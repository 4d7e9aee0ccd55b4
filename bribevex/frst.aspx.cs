/*
 * Search results page. It builds a product query on ware from the keyword, category and price
 * range that index stored in Session. The page cookie's region value picks the price column and
 * currency symbol, and the rows are bound to dl1. getstr writes the SQL text, and pricecond limits
 * the price clause to the dropdown's fixed options. Page_Load sets getcount and mnkind for the
 * markup. Without the cookie the visitor goes to index1, and without a keyword to index.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace bribevex
{
	/// <summary>
	/// frst 的摘要说明。
	/// </summary>
	public class frst : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList dl1;
		//显示类型
		public string mnkind;
		
		//数据操作库类
		private DataAccess dataAccess=new DataAccess();
		#region 生成查询语句
		//求出价格并并以不同的语言表示
		public string getstr(string getck)//接受打算时的多种语言类型
		{
			string strqry;
			// Doubling single quotes keeps typed quotes inside the string literals, e.g. O'Neil
			// becomes O''Neil.
			string key=Session["keysql"].ToString().Replace("'","''");
			string kind=Session["kindsql"].ToString().Replace("'","''");
			string price=pricecond();
			// The raw session value is tested here; "all" means no kind filter is added.
			if(Session["kindsql"].ToString()=="all")
			{
				if(price=="all")
				{
					// getck is the price column chosen in Page_Load, aliased as getprice so dl1
					// binds one column name for every region.
					strqry="select minipic,wareid,name,"+getck+" as getprice"+" from ware where wareid like  '%"+key+"%' or name like  '%"+key+"%' or intro like '%"+key+"%'";
				}
				else
				{
					// Example: key "tv", column pricehk, price "between 301 and 500" gives
					// ...where (wareid like '%tv%' or name like '%tv%' or intro like '%tv%') and
					// pricehk between 301 and 500; the parentheses keep the OR group apart from
					// the AND clause.
					strqry="select minipic,wareid,name,"+getck+" as getprice"+" from ware where (wareid like '%"+key+"%' or name like '%"+key+"%' or intro like '%"+key+"%') and "+getck+" "+price+"";
				}
			}
			else
			{
				if(price=="all")
				{
					strqry="select minipic,wareid,name,"+getck+" as getprice"+" from ware where (wareid like '%"+key+"%' or name like '%"+key+"%' or intro like '%"+key+"%')"+" and kind='"+kind+"'";
				}
				else
				{
					strqry="select minipic,wareid,name,"+getck+" as getprice"+" from ware where (wareid like '%"+key+"%' or name like '%"+key+"%' or intro like '%"+key+"%')"+" and kind='"+kind+"'"+" and "+getck+" "+price+"";
				}
			}
			return strqry;
		}
		//价格条件只取首页价格下拉框中的选项
		private string pricecond()
		{
			string price=Session["pricesql"].ToString();
			string[] conds={"<301","between 301 and 500","between 501 and 1000","between 1001 and 2500","between 2501 and 5000",">5000"};
			// Any value not in this list, including the dropdown's "all" option, becomes "all", so
			// only these six fragments reach the SQL text; the list must match the option values
			// in index.
			return Array.IndexOf(conds,price)>=0?price:"all";
		}
		#endregion
		public int getcount;//查询记录数
		private void Page_Load(object sender, System.EventArgs e)
		{
			string str="";
			HttpCookie ckothers;
			ckothers=Request.Cookies["www.solnenor.com/page"];
			if(ckothers==null)
				Response.Redirect ("index1.aspx");
			else if(Session["keysql"]==null)
				Response.Redirect ("index.aspx");
			else
			{
				// Only these seven cookie values choose a column and currency; any other value
				// leaves str empty and Session["cionkindl"] unset.
				if(ckothers.Value=="chinese")
				{
					str=getstr("price");
					Session["cionkindl"]="￥";
				}
				else if(ckothers.Value=="hongk")
				{
					str=getstr("pricehk");
					Session["cionkindl"]="HK$";
				}
				else if(ckothers.Value=="taiwan")
				{
					str=getstr("pricetw");
					Session["cionkindl"]="NT$";
				}
				else if(ckothers.Value=="usa")
				{
					str=getstr("priceus");
					Session["cionkindl"]="$";
				}
				else if(ckothers.Value=="uro")
				{
					str=getstr("priceeu");
					Session["cionkindl"]="€";
				}
				else if(ckothers.Value=="sigapo")
				{
					str=getstr("pricexgp");
					Session["cionkindl"]="SG$";
				}
				else if(ckothers.Value=="jp")
				{
					str=getstr("pricejp");
					Session["cionkindl"]="¥";
				}
					
			}


			//绑定显示
			DataSet ds=dataAccess.dbbind(str);
			// getcount is the number of matching rows, exposed to the markup.
			getcount=ds.Tables["mytable"].Rows.Count;
			this.dl1.DataSource=ds.Tables["mytable"].DefaultView;
			this.dl1.DataBind();
			// mnkind carries the currency symbol chosen above so the markup can show it with each
			// price.
			mnkind=Session["cionkindl"].ToString();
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
