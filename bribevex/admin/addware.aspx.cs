/*
 * Admin web form that adds one ware record together with its pictures. On the first request
 * Page_Load fills three pairs of category lists, one pair each for bigkind rows whose lge is '中文',
 * '英文' and '日文'. Each of the three bigkind_SelectedIndexChanged handlers refills its paired small
 * list from the smallkind rows of the chosen big kind. Button1_Click takes the next id after the
 * highest ware id and inserts one ware row built from the form fields. It then saves the first
 * three uploaded files under big/, small/ and mini/, and when isother is checked adds otherstyle
 * rows with pictures under style/. All SQL is built as text, with sqlstr and sqlnum shaping each
 * value before it is joined in.
 */
namespace bribevex.admin
{
	using System;
	using System.Data;
	using System.Globalization;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// The protected fields are the page's server controls, matched to the markup by their IDs;
	/// text boxes are read through Value and drop-down lists through SelectedItem.Text.
	/// </summary>
	public class addware : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlInputFile bigpic;//定义上传到服务器的文件名
		protected System.Web.UI.HtmlControls.HtmlInputFile smallpic;
		protected System.Web.UI.HtmlControls.HtmlInputFile minipic;
		protected System.Web.UI.HtmlControls.HtmlInputText wareid;
		protected System.Web.UI.HtmlControls.HtmlInputText name;
		protected System.Web.UI.HtmlControls.HtmlInputText spec;
		protected System.Web.UI.HtmlControls.HtmlInputText inappend;
		protected System.Web.UI.HtmlControls.HtmlInputText inappendrmb;
		protected System.Web.UI.HtmlControls.HtmlInputText inappendus;
		protected System.Web.UI.HtmlControls.HtmlInputText inappendeu;
		protected System.Web.UI.HtmlControls.HtmlInputText inappendtw;
		protected System.Web.UI.HtmlControls.HtmlInputText inappendhk;
		protected System.Web.UI.HtmlControls.HtmlInputText inappendxgp;
		protected System.Web.UI.HtmlControls.HtmlInputText inappendjp;
		protected System.Web.UI.HtmlControls.HtmlInputText inappendcn;
		protected System.Web.UI.HtmlControls.HtmlInputText inappendau;
		protected System.Web.UI.HtmlControls.HtmlInputText inappendegl;
		protected System.Web.UI.HtmlControls.HtmlInputText outappend;
		protected System.Web.UI.HtmlControls.HtmlInputText eoutappend;
		protected System.Web.UI.HtmlControls.HtmlInputText joutappend;
		protected System.Web.UI.HtmlControls.HtmlInputText outappendrmb;
		protected System.Web.UI.HtmlControls.HtmlInputText ename;
		protected System.Web.UI.HtmlControls.HtmlInputText espec;
		protected System.Web.UI.HtmlControls.HtmlInputText einappend;
		protected System.Web.UI.HtmlControls.HtmlInputText jinappend;
		protected System.Web.UI.HtmlControls.HtmlInputText jspec;
		protected System.Web.UI.HtmlControls.HtmlInputText jname;
		protected System.Web.UI.HtmlControls.HtmlInputText outappendus;
		protected System.Web.UI.HtmlControls.HtmlInputText outappendeu;
		protected System.Web.UI.HtmlControls.HtmlInputText outappendtw;
		protected System.Web.UI.HtmlControls.HtmlInputText outappendhk;
		protected System.Web.UI.HtmlControls.HtmlInputText outappendxgp;
		protected System.Web.UI.HtmlControls.HtmlInputText outappendjp;
		protected System.Web.UI.HtmlControls.HtmlInputText outappendcn;
		protected System.Web.UI.HtmlControls.HtmlInputText outappendau;
		protected System.Web.UI.HtmlControls.HtmlInputText outappendegl;
		protected System.Web.UI.HtmlControls.HtmlTextArea intro;
		protected System.Web.UI.HtmlControls.HtmlTextArea eintro;
		protected System.Web.UI.HtmlControls.HtmlTextArea jintro;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox isother;
		protected System.Web.UI.HtmlControls.HtmlInputFile StyleFile1;
		protected System.Web.UI.HtmlControls.HtmlInputText introsty1;
		protected System.Web.UI.HtmlControls.HtmlInputText eintrosty1;
		protected System.Web.UI.HtmlControls.HtmlInputText jintrosty1;
		protected System.Web.UI.HtmlControls.HtmlInputText jintrosty2;
		protected System.Web.UI.HtmlControls.HtmlInputText eintrosty2;
		protected System.Web.UI.HtmlControls.HtmlInputText introsty2;
		protected System.Web.UI.HtmlControls.HtmlInputFile StyleFile3;
		protected System.Web.UI.HtmlControls.HtmlInputText introsty3;
		protected System.Web.UI.HtmlControls.HtmlInputText eintrosty3;
		protected System.Web.UI.HtmlControls.HtmlInputText jintrosty3;
		protected System.Web.UI.HtmlControls.HtmlInputText jintrosty4;
		protected System.Web.UI.HtmlControls.HtmlInputText eintrosty4;
		protected System.Web.UI.HtmlControls.HtmlInputFile StyleFile4;
		protected System.Web.UI.HtmlControls.HtmlInputText introsty4;
		protected System.Web.UI.HtmlControls.HtmlInputFile StyleFile5;
		protected System.Web.UI.HtmlControls.HtmlInputText eintrosty5;
		protected System.Web.UI.HtmlControls.HtmlInputText jintrosty5;
		protected System.Web.UI.HtmlControls.HtmlInputText introsty5;
		protected System.Web.UI.HtmlControls.HtmlInputFile StyleFile6;
		protected System.Web.UI.HtmlControls.HtmlInputText eintrosty6;
		protected System.Web.UI.HtmlControls.HtmlInputText jintrosty6;
		protected System.Web.UI.HtmlControls.HtmlInputText jintrosty7;
		protected System.Web.UI.HtmlControls.HtmlInputText eintrosty7;
		protected System.Web.UI.HtmlControls.HtmlInputFile StyleFile7;
		protected System.Web.UI.HtmlControls.HtmlInputText introsty7;
		protected System.Web.UI.HtmlControls.HtmlInputText rmb;
		protected System.Web.UI.HtmlControls.HtmlInputText us;
		protected System.Web.UI.HtmlControls.HtmlInputText eu;
		protected System.Web.UI.HtmlControls.HtmlInputText tw;
		protected System.Web.UI.HtmlControls.HtmlInputText hk;
		protected System.Web.UI.HtmlControls.HtmlInputText xgp;
		protected System.Web.UI.HtmlControls.HtmlInputText jp;
		protected System.Web.UI.HtmlControls.HtmlInputText cn;
		protected System.Web.UI.HtmlControls.HtmlInputText au;
		protected System.Web.UI.HtmlControls.HtmlInputText egl;
	
