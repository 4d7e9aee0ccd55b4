namespace Talradex.Data
{
	/// <summary>新闻前台页面所在的文件夹，其 data 子文件夹存放 config.xml 和数据库</summary>
	public sealed class DataBase
	{
		public const string pagepath = "news";
	}
}
