/*
 * Page_Load binds GridView1 to ODSmem on each load and shows the time the binding took, in
 * seconds, in Label1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LinqApp
{
public partial class _Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The time counts only seconds within the current minute plus a fraction.
        tstart = System.DateTime.Now.Second + System.DateTime.Now.Millisecond / 1000f;
        GridView1.DataSourceID = "ODSmem";
        GridView1.DataBind();
        tend = System.DateTime.Now.Second + System.DateTime.Now.Millisecond / 1000f;
        float   dif = tend - tstart;
        // If the minute rolls over, a start of 59.8 and an end of 0.3 give -59.5, and adding 60
        // gives 0.5.
        if (dif < 0)
            dif += 60;
        Label1.Text = dif.ToString();
    }
    Timer Tmr = new Timer();
    float tstart = 0;
    float tend = 0;
    protected void BtnLinqMem_Click(object sender, EventArgs e)
    {
    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
    }
    protected void GridView1_PageIndexChanged(object sender, EventArgs e)
    {
    }
}
}
