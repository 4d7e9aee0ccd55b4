/*
 * Shows one product and lets the user add it to the cart. On the first request, Page_Load reads
 * the product's row by the id query value. It fills the text fields and image URLs, binds the
 * category list with an extra default entry, and binds StyleList when the row's istyle value is
 * "1". The cookie value then selects a currency branch, which sets getprice from one price column
 * and fills PriceList with price-range options. The id is also kept in ViewState, so that
 * ImageButton3_Click can add the product to temporder for Session["guid"] and redirect to
 * shopping.aspx.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace bribevex
{
	public class waredetail : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl Layer1;
		protected System.Web.UI.WebControls.Image BigPicture;
		protected System.Web.UI.WebControls.DropDownList bigkind;
		protected System.Web.UI.WebControls.DropDownList PriceList;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.Image SmallPicture;
		protected System.Web.UI.WebControls.ImageButton ImageButton3;
		protected System.Web.UI.WebControls.DataList StyleList;
		private DataAccess dataAccess=new DataAccess();
		public string getname;
		public string getkind;
		public string getspec;
		public string getprice;

		public string getintro;
		/// <summary>
		/// Static, so one value is shared by every request to this page in the application, and
		/// each first load overwrites it.
		/// </summary>
		public static string getid;

		/// <summary>
		/// Doubles single quotes so the value cannot end the quoted SQL literal it is placed in:
		/// "a'b" becomes "a''b". Null stays null, and a null concatenates into the query as an
		/// empty string.
		/// </summary>
		private static string escapesql(string value)
		{
			if(value==null)
				return null;
			return value.Replace("'","''");
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Only the first request loads data. On postbacks the bound controls keep their items
			// through view state, and the click handler reads the id back from ViewState.
			if (!Page.IsPostBack)
			{
				string wareid=Request["id"].ToString();
				getid=wareid;
				ViewState["wareid"]=wareid;
				// The column order fixes the GetValue indexes used below: 0 name, 1 kind, 2 spec,
				// 3 price, 4 priceus, 5 priceeu, 6 pricetw, 7 pricehk, 8 pricexgp, 9 pricejp, 10
				// intro, 11 smallpic, 12 bigpic, 13 istyle.
				string selectsql="select name,kind,spec,price,priceus,priceeu,pricetw,pricehk,pricexgp,pricejp,intro,smallpic,bigpic,istyle from ware where wareid='"+escapesql(wareid)+"'";
				System.Data.SqlClient.SqlDataReader mywarereader;
				// The reader stays open until the Close after the cookie branches, because those
				// branches still read price columns from it.
				mywarereader=dataAccess.readrow(selectsql);
				getname=mywarereader.GetValue(0).ToString();
				getkind=mywarereader.GetValue(1).ToString();
				getspec=mywarereader.GetValue(2).ToString();
				
				getintro=mywarereader.GetValue(10).ToString();
				// Stored picture paths are relative to the admin folder, so "a.jpg" becomes
				// "admin/a.jpg".
				SmallPicture.ImageUrl="admin/"+mywarereader.GetValue(11).ToString();
				BigPicture.ImageUrl="admin/"+mywarereader.GetValue(12).ToString();
				string kindsql="select name from bigkind where lge='中文'";
				DataSet mykind=dataAccess.dbbind(kindsql);
				// Adds the default entry as the last row. Its name serves as both text and value,
				// so setting SelectedValue to the same string shows it first.
				DataRow kindrows=mykind.Tables["mytable"].NewRow();
				kindrows["name"]="---所有分类---";
				mykind.Tables["mytable"].Rows.Add(kindrows);
				bigkind.DataSource=mykind.Tables["mytable"].DefaultView;
				bigkind.DataTextField="name";
				bigkind.DataValueField="name";
				bigkind.DataBind();
				bigkind.SelectedValue="---所有分类---";
				// The subquery maps the textual wareid to ware's id column, which otherstyle
				// refers to. When istyle is not "1", StyleList is left unbound.
				if(mywarereader.GetValue(13).ToString()=="1")
				{
					string ssql="select * from otherstyle where wareid=(select id from ware where wareid='"+escapesql(wareid)+"')";
					DataSet mys=dataAccess.dbbind(ssql);
					StyleList.DataSource=mys.Tables["mytable"].DefaultView;
					StyleList.DataBind();
				}
				HttpCookie mycook;
				mycook=Request.Cookies["www.solnenor.com/page"];
				// keys holds the label shown in PriceList and values holds a condition fragment
				// for that price range.
				DataTable dt=new DataTable();
				dt.Columns.Add("keys",typeof(string));
				dt.Columns.Add("values",typeof(string));
				// This row is created before the branches, and each branch fills it first with the
				// "all" entry.
				DataRow dr=dt.NewRow();

				
				if(mycook==null)
				{
					// Response.Redirect with one argument ends the response by throwing
					// ThreadAbortException, so none of the code after it runs.
					Response.Redirect("index1.aspx");
				}
					
				else if(mycook.Value=="chinese")
				{
						// getprice is the session's symbol followed by the column value, so "￥"
						// plus "299.00" gives "￥299.00". The column differs per branch: chinese 3,
						// hongk 7, taiwan 6, usa 4, uro 5, sigapo 8, jp 9.
						getprice=Session["cionkindl"]+mywarereader.GetValue(3).ToString();
						dr[0]="---所有价格---";
						dr[1]="all";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="￥300元以下";
						// "<301" matches the label for 300 and below. The between fragments are
						// inclusive at both ends, so 500 falls in "between 301 and 500" and 5001
						// falls in ">5000".
						dr[1]="<301";
						dt.Rows.Add(dr);
						
						dr=dt.NewRow();
						dr[0]="￥301--500元";
						dr[1]="between 301 and 500";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="￥501--1000元";
						dr[1]="between 501 and 1000";
						dt.Rows.Add(dr);
						
						dr=dt.NewRow();
						dr[0]="￥1001--2500元";
						dr[1]="between 1001 and 2500";
						dt.Rows.Add(dr);

						dr=dt.NewRow();
						dr[0]="￥2501--5000元";
						dr[1]="between 2501 and 5000";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="￥5001以上";
						dr[1]=">5000";
						dt.Rows.Add(dr);

					
					}
					else if(mycook.Value=="hongk")
					{
						getprice=Session["cionkindl"]+mywarereader.GetValue(7).ToString();
						dr[0]="---所有价格---";
						dr[1]="all";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="HK$300元以下";
						dr[1]="<301";
						dt.Rows.Add(dr);
						
						dr=dt.NewRow();
						dr[0]="HK$301--500元";
						dr[1]="between 301 and 500";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="HK$501--1000元";
						dr[1]="between 501 and 1000";
						dt.Rows.Add(dr);
						
						dr=dt.NewRow();
						dr[0]="HK$1001--2500元";
						dr[1]="between 1001 and 2500";
						dt.Rows.Add(dr);

						dr=dt.NewRow();
						dr[0]="HK$2501--5000元";
						dr[1]="between 2501 and 5000";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="HK$5001以上";
						dr[1]=">5000";
						dt.Rows.Add(dr);
					
					}
					else if(mycook.Value=="taiwan")
					{
						getprice=Session["cionkindl"]+mywarereader.GetValue(6).ToString();
						dr[0]="---所有价格---";
						dr[1]="all";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="NT$300元以下";
						dr[1]="<301";
						dt.Rows.Add(dr);
						
						dr=dt.NewRow();
						dr[0]="NT$301--500元";
						dr[1]="between 301 and 500";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="NT$501--1000元";
						dr[1]="between 501 and 1000";
						dt.Rows.Add(dr);
						
						dr=dt.NewRow();
						dr[0]="NT$1001--2500元";
						dr[1]="between 1001 and 2500";
						dt.Rows.Add(dr);

						dr=dt.NewRow();
						dr[0]="NT$2501--5000元";
						dr[1]="between 2501 and 5000";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="NT$5001以上";
						dr[1]=">5000";
						dt.Rows.Add(dr);
						
					}
					else if(mycook.Value=="usa")
					{
						getprice=Session["cionkindl"]+mywarereader.GetValue(4).ToString();
						dr[0]="---所有价格---";
						dr[1]="all";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="$300元以下";
						dr[1]="<301";
						dt.Rows.Add(dr);
						
						dr=dt.NewRow();
						dr[0]="$301--500元";
						dr[1]="between 301 and 500";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="$501--1000元";
						dr[1]="between 501 and 1000";
						dt.Rows.Add(dr);
						
						dr=dt.NewRow();
						dr[0]="$1001--2500元";
						dr[1]="between 1001 and 2500";
						dt.Rows.Add(dr);

						dr=dt.NewRow();
						dr[0]="$2501--5000元";
						dr[1]="between 2501 and 5000";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="$5001以上";
						dr[1]=">5000";
						dt.Rows.Add(dr);
						
					}else if(mycook.Value=="uro")
					{
						getprice=Session["cionkindl"]+mywarereader.GetValue(5).ToString();
						dr[0]="---所有价格---";
						dr[1]="all";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="€300元以下";
						dr[1]="<301";
						dt.Rows.Add(dr);
						
						dr=dt.NewRow();
						dr[0]="€301--500元";
						dr[1]="between 301 and 500";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="€501--1000元";
						dr[1]="between 501 and 1000";
						dt.Rows.Add(dr);
						
						dr=dt.NewRow();
						dr[0]="€1001--2500元";
						dr[1]="between 1001 and 2500";
						dt.Rows.Add(dr);

						dr=dt.NewRow();
						dr[0]="€2501--5000元";
						dr[1]="between 2501 and 5000";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="€5001以上";
						dr[1]=">5000";
						dt.Rows.Add(dr);
						
					}else if(mycook.Value=="sigapo")
					{
						// This branch alone calls ToString on the session value; the other
						// branches concatenate the object directly.
						getprice=Session["cionkindl"].ToString()+mywarereader.GetValue(8).ToString();
                        dr[0]="---所有价格---";
                        dr[1]="all";
                        dt.Rows.Add(dr);

                        dr = dt.NewRow();
                        dr[0] = "SG$300元以下";
                        dr[1] = "<301";
                        dt.Rows.Add(dr);

                        dr = dt.NewRow();
                        dr[0] = "SG$301--500元";
                        dr[1] = "between 301 and 500";
                        dt.Rows.Add(dr);

                        dr = dt.NewRow();
                        dr[0] = "SG$501--1000元";
                        dr[1] = "between 501 and 1000";
                        dt.Rows.Add(dr);

                        dr = dt.NewRow();
                        dr[0] = "SG$1001--2500元";
                        dr[1] = "between 1001 and 2500";
                        dt.Rows.Add(dr);

                        dr = dt.NewRow();
                        dr[0] = "SG$2501--5000元";
                        dr[1] = "between 2501 and 5000";
                        dt.Rows.Add(dr);

                        dr = dt.NewRow();
                        dr[0] = "SG$5001以上";
                        dr[1] = ">5000";
                        dt.Rows.Add(dr);
						
					}else if(mycook.Value=="jp")
					{
						getprice=Session["cionkindl"]+mywarereader.GetValue(9).ToString();
						dr[0]="---所有价格---";
						dr[1]="all";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="￥300元以下";
						dr[1]="<301";
						dt.Rows.Add(dr);
						
						dr=dt.NewRow();
						dr[0]="￥301--500元";
						dr[1]="between 301 and 500";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="￥501--1000元";
						dr[1]="between 501 and 1000";
						dt.Rows.Add(dr);
						
						dr=dt.NewRow();
						dr[0]="￥1001--2500元";
						dr[1]="between 1001 and 2500";
						dt.Rows.Add(dr);

						dr=dt.NewRow();
						dr[0]="￥2501--5000元";
						dr[1]="between 2501 and 5000";
						dt.Rows.Add(dr);
					
						dr=dt.NewRow();
						dr[0]="￥5001以上";
						dr[1]=">5000";
						dt.Rows.Add(dr);
						
					}
					// If the cookie matches no branch, dt stays empty, PriceList binds no items
					// and getprice stays null.
					mywarereader.Close();
				
					PriceList.DataSource=dt;
					PriceList.DataTextField="keys";
					PriceList.DataValueField="values";
					PriceList.DataBind();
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
			this.ImageButton3.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton3_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Taken from ViewState, because on this postback Page_Load skipped the block that read
			// Request["id"].
			string wareid=(string)ViewState["wareid"];
			// This positional insert relies on temporder's column order. It writes the ware id,
			// quantity 1, the session guid and 'no', and each click runs one insert.
			string insertsql="insert into temporder values('"+escapesql(wareid)+"',"+1+",'"+escapesql(Session["guid"].ToString())+"','no')";
			dataAccess.moddata(insertsql);
			// shopping.aspx then lists orderview rows for the same Session["guid"].
			Response.Redirect("shopping.aspx");
		}
	}
}
