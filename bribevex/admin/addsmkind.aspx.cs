/*
 * Manages the second-level kinds that belong to one first-level kind. Page_Load reads the parent
 * id from the "getid" request value, looks up that parent's name, and on the first request lists
 * the matching smallkind rows in dg1. The grid's edit, cancel, update and delete handlers each
 * change EditItemIndex or a row, then call binddata to rebuild the grid. Submit1 inserts a new row
 * tied to getbigid. ASP.NET raises Load before postback events, so getbigid is always set before
 * any handler builds SQL with it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace bribevex.admin
{
	public class addsmkind : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid dg1;
		public int getbigid;
		public string getbigname;
		DataAccess dataAccess=new DataAccess();
		protected System.Web.UI.HtmlControls.HtmlInputText t1;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.Label l1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing "getid" value makes ToString throw, and a non-numeric one makes int.Parse
			// throw, so the page cannot run without a numeric parent id.
			getbigid=int.Parse(Request["getid"].ToString());
			string s="select name from bigkind where id="+getbigid;
			getbigname=dataAccess.readout(s,0);
			// On postbacks the grid rebuilds from view state, and each handler rebinds after its
			// change.
			if(!this.Page.IsPostBack)
			{
				binddata();
			}
		}
		public void binddata()
		{
			string strsql="select * from smallkind where bigid="+getbigid;
			DataSet ds=dataAccess.dbbind(strsql);
			this.dg1.DataSource=ds.Tables["mytable"].DefaultView;
			this.dg1.DataBind(); 
		}
		protected void usersoft_Delete(Object sender,DataGridCommandEventArgs E)
		{
			// The unboxing cast only works when the grid's keys are boxed ints; any other key type
			// throws InvalidCastException.
			int MyID=(int)this.dg1.DataKeys[E.Item.ItemIndex];
			string MyStr="Delete smallkind WHERE id="+MyID;
			try{dataAccess.moddata(MyStr);}
			catch(Exception er){throw(er);}
			// Resetting the edit index before rebinding leaves no row in edit mode once the delete
			// is done.
			this.dg1.EditItemIndex=-1;
			this.binddata();
		}
		protected void usersoft_Edit(Object sender,DataGridCommandEventArgs E)
		{
			this.dg1.EditItemIndex=E.Item.ItemIndex;
			this.binddata();
		}
		protected void usersoft_Cancel(Object sender,DataGridCommandEventArgs E)
		{
			this.dg1.EditItemIndex=-1;
			this.binddata();
		}
		protected void usersoft_Update(Object sender,DataGridCommandEventArgs E)
		{
			int MyID=(int)this.dg1.DataKeys[E.Item.ItemIndex];
			// In edit mode the first cell's first control is the TextBox holding the new name.
			string bigkindname=((System.Web.UI.WebControls.TextBox)E.Item.Cells[0].Controls[0]).Text;
			// Doubling each quote keeps the name inside the SQL string literal, so O'Neil is
			// stored as O'Neil.
			string MyStr="update smallkind set kindname='"+bigkindname.Replace("'","''")+"' WHERE id="+MyID;
			try{dataAccess.moddata(MyStr);}
			catch(Exception er){throw(er);}
			this.dg1.EditItemIndex=-1;
			this.binddata();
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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			// Empty input does nothing and leaves the label as it was.
			if(t1.Value!="")
			{
				try
				{
					// Values are given in column order, the name first and then the parent id.
					string txtsql="insert into smallkind values('"+t1.Value.Replace("'","''")+"','"+getbigid+"')";
					dataAccess.moddata(txtsql);
					l1.Text="成功添加";
					binddata();
				}
				catch
				{
					// Any failure from the insert or the rebind lands here with the same message.
					l1.Text="添加失败，名称重复或数据库未打开";
				}
			}
		}
	}
}
