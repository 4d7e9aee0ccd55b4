/*
 * Application-level hooks. At start the UserOnline counter is set to 0. When a session ends, the
 * numbered user, content, msg and re application slots tied to that session's user entry are
 * cleared. The remaining hooks are empty.
 */
using System;
using System.Web;
using System.Web.SessionState;

namespace DomainRegistration {
	public class Global : System.Web.HttpApplication {
		public Global() {
			InitializeComponent();
		}
		
		protected void Application_Start(Object sender, EventArgs e) {
			Application["UserOnline"]=0;	
		}
		
		protected void Session_Start(Object sender, EventArgs e) {

		}

		protected void Application_BeginRequest(Object sender, EventArgs e) {

		}

		protected void Application_EndRequest(Object sender, EventArgs e) {

		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e) {

		}

		protected void Application_Error(Object sender, EventArgs e) {

		}

		protected void Session_End(Object sender, EventArgs e) {            
			// Application slots are numbered 1 to 100, so users stored outside that range are
			// never cleared here.
			for (int i=1;i<=100;i++)
			{
				// == on object references compares identity, not string content. After the first
				// match sets Session["user"] to null, later iterations match only slots whose user
				// entry is null.
				if(Application["user"+i.ToString()] == (Session["user"]))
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

		protected void Application_End(Object sender, EventArgs e) {
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent() {    
		}
		#endregion
	}
}
