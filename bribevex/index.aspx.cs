/*
 * Home page that feeds the search and login flows. On the first load it requires the page cookie
 * and otherwise goes to index1. It fills dp2 with seven price ranges, labelled in the region's
 * currency and valued with SQL fragments that frst's pricecond accepts. It fills bigkind from the
 * category rows plus an "all" entry. It also issues an identity cookie holding a new GUID, copied
 * to Session["guid"]. Login checks userinfo and sets Session["mail"]. Search stores category,
 * price and keyword in Session for frst.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace bribevex
{
	/// <summary>
	/// index 的摘要说明。
	/// </summary>
	public class index : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputText mail;
		protected System.Web.UI.HtmlControls.HtmlInputText pasw;
		protected System.Web.UI.WebControls.DropDownList bigkind;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.DropDownList dp2;
		protected System.Web.UI.WebControls.ImageButton ImageButton3;
		protected System.Web.UI.HtmlControls.HtmlInputText fkey;

		// data op
		private DataAccess dataAccess=new DataAccess();
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.Page.IsPostBack)
			{
				//下拉框1绑定
				HttpCookie ckothers;
				ckothers=Request.Cookies["www.solnenor.com/page"];
				// keys holds the label shown and values holds the option value; one table serves
				// whichever region branch runs.
				DataTable tb=new DataTable();
				tb.Columns.Add("keys",typeof(string));
				tb.Columns.Add("values",typeof(string));
				// The first row is created before branching; each branch fills it with the "all"
				// entry and then makes a new row for each range.
				DataRow dr=tb.NewRow();
				//从右键选择判定选择中文语言的价格级别选项
				if(ckothers==null)
					Response.Redirect("index1.aspx");
				else
				{
					// Every branch adds the same seven values in the same order; only the currency
					// in the labels changes, e.g. "HK$301--500元" for hongk against "￥301--500元"
					// for chinese.
					if(ckothers.Value=="chinese")
					{
						dr[0]="---所有价格---";
						dr[1]="all";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="￥300元以下";
						// Values are fragments appended after a price column, e.g. "pricetw <301";
						// frst's pricecond compares against these exact strings, so any edit here
						// must also be made there.
						dr[1]="<301";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="￥301--500元";
						dr[1]="between 301 and 500";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="￥501--1000元";
						dr[1]="between 501 and 1000";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="￥1001--2500元";
						dr[1]="between 1001 and 2500";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="￥2501--5000元";
						dr[1]="between 2501 and 5000";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="￥5001以上";
						// BETWEEN includes both ends, so the ranges meet without gaps for whole
						// prices: up to 300, 301–500, and so on up to 2501–5000, then ">5000" for
						// 5001 and above.
						dr[1]=">5000";
						tb.Rows.Add(dr);
					}
						//香港语言
					else if(ckothers.Value=="hongk")
					{
						dr[0]="---所有价格---";
						dr[1]="all";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="HK$300元以下";
						dr[1]="<301";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="HK$301--500元";
						dr[1]="between 301 and 500";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="HK$501--1000元";
						dr[1]="between 501 and 1000";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="HK$1001--2500元";
						dr[1]="between 1001 and 2500";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="HK$2501--5000元";
						dr[1]="between 2501 and 5000";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="HK$5001以上";
						dr[1]=">5000";
						tb.Rows.Add(dr);
					}
						//台湾语言
					else if(ckothers.Value=="taiwan")
					{
						dr[0]="---所有价格---";
						dr[1]="all";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="NT$300元以下";
						dr[1]="<301";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="NT$301--500元";
						dr[1]="between 301 and 500";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="NT$501--1000元";
						dr[1]="between 501 and 1000";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="NT$1001--2500元";
						dr[1]="between 1001 and 2500";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="NT$2501--5000元";
						dr[1]="between 2501 and 5000";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="NT$5001以上";
						dr[1]=">5000";
						tb.Rows.Add(dr);
					}
						//美国方式
					else if(ckothers.Value=="usa")
					{
						dr[0]="---所有价格---";
						dr[1]="all";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="$300元以下";
						dr[1]="<301";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="$301--500元";
						dr[1]="between 301 and 500";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="$501--1000元";
						dr[1]="between 501 and 1000";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="$1001--2500元";
						dr[1]="between 1001 and 2500";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="$2501--5000元";
						dr[1]="between 2501 and 5000";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="$5001以上";
						dr[1]=">5000";
						tb.Rows.Add(dr);
					}
						//欧洲方式
					else if(ckothers.Value=="uro")
					{
						dr[0]="---所有价格---";
						dr[1]="all";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="€300元以下";
						dr[1]="<301";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="€301--500元";
						dr[1]="between 301 and 500";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="€501--1000元";
						dr[1]="between 501 and 1000";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="€1001--2500元";
						dr[1]="between 1001 and 2500";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="€2501--5000元";
						dr[1]="between 2501 and 5000";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="€5001以上";
						dr[1]=">5000";
						tb.Rows.Add(dr);
					}
						//新加坡语言
					else if(ckothers.Value=="sigapo")
					{
						dr[0]="---所有价格---";
						dr[1]="all";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="SG$300元以下";
						dr[1]="<301";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="SG$301--500元";
						dr[1]="between 301 and 500";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="SG$501--1000元";
						dr[1]="between 501 and 1000";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="SG$1001--2500元";
						dr[1]="between 1001 and 2500";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="SG$2501--5000元";
						dr[1]="between 2501 and 5000";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="SG$5001以上";
						dr[1]=">5000";
						tb.Rows.Add(dr);
					}
						//日本语言
					else if(ckothers.Value=="jp")
					{
						dr[0]="---所有价格---";
						dr[1]="all";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="￥300元以下";
						dr[1]="<301";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="￥301--500元";
						dr[1]="between 301 and 500";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="￥501--1000元";
						dr[1]="between 501 and 1000";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="￥1001--2500元";
						dr[1]="between 1001 and 2500";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="￥2501--5000元";
						dr[1]="between 2501 and 5000";
						tb.Rows.Add(dr);
						dr=tb.NewRow();
						dr[0]="￥5001以上";
						dr[1]=">5000";
						tb.Rows.Add(dr);
					}
						
				}
				//加载绑定		
				this.dp2.DataSource=tb;
				this.dp2.DataTextField="keys";
				this.dp2.DataValueField="values";
				this.dp2.DataBind();
				//下拉框2绑定
				string strs="select name from bigkind where lge='中文'";
				DataSet ds=dataAccess.dbbind(strs);
				// The placeholder is added last and then selected by index Count-1; with five
				// categories there are six items and index 5 is chosen.
				DataRow drs=ds.Tables["mytable"].NewRow();
				drs["name"]="---所有分类---";
				ds.Tables["mytable"].Rows.Add(drs);
				this.bigkind.DataSource=ds.Tables["mytable"].DefaultView;
				this.bigkind.DataTextField="name";
				this.bigkind.DataValueField="name";
				this.bigkind.DataBind();
				bigkind.SelectedIndex=bigkind.Items.Count-1;

				//本站记数的登录者
				HttpCookie ck=new HttpCookie("www.solnenor.com/identy");
				// A new GUID is made on each first load and stored in both the cookie and
				// Session["guid"], so the two carry the same value for this visit.
				Guid guid=Guid.NewGuid();
				//采用时间进行验证，限制用户登录时间为1小时；
				DateTime dt=DateTime.Now.AddHours(1);
				ck.Expires=dt;
				ck.Value=guid.ToString();
				Response.Cookies.Add (ck);
				//会话登陆跟随
				Session["guid"]=guid.ToString();

			}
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
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.ImageButton3.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton3_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		//会员登陆事件
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string sql="select * from userinfo where mail=@mail and pasw=@pasw";
			// Same credential query as balance1 but with no verification code; success goes to
			// usermanage and failure to userin.
			if(this.dataAccess.datareader(sql,new SqlParameter("@mail",this.mail.Value),new SqlParameter("@pasw",this.pasw.Value)))
			{
				//session验证用户会话
				Session["mail"]=this.mail.Value;
				Response.Redirect ("usermanage.aspx");
			}
			else
			{
				Response.Redirect ("userin.aspx");	
			}
		}
		//会员注册事件
		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect ("reg.aspx");
		}
		//搜索事件
		private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// An empty keyword does nothing: no session key changes and there is no redirect; a
			// keyword of spaces still counts as non-empty.
			if(this.fkey.Value!="")
			{
				// The placeholder text maps to "all", which frst treats as no kind filter; real
				// category names are stored as displayed.
				if(this.bigkind.SelectedItem.Text!="---所有分类---")
					Session["kindsql"]=this.bigkind.SelectedItem.Text;
				else
					Session["kindsql"]="all";
				// The value is the SQL fragment from tb, e.g. "between 501 and 1000", or "all".
				Session["pricesql"]=this.dp2.SelectedItem.Value;
				Session["keysql"]=this.fkey.Value;
				// frst needs all three keys; a missing keysql sends it back here.
				Response.Redirect ("frst.aspx");
				
			}
		}
	}
}
