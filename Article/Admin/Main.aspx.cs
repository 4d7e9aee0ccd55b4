using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web;

namespace Article.Admin
{
	public class Main : BasePage
	{	
		public void Page_Load(object sender, EventArgs E)
		{
			myConst = new Talradex.Consts.MyConst(MapPath(""));
			Talradex.Users.Users user = NewUser();
			// Setting Visible to false on the page stops all of its controls from rendering for
			// non-admin users.
			if(!user.IsAdmin)//无效登陆
					this.Page.Visible=false;
			else
				CopyRight.Text = myConst.Copyright;
		}
	}

}
