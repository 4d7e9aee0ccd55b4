/*
 * Searches wares and lets an admin delete what it finds. On the first load findbig is filled with
 * every bigkind name, and findsmall with the smallkind names of the selected first-level kind.
 * Changing findbig refills findsmall. Submit1 builds a query over seeware from the ticked boxes,
 * where cb5 replaces every other condition with a text match on name or intro. The query is stored
 * in Session, so binddata and the delete handler reuse the same search on later postbacks. Before
 * any search that Session value is null.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace bribevex.admin
{
	public class findware : System.Web.UI.Page
	{
		DataAccess dataAccess=new DataAccess();
		/// <summary>
		/// The page object is created anew on each request, so the query must live in Session to
		/// survive between the search and a later delete.
		/// </summary>
		public string strsql { get { return (string)Session["findware"]; } set { Session["findware"]=value; } }
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox cb1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox cb2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox cb3;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox cb4;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox cb5;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.DropDownList findbig;
		protected System.Web.UI.WebControls.DropDownList findsmall;
		protected System.Web.UI.HtmlControls.HtmlInputText findid;
		protected System.Web.UI.HtmlControls.HtmlInputText inprice;
		protected System.Web.UI.HtmlControls.HtmlInputText outprice;
		protected System.Web.UI.HtmlControls.HtmlGenericControl P1;
		protected System.Web.UI.HtmlControls.HtmlInputText findmore;
		protected System.Web.UI.WebControls.DataGrid dg1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack)
			{
				// This local strsql hides the page's own, so filling the lists leaves the saved
				// search query untouched.
				string strsql="select name from bigkind";
				DataSet ds=dataAccess.dbbind(strsql);
				this.findbig.DataSource=ds.Tables["mytable"].DefaultView;
				this.findbig.DataTextField="name";
				this.findbig.DataValueField="name";
				this.findbig.DataBind();
				// When findbig is empty SelectedItem is null, and the exception is swallowed here,
				// which leaves findsmall empty.
				try
				{
					strsql="select id from bigkind where name='"+this.findbig.SelectedItem.Text.Replace("'","''")+"'";
					// The id comes back as text from column 0 of the first lookup and must parse
					// as an int.
					int id=int.Parse(dataAccess.readout(strsql,0));
					strsql="select kindname from smallkind where bigid="+id;
					ds=dataAccess.dbbind(strsql);
					this.findsmall.DataSource=ds.Tables["mytable"].DefaultView;
					this.findsmall.DataTextField="kindname";
					this.findsmall.DataValueField="kindname";
					this.findsmall.DataBind();
				}
				catch{}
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
			this.findbig.SelectedIndexChanged += new System.EventHandler(this.findbig_SelectedIndexChanged);
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			// flag records whether a condition has been added yet, so that every later condition
			// starts with " and ".
			bool flag=false;
			if(cb5.Checked==true)
			{
				// The term is wrapped in % on both sides, so "lamp" also matches "desk lamp set".
				strsql="select * from seeware where name like '%"+findmore.Value.Replace("'","''")+"%' or intro like'%"+findmore.Value.Replace("'","''")+"%'";
			}
			else
			{
				// The trailing space matters, because the check for "where " below relies on it
				// when no box is ticked.
				strsql="select * from seeware where ";
				if(cb1.Checked==true)
				{
					strsql+="bigname='"+findbig.SelectedItem.Text.Replace("'","''")+"'";
					flag=true;
				}
				if(cb2.Checked==true)
				{
					if(flag==true)
						strsql+=" and name='"+findsmall.SelectedItem.Text.Replace("'","''")+"'";
					else
						strsql+=" name='"+findsmall.SelectedItem.Text.Replace("'","''")+"'";
					flag=true;
				}
				if(cb3.Checked==true)
				{
					if(flag==true)
						strsql+=" and wareid='"+findid.Value.Replace("'","''")+"'";
					else
						strsql+=" wareid='"+findid.Value.Replace("'","''")+"'";
					flag=true;
				}
				decimal low,high;
				// Both bounds must parse as decimals; otherwise an alert is written and no search
				// runs.
				if(cb4.Checked==true && !(decimal.TryParse(inprice.Value,out low) && decimal.TryParse(outprice.Value,out high)))
				{
					Response.Write("<script>alert('请输入正确的价格！')</script>");
					return;
				}
				// Invariant formatting always writes "." as the decimal point. With cb1 ticked for
				// X and bounds 10 and 20, this gives "select * from seeware where bigname='X' and
				// price between 10 and 20", where both bounds are inclusive.
				if(cb4.Checked==true)
					if(flag==true)
						strsql+=" and price between "+decimal.Parse(inprice.Value).ToString(CultureInfo.InvariantCulture)+" and "+decimal.Parse(outprice.Value).ToString(CultureInfo.InvariantCulture)+"";
					else
						strsql+=" price between "+decimal.Parse(inprice.Value).ToString(CultureInfo.InvariantCulture)+" and "+decimal.Parse(outprice.Value).ToString(CultureInfo.InvariantCulture)+"";
				// no condition ticked lists every ware
				if(strsql.EndsWith("where "))
					strsql+="1=1";
			}
			// The query is kept in the session, so the delete handler can rebind the grid with the
			// same search.
			binddata();
		}
		public void binddata()
		{
			// This uses the query stored in Session, so it needs a search to have run first.
			DataSet ds=dataAccess.dbbind(strsql);
			this.dg1.DataSource=ds.Tables["mytable"].DefaultView;
			this.dg1.DataBind(); 
		}
		protected void usersoft_Delete(Object sender,DataGridCommandEventArgs E)
		{
			// Unlike the kind pages, the key is unboxed as decimal, and any other key type throws.
			decimal MyID=(decimal)this.dg1.DataKeys[E.Item.ItemIndex];
			string MyStr="Delete ware WHERE id="+MyID;
			try{dataAccess.moddata(MyStr);}
			catch(Exception er){throw(er);}
			this.dg1.EditItemIndex=-1;
			this.binddata();
		}

		/// <summary>
		/// Repeats the first-load lookup without a try block, so an unknown name or a failed parse
		/// throws here.
		/// </summary>
		private void findbig_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This local strsql hides the Session-backed property, so refilling the list keeps the
			// saved search.
			string strsql="select id from bigkind where name='"+this.findbig.SelectedItem.Text.Replace("'","''")+"'";
			int id=int.Parse(dataAccess.readout(strsql,0));
			strsql="select kindname from smallkind where bigid="+id;
			DataSet ds=dataAccess.dbbind(strsql);
			this.findsmall.DataSource=ds.Tables["mytable"].DefaultView;
			this.findsmall.DataTextField="kindname";
			this.findsmall.DataValueField="kindname";
			this.findsmall.DataBind();
		}
	}
}