		/// <summary>
		/// Lists with no prefix, with an e prefix and with a j prefix are bound in Page_Load from
		/// bigkind rows whose lge is '中文', '英文' and '日文' respectively, each with its own small
		/// list.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList bigkind;
		protected System.Web.UI.WebControls.DropDownList smallkind;
		protected System.Web.UI.WebControls.DropDownList ebigkind;
		protected System.Web.UI.WebControls.DropDownList esmallkind;
		protected System.Web.UI.WebControls.DropDownList jbigkind;
		protected System.Web.UI.WebControls.DropDownList jsmallkind;
		protected System.Web.UI.WebControls.DropDownList status;
		protected System.Web.UI.WebControls.DropDownList estatus;
		protected System.Web.UI.WebControls.DropDownList jstatus;
		protected System.Web.UI.HtmlControls.HtmlInputText introsty6;
		protected System.Web.UI.HtmlControls.HtmlInputFile StyleFile2;
        /// <summary>
        /// One DataAccess per page object serves every query here: dbbind results are read from a
        /// table named "mytable", the result of readout is parsed as an int, and moddata runs the
        /// inserts.
        /// </summary>
        DataAccess dataAccess=new DataAccess(); 
		/// <summary>
		/// Filling happens only when the page is not a postback, because rebinding a list on every
		/// postback would reset the selection the user made.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{
				// Each language block binds the big list first, then uses its SelectedItem, which
				// is the first item right after binding, to find the id for the small list.
				string SQLEC = "select name from bigkind where lge='中文'";
            					
