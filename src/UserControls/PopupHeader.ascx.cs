using System;

/// <summary>
/// Header of a popup window; its close control raises FTCloseEvent to the page.
/// </summary>
public partial class PopupHeader : System.Web.UI.UserControl
{
    public delegate void FTCloseHandler(object sender, EventArgs e);

    public event FTCloseHandler FTCloseEvent;

    protected void lnkClose_Click(object sender, EventArgs e)
    {
        if (FTCloseEvent != null)
        {
            FTCloseEvent(this, e);
        }
    }
}
