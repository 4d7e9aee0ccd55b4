/*
 * Renders a seven-digit number into a temporary GIF on the first GET and shows it in Image1, as
 * the registration page does, but does not put the number in Session. The ImageButton2 click
 * handler does nothing.
 */
namespace bribevex
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Drawing.Imaging;

	/// <summary>
	///		Summary description for CaptchaPage.
	/// </summary>
	public class CaptchaPage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.Image Image1;
		/// <summary>
		/// Static, so every request in the application shares one value and the latest GET
		/// overwrites it.
		/// </summary>
		public static int getnum1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				Random rd=new Random();
				getnum1=rd.Next(1000000,9999999);


				// Chooses one of 99 file names under temp/, and the same names are reused across
				// requests.
				int a=rd.Next(1,100);
				Bitmap image=new Bitmap(90,25);
				Graphics g=Graphics.FromImage(image);
				g.Clear(Color.Silver);
				Font f=new Font("Georgia",16);
				PointF pp=new PointF(1,1);
				g.DrawString(getnum1.ToString(),f,Brushes.Black,pp);
				image.Save(Server.MapPath("temp/temp"+a.ToString()+".gif"),System.Drawing.Imaging.ImageFormat.Gif);
				Image1.ImageUrl=@"temp\temp"+a.ToString()+".gif";
				g.Dispose();
				image.Dispose();
				
			}
		}

		#region Web Form 设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}

	}
}
