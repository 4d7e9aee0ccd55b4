/*
 * Recomputes the stored article counters from the article rows themselves, on an admin page shown
 * only to super administrators. Page_Load builds myConst, which Submit_OnClick later reads for its
 * connection string, and hides the page for every other user. On submit, one connection and one
 * command are reused to recount per class, per subclass, per topic and site-wide. Each count is
 * written back with an update, and the outcome is reported through myLabel.
 */
namespace Article.Admin
{
	using System;
	using System.Data;
	using System.Collections;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Web.UI.HtmlControls;

	using System.Data.OleDb;
	using Talradex;

	public class ResetNum:BasePage
	{
		public Label myLabel;
		public HtmlForm MyForm;

		public void Page_Load(Object sender, EventArgs E)
		{
			// myConst must be set here because Submit_OnClick takes its connection string from it.
			this.myConst=new Talradex.Consts.MyConst(MapPath(""));
			Talradex.Users.Users user=NewUser();
			// Other users still get the request, but nothing on the page is rendered.
			if(user.Class!=Talradex_Admin_Class.SuperAdmin)	
				this.Page.Visible=false;
		}

		

		public void Submit_OnClick(Object sender, EventArgs E)
		{
			if (this.Page.IsPostBack)
			{
				string sql; 
				// All IDs are read and the reader is closed before any count runs, since the same
				// command and connection carry every later query.
				ArrayList IDs=new ArrayList();
				sql="select classid from Aclass";
				int c;
				OleDbConnection Conn=new OleDbConnection(this.myConst.ConnString);
				OleDbCommand MyCommand=new OleDbCommand(sql,Conn);
				try
				{
					Conn.Open();
					OleDbDataReader MyDataReader;	
					MyDataReader=MyCommand.ExecuteReader();
					while(MyDataReader.Read())
					{
						IDs.Add(MyDataReader.GetInt32(0));
					}
					MyDataReader.Close();
					for(int i=0;i<IDs.Count;i++)
					{
						// Each class gets three counters: articles with imgnews 0 go to
						// articleNum, those with nonzero imgnews go to imgnewsNum, and topics in
						// the class go to topicNum. For example, 5 plain and 2 image articles give
						// articleNum 5 and imgnewsNum 2.
						MyCommand.CommandText="select count(*) from article where imgnews=0 and classID="+IDs[i];
						MyDataReader=MyCommand.ExecuteReader();
						// count(*) always returns one row, so the result of Read is not checked.
						MyDataReader.Read();
						c=MyDataReader.GetInt32(0);
						MyDataReader.Close();
						MyCommand.CommandText="update Aclass set articleNum="+c+" where classID="+IDs[i];
						MyCommand.ExecuteNonQuery();
						MyCommand.CommandText="select count(*) from article where imgnews<>0 and classID="+IDs[i];
						MyDataReader=MyCommand.ExecuteReader();
						MyDataReader.Read();
						c=MyDataReader.GetInt32(0);
						MyDataReader.Close();
						MyCommand.CommandText="update Aclass set imgnewsNum="+c+" where classID="+IDs[i];
						MyCommand.ExecuteNonQuery();
						MyCommand.CommandText="select count(*) from Atopic where classID="+IDs[i];
						MyDataReader=MyCommand.ExecuteReader();
						MyDataReader.Read();
						c=MyDataReader.GetInt32(0);
						MyDataReader.Close();
						MyCommand.CommandText="update Aclass set topicNum="+c+" where classID="+IDs[i];
						MyCommand.ExecuteNonQuery();
					}
				
					IDs.Clear();
					MyCommand.CommandText="select NclassID from ANclass";
					MyDataReader=MyCommand.ExecuteReader();
					while(MyDataReader.Read())
					{
						IDs.Add(MyDataReader.GetInt32(0));
					}
					MyDataReader.Close();
					for(int i=0;i<IDs.Count;i++)
					{
						// Subclass counters include only articles whose imgnews is 0.
						MyCommand.CommandText="select count(*) from article where imgnews=0 and NclassID="+IDs[i];
						MyDataReader=MyCommand.ExecuteReader();
						MyDataReader.Read();
						c=MyDataReader.GetInt32(0);
						MyDataReader.Close();
						MyCommand.CommandText="update ANclass set NarticleNum="+c+" where NclassID="+IDs[i];
						MyCommand.ExecuteNonQuery();
					}

					IDs.Clear();
					MyCommand.CommandText="select topicID from Atopic";
					MyDataReader=MyCommand.ExecuteReader();
					while(MyDataReader.Read())
					{
						IDs.Add(MyDataReader.GetInt32(0));
					}
					MyDataReader.Close();
					for(int i=0;i<IDs.Count;i++)
					{
						// Topic counts include every article, whatever its imgnews value.
						MyCommand.CommandText="select count(*) from article where topicID="+IDs[i];
						MyDataReader=MyCommand.ExecuteReader();
						MyDataReader.Read();
						c=MyDataReader.GetInt32(0);
						MyDataReader.Close();
						MyCommand.CommandText="update Atopic set newsNum="+c+" where topicID="+IDs[i];
						MyCommand.ExecuteNonQuery();
					}

					MyCommand.CommandText="select count(*) from article";
					MyDataReader=MyCommand.ExecuteReader();
					MyDataReader.Read();
					c=MyDataReader.GetInt32(0);
					MyDataReader.Close();
					// There is no where clause, so every row in const gets the same total.
					MyCommand.CommandText="update const set articleNum="+c;
					MyCommand.ExecuteNonQuery();

					MyCommand.CommandText="select count(*) from article where ImgNews<>0";
					MyDataReader=MyCommand.ExecuteReader();
					MyDataReader.Read();
					c=MyDataReader.GetInt32(0);
					MyDataReader.Close();
					MyCommand.CommandText="update const set imgNewsNum="+c;
					MyCommand.ExecuteNonQuery();


					Conn.Close();
					myLabel.Text="更新新闻数成功!";
				}
				catch
				{
					// Any exception hides the form and shows the error text. Updates that already
					// ran stay in place, because no transaction wraps them.
					MyForm.Visible=false;
					myLabel.Text="发生错误";
				}
				finally
				{
					// Close also runs here after success; closing a connection that is already
					// closed is allowed.
					Conn.Close();
					myLabel.Visible=true;
					myLabel.Style["text-align"]="center";
					myLabel.Style["padding-top"]="20px";
				}
			}

		}

	

	

		
	}
}
