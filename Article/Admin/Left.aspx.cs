/*
 * On page load, copies the Class of the user from NewUser into userclass.
 */
using Talradex.Consts;
using Talradex.Users;

namespace Article.Admin
{
	public class Left : BasePage
	{
		public Left()
		{
			// userclass stays 0 until Page_Load runs.
			userclass=0;
		}

		public void Page_Load()
		{
			myConst=new MyConst(MapPath(""));
			Users user=NewUser();
			userclass=user.Class;
		}
	}
}
