/*
 * On page load, builds a Users object from the "username" cookie and the session "password" and
 * keeps its Class in userclass, which the constructor starts at 0.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Talradex.Users;

public partial class ControlAdminBar : UserControl
{
    public void Page_Load()
    {
        // Must run before NewUser, which reads myConst to pick the connection string.
        myConst = new Talradex.Consts.MyConst(MapPath(""));
        Users user = NewUser();
        this.userclass = user.Class;
    }

    private Users NewUser()
    {
        HttpCookie cookieUsername = Request.Cookies["username"];
        string sessionPW = (string)Session["password"];
        string username;
        string pw;
        // A missing cookie or session value becomes an empty string, never null.
        if (cookieUsername == null)
            username = "";
        else
            username = cookieUsername.Value;
        if (sessionPW == null)
            pw = "";
        else
            pw = sessionPW;

        Users user;
        if (myConst.SqlVersion)
            user = new Users(username, pw, myConst.SqlConnString);
        else
            user = new Users(username, pw, myConst.ConnString);
        return user;
    }

    public ControlAdminBar()
    {
        this.userclass = 0;
    }
}
