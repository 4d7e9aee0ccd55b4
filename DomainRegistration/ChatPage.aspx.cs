/*
 * Runs a small chat held in application state, which all sessions share. Each visitor takes a
 * numbered slot from 1 to 100, and that number is kept in Session["idx"]. The slot's user,
 * transcript, last message and "re" values live under application keys ending in that number.
 * Page_Load claims or restores a slot, the send button adds to the transcript, and the image
 * button clears the slot.
 */
namespace DomainRegistration
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///ChatPage 的摘要说明。
	/// </summary>
	public class ChatPage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox MsgBox;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.HtmlControls.HtmlInputImage Image1;
		protected System.Web.UI.WebControls.TextBox TextBox1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			int i;
			if (!IsPostBack)  
			{
				// Convert.ToInt16 turns a missing index into 0, so on a first visit this clears
				// "re0".
				i = Convert.ToInt16(Session["idx"]);
				Application["re" + i.ToString()] = "";
			
			}
			int j=0;
			if(Session["idx"]!=null && Session["user"]!=null)
			{
				j=Convert.ToInt16(Session["idx"]);
				// If the slot's transcript is empty, nothing is restored and TextBox1 keeps its
				// own state.
				if(Application["content"+j.ToString()]!=null && Application["content"+j.ToString()].ToString()!="")
				{
					Application["user"+j.ToString()]=Session["user"];
					TextBox1.Text=Application["content"+j.ToString()].ToString();
				}
			}
			// j stays 0 when the session has no slot yet. The scan claims the first slot whose
			// user entry is null or empty, naming the visitor 游客 plus the slot number unless
			// Session["username"] holds a logged-in name. Setting k to 110 ends the loop; if all
			// 100 slots are taken, no index is stored.
			if(j==0)
			for(int k=1;k<=100;k++)
			{
				if(Application["user"+k.ToString()]==null || Application["user"+k.ToString()].ToString()=="")
				{
					Session["user"]="游客"+k.ToString();
					if(Session["username"]!=null)
						Session["user"]=Session["username"];
					Application["user"+k.ToString()]=Session["user"];
					Session["idx"]=k.ToString();
					k=110;
				}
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
			this.Image1.ServerClick += new System.Web.UI.ImageClickEventHandler(this.Image1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if(Session["idx"]!=null)
			{
				int i = Convert.ToInt16(Session["idx"]);
				if(Session["user"]!=null && Application["user"+i.ToString()]==null)
					Application["user"+i.ToString()]=Session["user"].ToString();

				if(MsgBox.Text!="")
				{
					if(TextBox1.Text=="")
						TextBox1.Text=System.DateTime.Now.ToString()+"您问："+MsgBox.Text;
					else TextBox1.Text=System.DateTime.Now.ToString()+"您问："+MsgBox.Text+"\n"+TextBox1.Text;
					// When the admin_online entry is missing or empty, a timestamped automatic
					// reply is added above the question.
					if(Application["admin_online"]==null || Application["admin_online"].ToString()=="")
					{
						Application["content"+i.ToString()]="\n"+System.DateTime.Now.ToString()+"系统自动回复：很抱歉，服务人员此时不在线，请发邮件与webmaster@site.example联系\n"+Application["content"+i.ToString()];
						TextBox1.Text="\n"+System.DateTime.Now.ToString()+"系统自动回复：很抱歉，服务人员此时不在线，请发邮件与webmaster@site.example联系\n"+TextBox1.Text;
					}
					Application["content"+i.ToString()]=TextBox1.Text;
					Application["msg"+i.ToString()]=MsgBox.Text;
					MsgBox.Text="";
 
				}

			}
		}

		private void Image1_ServerClick(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// With object operands, == compares references, so this matches slots holding the same
			// object that came from the session.
			for(int i=1;i<=100;i++)
			if(Application["user"+i.ToString()]==Session["user"])
			{
				Session["idx"]=null;
				Session["user"]=null;
				Application["user"+i.ToString()]=null;
				Application["content"+i.ToString()]=null;
				Application["msg"+i.ToString()]=null;
				Application["re"+i.ToString()]=null;
			}

		}



	
	}
}