				DataSet ds;
				int s;
				ds=dataAccess.dbbind(SQLEC);
				bigkind.DataSource=ds.Tables["mytable"].DefaultView;
				bigkind.DataTextField="name";
				bigkind.DataValueField="name";
				bigkind.DataBind();

				// If the big list is empty, SelectedItem is null and the lookup throws; the empty
				// catch then leaves the small list unbound, as it does when the id query or
				// int.Parse fails.
				try
				{
					// sqlstr doubles any quote in the category name, so a name like O'Neil is sent
					// as O''Neil inside the literal.
					SQLEC= "select id from bigkind where name='" + sqlstr(bigkind.SelectedItem.Text)+"'";
					s=int.Parse(dataAccess.readout(SQLEC,0));
					// s is already an int, so it is joined without quotes.
					SQLEC = "select kindname from smallkind where bigid=" + s;
					ds=dataAccess.dbbind(SQLEC);
					smallkind.DataSource=ds.Tables["mytable"].DefaultView;
					smallkind.DataTextField="kindname";
					smallkind.DataValueField="kindname";
					smallkind.DataBind();
				}
				catch
				{}
                // Same two steps as above for the '英文' lists, with the same empty catch around the
                // small list.
                SQLEC = "select name from bigkind where lge='英文'";
            					
				ds=dataAccess.dbbind(SQLEC);
				ebigkind.DataSource=ds.Tables["mytable"].DefaultView;
				ebigkind.DataTextField="name";
				ebigkind.DataValueField="name";
				ebigkind.DataBind();

				try
				{
					SQLEC= "select id from bigkind where name='" + sqlstr(ebigkind.SelectedItem.Text)+"'";
					s=int.Parse(dataAccess.readout(SQLEC,0));
					SQLEC = "select kindname from smallkind where bigid=" + s;
					ds=dataAccess.dbbind(SQLEC);
					esmallkind.DataSource=ds.Tables["mytable"].DefaultView;
					esmallkind.DataTextField="kindname";
					esmallkind.DataValueField="kindname";
					esmallkind.DataBind();
				}
				catch
				{}
                // Same two steps again for the '日文' lists.
                SQLEC = "select name from bigkind where lge='日文'";
            					
