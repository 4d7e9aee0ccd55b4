namespace bribevex
{
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Summary description for pubmeth.
	/// </summary>
	public class pubmeth
	{
		/// <summary>
		/// Holds no members; the constructor performs no initialisation and keeps no state.
		/// </summary>
		public pubmeth()
		{
		}
	}
}
