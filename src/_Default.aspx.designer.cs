namespace LinqApp
{
public partial class _Default
{
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.ObjectDataSource ODSmem;
    protected global::System.Web.UI.WebControls.Button BtnLinqMem;
}
}