				ds=dataAccess.dbbind(SQLEC);
				jbigkind.DataSource=ds.Tables["mytable"].DefaultView;
				jbigkind.DataTextField="name";
				jbigkind.DataValueField="name";
				jbigkind.DataBind();
				try
				{
					SQLEC= "select id from bigkind where name='" + sqlstr(jbigkind.SelectedItem.Text)+"'";
					
					s=int.Parse(dataAccess.readout(SQLEC,0));
					SQLEC = "select kindname from smallkind where bigid=" + s;
					ds=dataAccess.dbbind(SQLEC);
					jsmallkind.DataSource=ds.Tables["mytable"].DefaultView;
					jsmallkind.DataTextField="kindname";
					jsmallkind.DataValueField="kindname";
					jsmallkind.DataBind();
				}
				catch
				{}
				
			}
		
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit so that every handler, Page_Load included,
		/// is attached before the Load event fires.
		/// </summary>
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
			this.bigkind.SelectedIndexChanged += new System.EventHandler(this.bigkind_SelectedIndexChanged);
			this.ebigkind.SelectedIndexChanged += new System.EventHandler(this.ebigkind_SelectedIndexChanged);
			this.jbigkind.SelectedIndexChanged += new System.EventHandler(this.jbigkind_SelectedIndexChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.name.ServerChange += new System.EventHandler(this.Text2_ServerChange);
			this.outappendus.ServerChange += new System.EventHandler(this.Text19_ServerChange);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void Text2_ServerChange(object sender, System.EventArgs e)
		{
		
		}
		
		/// <summary>
		/// Steps run in a fixed order: compute the id, insert the ware row, save the three main
		/// pictures, then handle style slots. Any exception at any step jumps to the outer catch
		/// and the error alert.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			try
				{
					// The next id is the highest ware id plus one, e.g. 41 gives 42; if reading or
					// parsing fails, numbering starts at 1.
					string SQLEC= "select  top 1 id from ware order by id desc";
					int wareid2;
					try
					{
						wareid2=int.Parse(dataAccess.readout(SQLEC,0))+1;
					}
					catch
					{
						wareid2=1;
					}

				
					// Picture paths are built from the computed number, e.g. 42 gives big/42.gif.
					// The same number names the files saved below, keys the otherstyle rows and is
					// written as the ware row's id.
					String bigpicpath="big/"+wareid2.ToString()+".gif";
					String smallpicpath="small/"+wareid2.ToString()+".gif";
					String minipicpath="mini/"+wareid2.ToString()+".gif";
					// isother2 is both stored in the ware row as '0' or '1' and checked later to
					// decide whether style slots are processed.
					String isother2="0";
					if(isother.Checked)
						isother2="1";
					// Values are positional with no column list, so their order must match the
					// ware table's columns. Text fields pass through sqlstr and are quoted;
					// numeric fields pass through sqlnum unquoted, so an empty or unparsable entry
					// is stored as NULL instead of failing the insert. getstr supplies the small
					// category when its list has items, else the big one. wareid2 is the last
					// value and the base of the three picture paths.
					SQLEC = "insert into ware values('" + bigpicpath + "','" + smallpicpath + "','" + minipicpath + "','" + sqlstr(wareid.Value) + "','" + sqlstr(name.Value) + "','" + sqlstr(ename.Value)+ "','" + sqlstr(jname.Value)+ "','" + sqlstr(getstr(smallkind,bigkind)) + "','" + sqlstr(getstr(esmallkind,ebigkind)) + "','" + sqlstr(getstr(jsmallkind,jbigkind)) + "','" + sqlstr(spec.Value) + "','" + sqlstr(espec.Value) + "','" + sqlstr(jspec.Value) + "','" + sqlstr(inappend.Value) + "','" +sqlstr(einappend.Value)  + "','"  +sqlstr(jinappend.Value) + "'," + sqlnum(inappendrmb.Value) + "," + sqlnum(inappendus.Value) + "," + sqlnum(inappendeu.Value) + "," + sqlnum(inappendtw.Value) + "," + sqlnum(inappendhk.Value) + "," + sqlnum(inappendxgp.Value) + "," + sqlnum(inappendjp.Value) + "," + sqlnum(inappendcn.Value) + "," + sqlnum(inappendau.Value) + "," + sqlnum(inappendegl.Value)+",'" + sqlstr(outappend.Value) + "','" +sqlstr(eoutappend.Value) + "','"  +sqlstr(joutappend.Value) + "'," + sqlnum(outappendrmb.Value) + "," + sqlnum(outappendus.Value) + "," + sqlnum(outappendeu.Value) + "," + sqlnum(outappendtw.Value) + "," + sqlnum(outappendhk.Value) + "," + sqlnum(outappendxgp.Value) + "," + sqlnum(outappendjp.Value) + "," + sqlnum(outappendcn.Value) + "," + sqlnum(outappendau.Value) + "," + sqlnum(outappendegl.Value)+ ",'" + sqlstr(intro.Value) + "','" + sqlstr(eintro.Value) + "','" + sqlstr(jintro.Value) + "','" + isother2 + "'," + sqlnum(rmb.Value) + "," + sqlnum(us.Value) + "," + sqlnum(eu.Value) + "," + sqlnum(tw.Value) + "," + sqlnum(hk.Value) + "," + sqlnum(xgp.Value) + "," + sqlnum(jp.Value) + "," + sqlnum(cn.Value) + "," + sqlnum(au.Value) + "," + sqlnum(egl.Value) + ",'" + sqlstr(status.SelectedItem.Text)  + "','" + sqlstr(estatus.SelectedItem.Text)  + "','" + sqlstr(jstatus.SelectedItem.Text)  + "'," + wareid2 + ")"; 
                    // The row is written before any file is saved, so an exception while saving
                    // reaches the outer catch after the row already exists.
                    dataAccess.moddata(SQLEC);
					
					
					// Uploaded files are taken by position: indexes 0 to 2 go to big/, small/ and
					// mini/, and indexes 3 to 9 are the style slots; asking for an index beyond
					// the posted files throws.
					HttpFileCollection files=HttpContext.Current.Request.Files;
					
					
					// MapPath resolves each folder relative to the requested page, so the saved
					// file sits where the relative path stored in the row points.
					for(int i=0;i<3;i++)
					{
						HttpPostedFile postFile = files[i];
						if (i==0)
                            postFile.SaveAs(HttpContext.Current.Request.MapPath("big/") + wareid2 + ".gif");
						else if (i==1)
                            postFile.SaveAs(HttpContext.Current.Request.MapPath("small/") + wareid2 + ".gif");
						else if(i==2)
							postFile.SaveAs(HttpContext.Current.Request.MapPath("mini/")+wareid2.ToString()+".gif");
					}
					if(isother2=="1")
					{
						
						// Seven style slots are read, indexes 3 through 9, only when isother was
						// checked.
						for(int j=3;j<10;j++)
						{
							HttpPostedFile postFile = files[j];
							
							//如果没有上传文件就跳过，越过这段代码
							if(postFile.FileName=="")
							{
								continue;
							}
							


							// scount turns the file index into a slot number from 1 to 7, e.g. j =
							// 3 gives slot 1 and j = 9 gives slot 7.
							int scount=j-2;

							// Skipped slots leave gaps in the numbering: uploads only in slots 2
							// and 5 for id 42 give style/42_2.gif and style/42_5.gif.
							string stypepath="style/"+wareid2+"_"+scount+".gif";
							string typeSQLEC="";
							// scount picks the matching introsty, eintrosty and jintrosty boxes;
							// each otherstyle row starts with the ware id, then the picture path
							// and the three texts.
							if(scount==1)
							{
								typeSQLEC="insert into otherstyle values("+wareid2+",'"+ stypepath +"','"+sqlstr(introsty1.Value)+"','"+sqlstr(eintrosty1.Value)+"','"+sqlstr(jintrosty1.Value)+"')";
							}
							else if(scount==2)
							{
								typeSQLEC="insert into otherstyle values("+wareid2+",'"+ stypepath +"','"+sqlstr(introsty2.Value)+"','"+sqlstr(eintrosty2.Value)+"','"+sqlstr(jintrosty2.Value) +"')";
							}
							else if(scount==3)
							{
								typeSQLEC="insert into otherstyle values("+wareid2+",'"+ stypepath +"','"+sqlstr(introsty3.Value)+"','"+sqlstr(eintrosty3.Value)+"','"+sqlstr(jintrosty3.Value)+"')";
							}
							else if(scount==4)
							{
								typeSQLEC="insert into otherstyle values("+wareid2+",'"+ stypepath +"','"+sqlstr(introsty4.Value)+"','"+sqlstr(eintrosty4.Value)+"','"+sqlstr(jintrosty4.Value)  +"')";
							}
							else if(scount==5)
							{
								typeSQLEC="insert into otherstyle values("+wareid2+",'"+ stypepath +"','"+sqlstr(introsty5.Value)+"','"+sqlstr(eintrosty5.Value)+"','"+sqlstr(jintrosty5.Value)  +"')";
							}
							else if(scount==6)
							{
								typeSQLEC="insert into otherstyle values("+wareid2+",'"+ stypepath +"','"+sqlstr(introsty6.Value)+"','"+sqlstr(eintrosty6.Value)+"','"+sqlstr(jintrosty6.Value)  +"')";
							}
							else if(scount==7)
							{
								typeSQLEC="insert into otherstyle values("+wareid2+",'"+ stypepath +"','"+sqlstr(introsty7.Value)+"','"+sqlstr(eintrosty7.Value)+"','"+sqlstr(jintrosty7.Value)  +"')";
							}
							
							
							// As with the ware row, each style row is inserted before its file is
							// saved.
							dataAccess.moddata(typeSQLEC);

							
							postFile.SaveAs(HttpContext.Current.Request.MapPath("style/") + wareid2 + "_" + scount + ".gif");
						}
					}
					
					// The success alert is written only when every insert and save above finished
					// without an exception.
					Response.Write("<script>alert('已成功输入到数据库！')</script>");
					
				}
				catch
				{
					// One message covers every failure, whether in the id lookup fallback, the
					// inserts or the file saves.
					Response.Write("<script>alert('输入资料时出错，请核对你所填资料！')</script>");
				}	


		}
		/// <summary>
		/// Returns the small list's selection when that list has items, otherwise the big list's,
		/// and "no record" when both are empty, e.g. a big kind with no small kinds stores the big
		/// kind's name.
		/// </summary>
		public string getstr(DropDownList ctrol1,DropDownList ctrol2)
		{
			if(ctrol1.Items.Count!=0)
				return ctrol1.SelectedItem.Text;
			else if(ctrol2.Items.Count!=0)
				return ctrol2.SelectedItem.Text;
			else 
				return "no record";
		}
		/// <summary>
		/// Null becomes an empty string and each quote is doubled, e.g. it's becomes it''s, so the
		/// value stays inside the surrounding quotes of the built SQL.
		/// </summary>
		private string sqlstr(string value)
		{
			if(value==null)
				return "";
			return value.Replace("'","''");
		}
		/// <summary>
		/// Parses with the invariant culture, so a comma is only a group separator and a dot the
		/// decimal point whatever the server culture; "1,234.50" returns "1234.50", " -3 " returns
		/// "-3", and "" or "abc" returns the unquoted NULL keyword.
		/// </summary>
		private string sqlnum(string value)
		{
			decimal num;
			if(decimal.TryParse(value,NumberStyles.Number,CultureInfo.InvariantCulture,out num))
				return num.ToString(CultureInfo.InvariantCulture);
			return "NULL";
		}
		private void Text19_ServerChange(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Looks up the id of the newly chosen big kind and rebinds smallkind to that kind's
		/// smallkind rows, the same two queries as the first block of Page_Load.
		/// </summary>
		private void bigkind_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string SQLEC;
			int s;
			SQLEC= "select id from bigkind where name='" + sqlstr(bigkind.SelectedItem.Text)+"'";
					
			s=int.Parse(dataAccess.readout(SQLEC,0));
			SQLEC = "select kindname from smallkind where bigid=" + s;
			DataSet ds=dataAccess.dbbind(SQLEC);
			smallkind.DataSource=ds.Tables["mytable"].DefaultView;
			smallkind.DataTextField="kindname";
			smallkind.DataValueField="kindname";
			smallkind.DataBind();
		}

		/// <summary>
		/// Same lookup for the e lists: the chosen ebigkind name gives the id whose smallkind rows
		/// fill esmallkind.
		/// </summary>
		private void ebigkind_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            string SQLEC;
			int s;
			SQLEC= "select id from bigkind where name='" + sqlstr(ebigkind.SelectedItem.Text)+"'";
					
			s=int.Parse(dataAccess.readout(SQLEC,0));
			SQLEC = "select kindname from smallkind where bigid=" + s;
			DataSet ds=dataAccess.dbbind(SQLEC);
			esmallkind.DataSource=ds.Tables["mytable"].DefaultView;
			esmallkind.DataTextField="kindname";
			esmallkind.DataValueField="kindname";
			esmallkind.DataBind();

		}

		/// <summary>
		/// Same lookup for the j lists: the chosen jbigkind name gives the id whose smallkind rows
		/// fill jsmallkind.
		/// </summary>
		private void jbigkind_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            string SQLEC;
			int s;
			SQLEC= "select id from bigkind where name='" + sqlstr(jbigkind.SelectedItem.Text)+"'";
					
			s=int.Parse(dataAccess.readout(SQLEC,0));
			SQLEC = "select kindname from smallkind where bigid=" + s;
			DataSet ds=dataAccess.dbbind(SQLEC);
			jsmallkind.DataSource=ds.Tables["mytable"].DefaultView;
			jsmallkind.DataTextField="kindname";
			jsmallkind.DataValueField="kindname";
			jsmallkind.DataBind();

		}

	}
}
