/*
 * Static helpers return strings built by GwSpDao and GwOpDao, each creating one DAO for a single
 * call and disposing it when the call returns.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Dao;
using Model;
public partial class _GwMoRoute : System.Web.UI.Page
{
    /*获取sp账号对应的全部通道*/
    public static string GenerateSpIDOptions()
    {
        // The using block disposes the DAO even if GenerateSP throws.
        using (GwSpDao dao = new GwSpDao())
        {
            return dao.GenerateSP(); //选出SP账号的下拉列表代码
        }
    }


    /*获取SP账号对应的上行路由通道*/
    public static string GenerateOPIDOptions()
    {
        using (GwOpDao dao = new GwOpDao())
        {
            return dao.GenerateOPID(); //得到运营商下拉列表代码
        }
    }


}
