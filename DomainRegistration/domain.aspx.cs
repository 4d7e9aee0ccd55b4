/*
 * Checks a domain name against up to 13 roots and lets the user add available ones to the session
 * cart. Page_Load rejects empty names or names with listed punctuation, then sends one request per
 * non-empty r0 to r12 to an external check service and sorts each result into available,
 * registered or not-open lists. The button click maps each selected available name's suffix to an
 * item id through a shared table and appends it to the cart slots used by buy.aspx and
 * clearCart.aspx.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DomainRegistration {
	public class domain : System.Web.UI.Page {
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.CheckBoxList CheckBoxList1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.CheckBoxList CheckBoxList2;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Panel Panel4;
		protected System.Web.UI.WebControls.CheckBoxList CheckBoxList3;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.CheckBox CheckBox27;
		protected System.Web.UI.WebControls.CheckBox CheckBox28;

		/// <summary>
		/// Sends a synchronous GET ("False" is the async flag) through the MSXML request object and
		/// returns the body text.
		/// </summary>
		private string GetURL(string url)
		{
			MSXML.XMLHTTPRequestClass httpObj=new MSXML.XMLHTTPRequestClass();
			httpObj.open("GET",url,"False","","");//open(GET,url,async,username,password)
			httpObj.send("");//send(body)
			string strout= httpObj.responseText;
			return strout;
		}

		private void Page_Load(object sender, System.EventArgs e) {
			// Panel3 covers a missing, empty or rejected name, and also the case where no root was
			// found available or registered.
			if (Request["domain"]==null || Request["domain"]=="")
				Panel3.Visible=true; //域名为空
			else
			{
			 string temp = Request["domain"];
				
			 bool IsOK=true;
				
			 // A single occurrence of any listed character rejects the whole name.
			 string[] InvalidChar={" ","`","~","!","@","#","$","%","^","&","*","(",")","{","}","[","]","+","=",":",";","\"","'","<",">",",","/","?"}; 
			  for(int i=0;i<=InvalidChar.GetUpperBound(0);i++)
				{
					if(temp.IndexOf(InvalidChar[i])>=0)
					  IsOK=false;
				}
				if (!IsOK)
				  	Panel3.Visible=true;
				else
				{
				Session["domain"]=Request["domain"];
				string[] r=new string[13];
				int i;
			
				// Missing r<i> parameters leave r[i] null, and null or empty roots are skipped
				// below.
				for (i=0;i<13;i++)
				{
					if (Request["r"+Convert.ToString(i)]!=null)
					r[i]=Request["r"+Convert.ToString(i)];
				}



				string[] url=new string[13];
				for (i=0;i<13;i++)
				{
					if (r[i]!=null && r[i]!="")
					{
						// Domain, type and root are each URL-encoded before being put into the
						// lookup query.
						url[i]="http://www.onlinenic.com/cgi-bin/chinese/check_domain.cgi?domain="+HttpUtility.UrlEncode(Request["domain"])+"&type_encode="+HttpUtility.UrlEncode(Request["type"])+"&root="+HttpUtility.UrlEncode(r[i]);
						string strTemp=GetURL(url[i]);
						// Classification relies on the response text: a link marks the name
						// registered, otherwise a "!" marks it available, and anything else counts
						// as not open. IndexOf > 1 needs the marker at position 2 or later.
						if (strTemp.IndexOf("<a href")>1)
						CheckBoxList2.Items.Add(HttpUtility.HtmlEncode(Request["domain"]+r[i])); //已注册
						else
						if (strTemp.IndexOf("!")>1)
						CheckBoxList1.Items.Add(HttpUtility.HtmlEncode(Request["domain"]+r[i]));	//未注册
						else
						CheckBoxList3.Items.Add(HttpUtility.HtmlEncode(Request["domain"]+r[i]));	//未开放注册
					}
				}
				// Panel3 shows when neither the available nor the registered list has items, even
				// if the not-open list does.
				IsOK=false;
				if (CheckBoxList1.Items.Count>0)
				{
					Panel1.Visible=true;
					IsOK=true;
				}
				if (CheckBoxList2.Items.Count>0)
				{
					Panel2.Visible=true;
					CheckBoxList2.Visible=true;
					IsOK=true;
				}
				if (CheckBoxList3.Items.Count>0)
					Panel4.Visible=true;
				
				if (!IsOK)
					Panel3.Visible=true;
				}
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {    
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Fills SharedState.SharedTable on the first click only; later clicks reuse it.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//初始化共享的域名后缀表
			if(SharedState.SharedTable==null)
			{
				// Initial capacity 26 with load factor 0.5.
				System.Collections.Hashtable myHashTable=new System.Collections.Hashtable(26,0.5f);//初始容量，加载因子

				myHashTable.Add(".com",0);
				myHashTable.Add(".net",1);
				myHashTable.Add(".org",2);
				myHashTable.Add(".com.cn",3);
				myHashTable.Add(".net.cn",4);
				myHashTable.Add(".org.cn",5);
				myHashTable.Add(".中国",6);
				myHashTable.Add(".网络",7);
				myHashTable.Add(".公司",8);
				myHashTable.Add(".info",9);
				myHashTable.Add(".biz",10);
				myHashTable.Add(".CC",11);
				myHashTable.Add(".TV",12);
				SharedState.SharedTable=myHashTable;
			}
			//处理选中的可注册域名
			for(int i=0;i<CheckBoxList1.Items.Count;i++)
			{
				if(CheckBoxList1.Items[i].Selected == true)
				{
					string ids=CheckBoxList1.Items[i].Value;
					// The suffix is what remains after removing the domain text, e.g. "abc.com"
					// with domain "abc" gives ".com", which maps to 0. The table lookup is
					// case-sensitive, so ".cc" finds nothing and adds no item.
					ids=ids.Replace(Request["domain"],"");
					string id="";

					string key=ids;
					object level=SharedState.SharedTable[key];
					if(level!=null)
					{
						// Groups 0 to 2 depend on type: "0" gives 0YM01 and anything else 0YM04.
						// The other groups map to fixed ids.
						switch((int)level)
						{
							case 0:
							case 1:
							case 2:		if(Request["type"]=="0")
											id="0YM01";
										else
											id="0YM04";
										break;
							case 3:
							case 4:
							case 5:		    id="0YM02";break;
							case 6:
							case 7:
							case 8:		    id="0YM03";break;
							case 9:
							case 10:	    id="0YM05";break;
							case 11:	    id="0YM06";break;
							case 12:	    id="0YM07";break;
						}
					}
					if(id!="")
					{
						if(Session["total"] == null)
							Session["total"] = 0;

						// Each selected name is appended as a new slot with count 1. Unlike
						// buy.aspx there is no duplicate check, and root<n> keeps the full name.
						int total = Convert.ToInt16(Session["total"]) + 1;

						Session["id" + Convert.ToString(total)] = id;
						Session["num" + Convert.ToString(total)] = 1;
						Session["root" + Convert.ToString(total)]=CheckBoxList1.Items[i].Value;
					
						Session["total"] = total;
					}
				}
			}
			Response.Redirect("003.aspx");
		}
	}
}
