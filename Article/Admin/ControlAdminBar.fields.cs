/*
 * Declares the admin bar control's MyConst settings field and its userclass number.
 */
using Talradex.Consts;

public partial class ControlAdminBar
{
    public MyConst myConst;
    public int userclass;
}
