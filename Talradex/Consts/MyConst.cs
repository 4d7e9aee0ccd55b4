/*
 * Loads site settings from config.xml in a given directory into read-only fields, alongside fixed
 * defaults. The constructor reads the first row of the file's first table and builds a Jet OLE DB
 * connection string from that directory and the configured database file name.
 */
using System;
using System.Data;

namespace Talradex.Consts
{
    public sealed class MyConst
    {
        public readonly string UploadPath;
        public readonly string UploadType;
        public readonly string ImgAlign;
        public readonly string Bullet;
        public readonly int PageSize;

        public readonly string ConnString;
        public readonly string SqlConnString;
        public readonly string GrayColor = "gray";
        public readonly int CacheTime;

        public readonly string UserID = "免费版";
        public readonly bool SqlVersion = false;


        private string _copyright = "<a href='http://www.newsportal.example/' title='---------------------    ☆☆☆☆☆ &#13;&#10; 星河新闻.Net（Asp.net + C#）&#13;&#10;---------------------&#13;&#10; 版本信息：2.0 个人免费版 &#13;&#10; 此版本只能在个人网站使用并要求保留星河版权！&#13;&#10;--------------------- &#13;&#10;---------------------    ☆☆☆☆☆'>星河新闻.Net</a>";

        public string Copyright
        {
            get { return _copyright; }
        }

        public MyConst(string s)
        {
            DataSet ds = new DataSet("动网文章");
            ds.ReadXml(s + "\\config.xml");
            // Only the first table and its first row are read, so a file with no rows throws here.
            DataTable dt = ds.Tables[0];
            // Convert.ToInt32 throws if the page size text is not numeric.
            this.PageSize = Convert.ToInt32(dt.Rows[0]["分页大小"]);
            this.UploadPath = dt.Rows[0]["上传目录"].ToString();
            this.UploadType = dt.Rows[0]["上传文件类型"].ToString();
            this.Bullet = dt.Rows[0]["子弹图片"].ToString();
            this.ImgAlign = dt.Rows[0]["图片位置"].ToString();
            this.SqlConnString = dt.Rows[0]["sql连接"].ToString();
            // Cache time is fixed at 60 and is not read from the file.
            this.CacheTime = 60;

            string AccessDB = dt.Rows[0]["数据库名"].ToString();
            // For example, s = "C:\site" and a file name "db.mdb" give Data Source=C:\site\db.mdb.
            this.ConnString = "provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + s + "\\" + AccessDB;
        }
    }
}
