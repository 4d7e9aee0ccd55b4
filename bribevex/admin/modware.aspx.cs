/*
 * Lets an administrator edit a product record by rewriting it. On first load it looks up the ware
 * row whose wareid matches the id query value, copies its code and three names into the form, and
 * fills three pairs of category lists, one pair per language, each small list following its big
 * list's choice. On save, Button1_Click inserts a whole new ware row numbered one past the current
 * highest id, deletes the other rows that carry the old wareid, and stores the uploaded pictures
 * under that number. All database calls go through the one DataAccess field, with text passed
 * through sqlstr and numbers through sqlnum before they are spliced into SQL.
 */
namespace bribevex.admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;


	/// <summary>
	/// Code-behind for the product edit form; ASP.NET binds its protected fields to the server
	/// controls with the same ids in the page markup.
	/// </summary>
	public class modware : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlInputFile bigpic;
		protected System.Web.UI.HtmlControls.HtmlInputFile smallpic;
		protected System.Web.UI.HtmlControls.HtmlInputFile minipic;
		protected System.Web.UI.HtmlControls.HtmlInputText wareid;
		protected System.Web.UI.HtmlControls.HtmlInputText name;
		protected System.Web.UI.HtmlControls.HtmlInputText spec;
		protected System.Web.UI.HtmlControls.HtmlInputText inappend;
		/// <summary>
		/// On save, sqlnum turns each currency-suffixed field in this group, the outappend group
		/// and the bare rmb to egl group into an unquoted SQL number, so one blank box makes
		/// decimal.Parse throw and the whole save ends in the error alert.
		/// </summary>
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
		/// <summary>
		/// When checked, isotherstyle becomes "1"; that value is stored in the new row and is the
		/// only condition under which the extra style uploads are read.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox isother;
		/// <summary>
		/// The StyleFile inputs are not read by name here; Button1_Click takes uploads by position
		/// from Request.Files, so uploads 3 to 9 in form order pair with the introsty1 to introsty7
		/// texts.
		/// </summary>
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
		/// Category lists come in big/small pairs per language (plain, e and j prefixes), and each
		/// big list's choice decides which smallkind rows its partner shows.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList bigkind;
		protected System.Web.UI.WebControls.DropDownList smallkind;
		protected System.Web.UI.WebControls.DropDownList ebigkind;
		protected System.Web.UI.WebControls.DropDownList esmallkind;
		protected System.Web.UI.WebControls.DropDownList jbigkind;
		protected System.Web.UI.WebControls.DropDownList jsmallkind;
		/// <summary>
		/// Only the text of each status list's selected item is saved.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList status;
		protected System.Web.UI.WebControls.DropDownList estatus;
		protected System.Web.UI.WebControls.DropDownList jstatus;
		protected System.Web.UI.HtmlControls.HtmlInputText introsty6;
		protected System.Web.UI.HtmlControls.HtmlInputFile StyleFile2;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!this.Page.IsPostBack)
			{
				string sql;
				// The id query value is matched against the wareid column, not id, and
				// Button1_Click later deletes by this same key; a missing id makes ToString throw.
				string wid=Request["id"].ToString();
				sql="select * from ware where wareid='"+sqlstr(wid)+"'";
				System.Data.SqlClient.SqlDataReader sdr=dataAccess.readrow(sql);
				// Columns are read by position, and the positions follow the value order of the
				// insert in Button1_Click: 3 is the ware code, 4 to 6 the plain, English and
				// Japanese names, and 7 the stored category text used below.
				wareid.Value=sdr.GetValue(3).ToString();
				name.Value=sdr.GetValue(4).ToString();
				ename.Value=sdr.GetValue(5).ToString();
				jname.Value=sdr.GetValue(6).ToString();
				// Only rows whose lge marks Chinese are listed here; the English and Japanese
				// pairs below repeat the same steps with their own lge value.
				sql="select name from bigkind where lge='中文'";
				DataSet ds;
				int bigid;
				ds=dataAccess.dbbind(sql);
				bigkind.DataSource=ds.Tables["mytable"].DefaultView;
				bigkind.DataTextField="name";
				bigkind.DataValueField="name";
				bigkind.DataBind();
				//将大分类设为已选择项
				bigkind.SelectedIndex=bigkind.Items.IndexOf(bigkind.Items.FindByText(sdr.GetValue(7).ToString()));
				// The reader is closed only after column 7 has been used for the selection above.
				sdr.Close();
				// The empty catch leaves the small list unbound when the big list has no items
				// (SelectedItem is null) or the id lookup does not parse, so the page still loads.
				try
				{   //取得大分类的标识
					sql="select id from bigkind where name='"+sqlstr(bigkind.SelectedItem.Text)+"'";
					
					bigid=int.Parse(dataAccess.readout(sql,0));
					sql="select kindname from smallkind where bigid="+bigid;
					
					ds=dataAccess.dbbind(sql);
					smallkind.DataSource=ds.Tables["mytable"].DefaultView;
					smallkind.DataTextField="kindname";
					smallkind.DataValueField="kindname";
					smallkind.DataBind();
				}
				catch{}

				//英文分类
				sql="select name from bigkind where lge='英文'";
				// No stored value is selected in the English and Japanese big lists, so their
				// small lists are bound for the first big item.
				ds=dataAccess.dbbind(sql);
				ebigkind.DataSource=ds.Tables["mytable"].DefaultView;
				ebigkind.DataTextField="name";
				ebigkind.DataValueField="name";
				ebigkind.DataBind();
				try
				{   //取得大分类的标识
					sql="select id from bigkind where name='"+sqlstr(ebigkind.SelectedItem.Text)+"'";
					bigid=int.Parse(dataAccess.readout(sql,0));
					sql="select kindname from smallkind where bigid="+bigid;
					ds=dataAccess.dbbind(sql);
					esmallkind.DataSource=ds.Tables["mytable"].DefaultView;
					esmallkind.DataTextField="kindname";
					esmallkind.DataValueField="kindname";
					esmallkind.DataBind();
				}
				catch{}


				sql="select name from bigkind where lge='日文'";
				ds=dataAccess.dbbind(sql);
				jbigkind.DataSource=ds.Tables["mytable"].DefaultView;
				jbigkind.DataTextField="name";
				jbigkind.DataValueField="name";
				jbigkind.DataBind();
				try
				{   //取得大分类的标识
					sql="select id from bigkind where name='"+sqlstr(jbigkind.SelectedItem.Text)+"'";
					bigid=int.Parse(dataAccess.readout(sql,0));
					sql="select kindname from smallkind where bigid="+bigid;
					ds=dataAccess.dbbind(sql);
					jsmallkind.DataSource=ds.Tables["mytable"].DefaultView;
					jsmallkind.DataTextField="kindname";
					jsmallkind.DataValueField="kindname";
					jsmallkind.DataBind();
				}
				catch{}
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so that all handlers, Page_Load included,
		/// are attached before the page raises Load.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
		/// <summary>
		/// Each page instance gets its own DataAccess, created before OnInit runs, and every query
		/// in the class goes through it.
		/// </summary>
		DataAccess dataAccess=new DataAccess();

		private void Text2_ServerChange(object sender, System.EventArgs e)
		{
		
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			///保存相应的样图到指定的目录
			try
			{
				// The new number is one past the highest existing id, and the catch falls back to
				// 1 when the table is empty or the value does not parse; for example, a top id of
				// 41 gives picnum 42 and the paths big/42.gif, small/42.gif and mini/42.gif.
				string sql="select  top 1 id from ware order by id desc";
				int picnum;
				try{picnum=int.Parse(dataAccess.readout(sql,0))+1;}
				catch{picnum=1;}
				string bigpicfilename="big/"+picnum.ToString()+".gif";
				string smallpicfilename="small/"+picnum.ToString()+".gif";
				string minipicfilename="mini/"+picnum.ToString()+".gif";

				string isotherstyle="0";
				if(isother.Checked)
				isotherstyle="1";

				
				//将资料输入到数据库
				sql="insert into ware values('"+bigpicfilename+"','"+smallpicfilename+"','"+minipicfilename+"','"+
						sqlstr(wareid.Value)+"','"+sqlstr(name.Value)+"','"+sqlstr(ename.Value)+"','"+sqlstr(jname.Value)+"','"+sqlstr(getstr(smallkind,bigkind))+"','"
						+sqlstr(getstr(esmallkind,ebigkind))+"','"+sqlstr(getstr(jsmallkind,jbigkind))+"','"+sqlstr(spec.Value)+"','"+sqlstr(espec.Value)+"','"+sqlstr(jspec.Value)+"','"+
						sqlstr(inappend.Value)+"','"+sqlstr(einappend.Value)+"','"+sqlstr(jinappend.Value)+"',"+sqlnum(inappendrmb.Value)+
						","+sqlnum(inappendus.Value)+","+sqlnum(inappendeu.Value)+","+sqlnum(inappendtw.Value)+","+sqlnum(inappendhk.Value)+","+
						sqlnum(inappendxgp.Value)+","+sqlnum(inappendjp.Value)+","+sqlnum(inappendcn.Value)+","+sqlnum(inappendau.Value)+","+sqlnum(inappendegl.Value)+
						",'"+sqlstr(outappend.Value)+"','"+sqlstr(eoutappend.Value)+"','"+sqlstr(joutappend.Value)+"',"+sqlnum(outappendrmb.Value)+
						","+sqlnum(outappendus.Value)+","+sqlnum(outappendeu.Value)+","+sqlnum(outappendtw.Value)+","+sqlnum(outappendhk.Value)+","+
						sqlnum(outappendxgp.Value)+","+sqlnum(outappendjp.Value)+","+sqlnum(outappendcn.Value)+","+sqlnum(outappendau.Value)+","+sqlnum(outappendegl.Value)+
						",'"+sqlstr(intro.Value)+"','"+sqlstr(eintro.Value)+"','"+sqlstr(jintro.Value)+"','"+isotherstyle+"',"+sqlnum(rmb.Value)+
						","+sqlnum(us.Value)+","+sqlnum(eu.Value)+","+sqlnum(tw.Value)+","+sqlnum(hk.Value)+","+
						sqlnum(xgp.Value)+","+sqlnum(jp.Value)+","+sqlnum(cn.Value)+","+sqlnum(au.Value)+","+sqlnum(egl.Value)+",'"+
						sqlstr(status.SelectedItem.Text)+"','"+sqlstr(estatus.SelectedItem.Text)+"','"+sqlstr(jstatus.SelectedItem.Text)+"',"+picnum+")";
				// The values are spliced by position into insert ware values(...), so their order
				// must match the table's column order: picture paths, code, names, categories via
				// getstr, specs, inappend and outappend texts each with ten prices, intros, the
				// style flag, ten bare prices, statuses, and picnum last. Because the insert runs
				// before the delete, a failed insert leaves the old row in place.
				dataAccess.moddata(sql);
				//保存后去掉原来的那条记录
				System.Data.SqlClient.SqlCommand del=new System.Data.SqlClient.SqlCommand("delete ware where wareid=@wareid and id<>@id",new System.Data.SqlClient.SqlConnection(DataAccess.constr));
				// The old row is found by the query-string id rather than the edited wareid box,
				// and the id<>@id guard spares any row whose id equals picnum; for example,
				// editing code A1 into A2 inserts an A2 row and removes the A1 rows.
				del.Parameters.AddWithValue("@wareid",Request["id"]);
				del.Parameters.AddWithValue("@id",picnum);
				del.Connection.Open();
				del.ExecuteNonQuery();
				del.Connection.Close();

				///向服务器保存文件
				System.Web.HttpFileCollection  hfc=System.Web.HttpContext.Current.Request.Files;
				// Request.Files is indexed by form position, so the first three file inputs in the
				// form must be the big, small and mini pictures; each is saved under the folder
				// that matches the path stored in the row.
				for(int i=0;i<3;i++)
				{
					System.Web.HttpPostedFile hpf=hfc[i];
					if(i==0)
						hpf.SaveAs(System.Web.HttpContext.Current.Request.MapPath("big/")+picnum+".gif");
					else if(i==1)
						hpf.SaveAs(System.Web.HttpContext.Current.Request.MapPath("small/")+picnum+".gif");
					else if(i==2)
						hpf.SaveAs(System.Web.HttpContext.Current.Request.MapPath("mini/")+picnum.ToString()+".gif");
				}
			
				///保存其他款式的文件
				if(isotherstyle=="1")
				{
					// Indexes 3 to 9 map to style numbers li 1 to 7; for example, k=5 with picnum
					// 42 gives style/42_3.gif, described by introsty3, eintrosty3 and jintrosty3.
					for(int k=3;k<10;k++)
					{
						///z判断有无上传文件,如没有循环下个
						System.Web.HttpPostedFile hpf=hfc[k];
						// An empty FileName means that input had no upload, so neither a row nor a
						// file is written for that style.
						if(hpf.FileName=="")
						{
							continue;	
						}
						int li=k-2;
						/////style/##_1.gif
						string otherfile="style/"+picnum+"_"+li+".gif";
						string sql2="";
						///先向数据库保存数据,再保存文件
						if(li==1)
						{
							sql2="insert into otherstyle values("+picnum+",'"+otherfile+"','"+sqlstr(introsty1.Value)+"','"+sqlstr(eintrosty1.Value)+"','"+sqlstr(jintrosty1.Value)+"')";
						
						}			
						else if(li==2)
						{
							sql2="insert into otherstyle values("+picnum+",'"+otherfile+"','"+sqlstr(introsty2.Value)+"','"+sqlstr(eintrosty2.Value)+"','"+sqlstr(jintrosty2.Value)+"')";						
						}
						else if(li==3)
						{
							sql2="insert into otherstyle values("+picnum+",'"+otherfile+"','"+sqlstr(introsty3.Value)+"','"+sqlstr(eintrosty3.Value)+"','"+sqlstr(jintrosty3.Value)+"')";						
						}
						else if(li==4)
						{
							sql2="insert into otherstyle values("+picnum+",'"+otherfile+"','"+sqlstr(introsty4.Value)+"','"+sqlstr(eintrosty4.Value)+"','"+sqlstr(jintrosty4.Value)+"')";						
						}
						else if(li==5)
						{
							sql2="insert into otherstyle values("+picnum+",'"+otherfile+"','"+sqlstr(introsty5.Value)+"','"+sqlstr(eintrosty5.Value)+"','"+sqlstr(jintrosty5.Value)+"')";						
						}
						else if(li==6)
						{
							sql2="insert into otherstyle values("+picnum+",'"+otherfile+"','"+sqlstr(introsty6.Value)+"','"+sqlstr(eintrosty6.Value)+"','"+sqlstr(jintrosty6.Value)+"')";						
						}
						else if(li==7)
						{
							sql2="insert into otherstyle values("+picnum+",'"+otherfile+"','"+sqlstr(introsty7.Value)+"','"+sqlstr(eintrosty7.Value)+"','"+sqlstr(jintrosty7.Value)+"')";						
						}

						// Each otherstyle row holds picnum, the relative path and three intros,
						// and it is written before its file, so an exception from SaveAs leaves
						// the row without a file and jumps to the error alert.
						dataAccess.moddata(sql2);
						///..再保存文件
						hpf.SaveAs(System.Web.HttpContext.Current.Request.MapPath("style/")+picnum+"_"+li+".gif");
					}
				}
				// This is reached only if every step above succeeded; any exception, a sqlnum
				// parse failure included, goes to the catch alert instead, and rows or files
				// already written are not removed.
				Response.Write("<script>alert('已成功输入到数据库！')</script>");
			}
			catch
			{
				
				Response.Write("<script>alert('输入资料时出错，请核对你所填资料！')</script>");
			}


		}
		///判断分类是否已选择项了
		public string getstr(DropDownList ctrol1,DropDownList ctrol2)
		{
			// Prefers the small list's selection, falls back to the big list when the small list
			// has no items, and returns the literal "no record" when both lists are empty.
			if(ctrol1.Items.Count!=0)
				return ctrol1.SelectedItem.Text;
			else if(ctrol2.Items.Count!=0)
				return ctrol2.SelectedItem.Text;
			else
				return "no record";
		}

		///将文本转为SQL字符串内容
		private string sqlstr(string s)
		{
			// A null value passes through unchanged; otherwise each quote is doubled so the text
			// stays inside its SQL literal, so O'Neil becomes O''Neil.
			if(s==null)
				return s;
			return s.Replace("'","''");
		}

		///将输入转为SQL数值
		private string sqlnum(string s)
		{
			// Parsing and printing with the invariant culture keeps the dot as the decimal point
			// whatever the server culture, so 12.50 stays 12.50; empty, null or non-numeric input
			// throws.
			return decimal.Parse(s,System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		private void Text19_ServerChange(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Rebinds smallkind from the newly chosen big kind; unlike Page_Load there is no catch
		/// here, so an id that does not parse raises an exception to the page.
		/// </summary>
		private void bigkind_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			///igkind的内容已经改变，smallkind绑数据
			string sql;
			int bigid;
			sql="select id from bigkind where name='"+sqlstr(bigkind.SelectedItem.Text)+"'";
			bigid=int.Parse(dataAccess.readout(sql,0));
			sql="select kindname from smallkind where bigid="+bigid;
			DataSet ds;
			ds=dataAccess.dbbind(sql);
			smallkind.DataSource=ds.Tables["mytable"].DefaultView;
			smallkind.DataTextField="kindname";
			smallkind.DataValueField="kindname";
			smallkind.DataBind();
		}

		/// <summary>
		/// Same steps as bigkind_SelectedIndexChanged, for the English pair.
		/// </summary>
		private void ebigkind_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//igkind的内容已经改变，smallkind绑数据
			string sql;
			int bigid;
			sql="select id from bigkind where name='"+sqlstr(ebigkind.SelectedItem.Text)+"'";
			bigid=int.Parse(dataAccess.readout(sql,0));
			sql="select kindname from smallkind where bigid="+bigid;
			DataSet ds;
			ds=dataAccess.dbbind(sql);
			esmallkind.DataSource=ds.Tables["mytable"].DefaultView;
			esmallkind.DataTextField="kindname";
			esmallkind.DataValueField="kindname";
			esmallkind.DataBind();
		}

		/// <summary>
		/// Same steps as bigkind_SelectedIndexChanged, for the Japanese pair.
		/// </summary>
		private void jbigkind_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//bigkind的内容已经改变，smallkind绑数据
			string sql;
			int bigid;
			sql="select id from bigkind where name='"+sqlstr(jbigkind.SelectedItem.Text)+"'";
			bigid=int.Parse(dataAccess.readout(sql,0));
			sql="select kindname from smallkind where bigid="+bigid;
			DataSet ds;
			ds=dataAccess.dbbind(sql);
			jsmallkind.DataSource=ds.Tables["mytable"].DefaultView;
			jsmallkind.DataTextField="kindname";
			jsmallkind.DataValueField="kindname";
			jsmallkind.DataBind();
		}
	}
}
