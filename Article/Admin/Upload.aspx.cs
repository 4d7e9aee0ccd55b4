/*
 * Lets an admin upload one file and, when the page was opened from an editing form, writes script
 * that inserts the file's address into that form. Page_Load builds the settings and hides the page
 * from non-admins, which Submit_OnClick checks before doing anything. Submit_OnClick validates the
 * file's name, size and suffix, saves it under a random name and then calls WriteToParent.
 */
using System;
using System.Text;
using System.Web;
using System.IO; //文件操作类放在这个名字空间内
using Talradex.Consts; //常数
using Talradex.Users; //用户系统类
namespace Article.Admin //不是要求必须这样，但最好加一个名字空间一前缀，以免命名冲突。
{
	public class Upload : BasePage
	{
		#region 和表单绑定控件
		public System.Web.UI.HtmlControls.HtmlInputFile myFile;
		//文件
		public System.Web.UI.WebControls.Label myLabel;
		//标签
		public System.Web.UI.WebControls.RadioButtonList addto;
		public System.Web.UI.WebControls.TextBox aboutfile;
		#endregion
		#region 函数定义
		public void Page_Load(Object sender,EventArgs E)
		{
			myConst=new MyConst(MapPath(""));
			myLabel.Text="可上传文件类型:"+myConst.UploadType;
			//判断是否登陆和是管理员
			Users tmpUser=NewUser();
			// ASP.NET runs Page_Load before the click handler, so a hidden page makes
			// Submit_OnClick return at once.
			if(!tmpUser.IsAdmin)	Page.Visible=false;//不是就闪人
		}
		public void Submit_OnClick(Object sender,EventArgs E)
		{
			if(!Page.Visible)	return;
			//文件上传功能
			string fileType=getFileType(myFile.PostedFile.FileName);
			int fileSize=myFile.PostedFile.ContentLength;
			string tempName=getRndName();
			if(myFile.PostedFile.FileName=="")
			{
				myLabel.Text="请选择上传文件！";
			}
			else if(fileSize<1||fileSize>1000000)
			{
				myLabel.Text="文件大小应小于1000K";
			}
			else
			{
				//匹配文件后缀名
				bool typeOk=false;
				string[] uploadTypeArray=myConst.UploadType.Split(',');
				for(int i=0;i<uploadTypeArray.Length;i++)
				{
					// Only the configured entries are lowercased; fileType is already lowercase
					// from getFileType.
					if(fileType==uploadTypeArray[i].ToLower())
					{
						typeOk=true;
						break;
					}
				}
				if(typeOk)
				{
					//文件上传
					myFile.PostedFile.SaveAs(MapPath(myConst.UploadPath)+"\\"+tempName+"."+fileType);
					//显示成功信息
					string serverFileName=myConst.UploadPath+"/"+tempName+"."+fileType;
					myLabel.Text="文件上传成功！文件地址为：<br><b>"+serverFileName+"</b><br>";
					//把文件名写到表单进去
					if(WriteToParent(serverFileName))
						myLabel.Text+="上传文件已按您的选择添加到表单中";
					else
						myLabel.Text+="文件无法自动添加到表单中，请手动添加";
				}
				else
				{
					myLabel.Text="上传文件类型只能为:"+myConst.UploadType;
				}
			}
		}
		//判断是否允许一个文件类型，返回后缀名
		private string getFileType(String s)
		{
			// Names shorter than 5 characters give "", which a list of real suffixes will not
			// contain.
			if(s.Length<5)	return "";
			// Takes the last three characters, e.g. "Photo.GIF" gives "gif"; a four-letter suffix
			// such as "jpeg" gives "peg".
			return s.Substring(s.Length-3,3).ToLower();
		}
		//自动创建文件名，由 时间 + 随机数构成
		private string getRndName()
		{
			string str=System.DateTime.Now.ToString("yyMMddHHmm");//先取时间
			System.Random rnd=new System.Random();//随机数
			// Next(1000,9999) yields 1000 to 9998, so the name is 10 time digits plus 4 digits, 14
			// characters in all.
			str+=rnd.Next(1000,9999).ToString();//加上4位随机数
			return str;
		}
		//输出JS代码，把用户的附件添加到目标表单中去
		private bool WriteToParent(string file)
		{
			//取查询字符串
			string formID=Request.QueryString["formid"];
			string titleImgID=Request.QueryString["titleimgid"];
			string bodyID=Request.QueryString["bodyid"];
			string is_html=Request.QueryString["ishtml"];
			//用户不是转入这个页的，而是直接访问此页
			if(formID==null||titleImgID==null||bodyID==null||is_html==null)
			{
				// Without all four values there is no target form, so the caller shows the manual
				// message.
				return false;
			}
			StringBuilder str=new StringBuilder();
			if(aboutfile.Text=="")	aboutfile.Text="下载新闻附件";
			//设计输出字符串
			string jsFile=HttpUtility.JavaScriptStringEncode(file);
			string jsAbout=HttpUtility.JavaScriptStringEncode(aboutfile.Text);
			str.Append("<script>opener.document[");
			// Encoding with quotes makes each field ID a quoted string used as a bracket index
			// into opener.document.
			str.Append(HttpUtility.JavaScriptStringEncode(formID,true));
			str.Append("][");
			// "true" in any case gives HTML markup; any other value gives bracket tags.
			if(is_html.ToLower()=="true")
			{
				// img and down append to the body field after a newline (char 10); titleimg
				// replaces the title image field.
				switch(addto.SelectedItem.Value)
				{
					case"img":
						str.Append(HttpUtility.JavaScriptStringEncode(bodyID,true));
						str.Append("].value+=String.fromCharCode(10)+\"<br><img src=");
						str.Append(jsFile);
						str.Append(">\";");
						break;
					case"titleimg":
						str.Append(HttpUtility.JavaScriptStringEncode(titleImgID,true));
						str.Append("].value=\"");
						str.Append(jsFile);
						str.Append("\";");
						break;
					case"down":
						str.Append(HttpUtility.JavaScriptStringEncode(bodyID,true));
						str.Append("].value+=String.fromCharCode(10)+\"<br><img src=pic/down.gif> <a href=");
						str.Append(jsFile);
						str.Append(" target=_blank>");
						str.Append(jsAbout);
						str.Append("</a>\";");
						break;
				}
			}
			else
			{
				switch(addto.SelectedItem.Value)
				{
					case"img":
						str.Append(HttpUtility.JavaScriptStringEncode(bodyID,true));
						str.Append("].value+=String.fromCharCode(10)+\"[img]");
						str.Append(jsFile);
						str.Append("[/img]\";");
						break;
					case"titleimg":
						str.Append(HttpUtility.JavaScriptStringEncode(titleImgID,true));
						str.Append("].value=\"");
						str.Append(jsFile);
						str.Append("\";");
						break;
					case"down":
						str.Append(HttpUtility.JavaScriptStringEncode(bodyID,true));
						str.Append("].value+=String.fromCharCode(10)+\"[down=");
						str.Append(jsFile);
						str.Append("]");
						str.Append(jsAbout);
						str.Append("[/down]\";");
						break;
				}
			}
			str.Append("</script>");
			//输出JS语句
			Response.Write(str.ToString());
			return true;
		}
		#endregion
	}
}
