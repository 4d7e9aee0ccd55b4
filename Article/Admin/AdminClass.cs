/// <summary>管理员级别：1 系统管理员，2 新闻管理员</summary>
public sealed class Talradex_Admin_Class
{
	public const int SuperAdmin = 1;
	public const int Admin = 2;
}
