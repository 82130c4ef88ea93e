<%@ Page Language="C#" %>
<%--
    Stand-in for the sign-in service, which is not rebuilt here; the build puts it into the site.
    SignIn.aspx?UserId=T1&Exchanges=NSE,FNO stores the trader in Session["SessionUser"] and a
    context string in Session["SessionContext"], then sends the browser to the Exchange Messages page.
--%>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(Request.QueryString["UserId"]))
        {
            return;
        }
        FT.TradingBL.User user = new FT.TradingBL.User();
        user.UserId = Request.QueryString["UserId"];
        user.ExchangesAllowed = Request.QueryString["Exchanges"] ?? string.Empty;
        user.UserInfo = new FT.TradingBL.UserInfo();
        user.UserInfo.OCProfileDBConString = System.Configuration.ConfigurationManager.ConnectionStrings["OCProfileDB"].ConnectionString;
        Session["SessionUser"] = user;
        Session["SessionContext"] = user.UserId + "|" + user.ExchangesAllowed;
        Response.Redirect("~/ExchangeMessagesTablet.aspx");
    }
</script>
<html>
<head><title>Sign in</title></head>
<body>
    <form method="get" action="SignIn.aspx">
        Trader: <input name="UserId" value="T1" />
        Exchanges: <input name="Exchanges" value="NSE,FNO" />
        <input type="submit" value="Sign in" />
    </form>
</body>
</html>
