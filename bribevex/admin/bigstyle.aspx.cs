/*
 * Maintains the first-level kinds. On the first request every bigkind row is listed in dg1.
 * Submit1 adds a row from t1 and the text selected in lge. The grid handlers put a row into edit
 * mode, update its name or delete it. After each change the edit row is reset and binddata reloads
 * the whole table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace bribevex.admin
{
	public class bigstyle : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid dg1;
		DataAccess dataAccess=new DataAccess();
		protected System.Web.UI.HtmlControls.HtmlInputText t1;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.Label l1;
		protected System.Web.UI.WebControls.DropDownList lge;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Postbacks restore the grid from view state, so a rebind happens only after a change.
			if(!this.Page.IsPostBack)
			{
				binddata();
			}
		}
		public void binddata()
		{
			string strsql="select * from bigkind ";
			DataSet ds=dataAccess.dbbind(strsql);
			this.dg1.DataSource=ds.Tables["mytable"].DefaultView;
			this.dg1.DataBind(); 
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
			if(t1.Value!="")
			{
				try
				{
					// Values are given in column order, the name from t1 and then lge's selected
					// text, both with quotes doubled.
					string txtsql="insert into bigkind values('"+t1.Value.Replace("'","''")+"','"+lge.SelectedItem.Text.Replace("'","''")+"')";
					dataAccess.moddata(txtsql);
					l1.Text="成功添加";
					binddata();
				}
				catch
				{
					// Errors from either the insert or the rebind show this one message.
					l1.Text="添加失败，名称重复或数据库未打开";
				}
			}
		}
		protected void usersoft_Delete(Object sender,DataGridCommandEventArgs E)
		{
			// The cast needs the key to be a boxed int, or it throws.
			int MyID=(int)this.dg1.DataKeys[E.Item.ItemIndex];
			string MyStr="Delete bigkind WHERE id="+MyID;
			try{dataAccess.moddata(MyStr);}
			catch(Exception er){throw(er);}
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
			// The edited name is the TextBox in the first cell while the row is in edit mode.
			string bigkindname=((System.Web.UI.WebControls.TextBox)E.Item.Cells[0].Controls[0]).Text;
			string MyStr="update bigkind set name='"+bigkindname.Replace("'","''")+"' WHERE id="+MyID;
			try{dataAccess.moddata(MyStr);}
			catch(Exception er){throw(er);}
			// Clearing the edit index before rebinding returns the grid to display mode.
			this.dg1.EditItemIndex=-1;
			this.binddata();
		}
	}
}
