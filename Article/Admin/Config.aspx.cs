/*
 * Lets a super-admin view and edit site settings kept in the first row of the first table of
 * config.xml, together with the text of style.css. On a first request Page_Load checks the user
 * and fills the form through getConst. The postback handlers setConst and setCache check the user
 * again through isAdmin. They then rebuild MyConst from the data directory and store it in
 * Cache["newsConst"].
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Text;
using Talradex.Users;
using Talradex.Consts;
using Talradex.Data;

namespace Article.Admin
{
    public class Config : BasePage
    {
        public System.Web.UI.WebControls.TextBox pageSize;
        public System.Web.UI.WebControls.TextBox uploadPath;
        public System.Web.UI.WebControls.TextBox uploadType;
        public System.Web.UI.WebControls.TextBox css;
        public System.Web.UI.WebControls.TextBox sqlConn;
        public System.Web.UI.WebControls.TextBox bulletPic;
        public System.Web.UI.WebControls.DropDownList picAlign;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if(!this.Page.IsPostBack)
            {
                this.myConst = new MyConst(this.MapPath("../"+DataBase.pagepath+"/data"));
                Users user=this.NewUser();
                // A non-super-admin gets a hidden page, and getConst never runs, so the form
                // fields stay empty.
                if(user.Class!=Talradex_Admin_Class.SuperAdmin)
                    this.Page.Visible=false;
                else
                    getConst();

            }
        }

        private void getConst()
        {
            DataSet ds=new DataSet("动网文章");
            ds.ReadXml(this.MapPath("config.xml"));
            DataTable dt=ds.Tables[0];
            this.pageSize.Text=dt.Rows[0]["分页大小"].ToString();
            this.uploadPath.Text=dt.Rows[0]["上传目录"].ToString();
            this.uploadType.Text=dt.Rows[0]["上传文件类型"].ToString();
            this.bulletPic.Text=dt.Rows[0]["子弹图片"].ToString();
            // Selects the dropdown item whose value matches the stored setting. If none matches,
            // the default selection stays, and if several match, the last one wins.
            for(int i=0;i<this.picAlign.Items.Count;i++)
                if(this.picAlign.Items[i].Value==dt.Rows[0]["图片位置"].ToString())
                    this.picAlign.SelectedIndex=i;
            this.sqlConn.Text=dt.Rows[0]["sql连接"].ToString();
            
            FileStream source=File.OpenRead(this.MapPath("style.css"));
            Byte[] buffer=new Byte[512];
            int count=source.Read(buffer,0,512);
            // The stylesheet is read in 512-byte chunks through one decoder, which keeps a gb2312
            // character split across a chunk boundary whole.
            Decoder decode=Encoding.GetEncoding("gb2312").GetDecoder();
            // Each character takes at least one byte, so this array is larger than any decoded
            // 512-byte chunk.
            char[] chars=new char[513];
            while(count>0)
            {
                // The decoder keeps its state between calls, so each chunk's text is appended to
                // the textbox in order.
                this.css.Text+=new string(chars,0,decode.GetChars(buffer,0,count,chars,0));
                count=source.Read(buffer,0,512);
            }
            source.Close();
        }

        private bool isAdmin()
        {
            Users user=this.NewUser();
            if(user.Class!=Talradex_Admin_Class.SuperAdmin)
            {
                this.Page.Visible=false;
                return false;
            }
            return true;
        }

        public void setConst(object sender,System.EventArgs e)
        {
            // Postbacks skip the check in Page_Load, so every handler repeats it before writing.
            if(!isAdmin())
                return;
            DataSet ds=new DataSet("动网文章");
            ds.ReadXml(this.MapPath("config.xml"));
            DataTable dt=ds.Tables[0];
            dt.Rows[0]["分页大小"]=this.pageSize.Text;
            dt.Rows[0]["上传目录"]=this.uploadPath.Text;
            dt.Rows[0]["子弹图片"]=this.bulletPic.Text;
            dt.Rows[0]["图片位置"]=this.picAlign.SelectedItem.Value;
            dt.Rows[0]["sql连接"]=this.sqlConn.Text;
            dt.Rows[0]["上传文件类型"]=this.uploadType.Text;
            ds.EnforceConstraints=false;
            XmlDataDocument doc=new XmlDataDocument(ds);
            // A gb2312 declaration goes before the root, so the saved config.xml names the same
            // encoding that style.css is written in.
            XmlDeclaration decl=doc.CreateXmlDeclaration("1.0","gb2312",null);
            XmlElement root=doc.DocumentElement;
            doc.InsertBefore(decl,root);
            doc.Save(this.MapPath("config.xml"));

            //write in the css
            FileStream aim=File.OpenWrite(this.MapPath("style.css"));
            // OpenWrite does not truncate, so without this a shorter stylesheet would keep the old
            // file's trailing bytes.
            aim.SetLength(0);
            Encoding code=Encoding.GetEncoding("GB2312"); 
            byte[] content = code.GetBytes(this.css.Text);
			aim.Write(content,0,content.Length );
            aim.Close();
            // The cached MyConst is rebuilt and replaced, so later requests that read
            // Cache["newsConst"] see the saved settings.
            this.myConst = new MyConst(this.MapPath("../"+DataBase.pagepath+"/data"));
            Cache["newsConst"]=this.myConst;

        }

        /// <summary>
        /// Refreshes the cached MyConst without saving any form values.
        /// </summary>
        public void setCache(object sender,System.EventArgs e)
        {
            if(!isAdmin())
                return;
            this.myConst = new MyConst(this.MapPath("../"+DataBase.pagepath+"/data"));
            Cache["newsConst"]=this.myConst;
        }
    }
}
