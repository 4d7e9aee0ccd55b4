/*
 * Admin page base that loads a MyConst from the site's data folder during OnInit, then builds a
 * Users object from the "username" cookie and the "password" session value.
 */
using Talradex.Users;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.VisualBasic;

namespace Article.Admin
{
    public class BasePage : System.Web.UI.Page
    {
        public Talradex.Consts.MyConst myConst;
        public int userclass;
        public Label CopyRight;

        protected override void OnInit(System.EventArgs e)
        {
            // myConst is set before base.OnInit, so NewUser depends on this having run to read
            // ConnString.
            myConst = new Talradex.Consts.MyConst(MapPath("~/" + Talradex.Data.DataBase.pagepath + "/data"));
            base.OnInit(e);
        }

        #region 验证用户
        public Users NewUser()
        {
            string username;
            string password;
            HttpCookie usernameCookie = Request.Cookies["username"];
            string passwordSession = (string)Session["password"];
            // A missing cookie or session value becomes an empty string, so Users never receives
            // null credentials.
            if (null == usernameCookie)
                username = "";
            else
                username = usernameCookie.Value;
            if (null == passwordSession)
                password = "";
            else
                password = passwordSession;

            Users user = new Users(username, password, myConst.ConnString);
            return user;
        } 
        #endregion
    }
}
