/*
 * Builds the pager HTML once, in the constructor: a count summary, then every page number, with
 * the current one in bold and the others linking to ?page=i plus extraQuery. For example, 45
 * records at 10 a page give (45+9)/10 = 5 pages, while 0 records or a pageSize of 0 or less give
 * 1.
 */
using System.Text;

namespace Talradex.Pager
{
	/// <summary>分页链接：?page=N 加上附加查询串</summary>
	public class Pager
	{
		private string _text;
		public string Text
		{
			get{return _text;}
		}
		public Pager(int currentPage, int recordCount, int pageSize, string extraQuery)
		{
			int pageCount = pageSize > 0 ? (recordCount + pageSize - 1) / pageSize : 1;
			if (pageCount < 1) pageCount = 1;
			StringBuilder sb = new StringBuilder();
			sb.Append("共" + recordCount + "条 第" + currentPage + "/" + pageCount + "页 ");
			for (int i = 1; i <= pageCount; i++)
			{
				if (i == currentPage)
					sb.Append("<b>[" + i + "]</b> ");
				else
					sb.Append("<a href=?page=" + i + extraQuery + ">[" + i + "]</a> ");
			}
			_text = sb.ToString();
		}
	}
}
