using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Xml.Xsl;
using System.Text;

using FTWebControl;
using BasePage = FT.BasePage;
using FT.UI;
using FT.GenericBL;
using FT.TradingBL;

public partial class ExchangeMessages : System.Web.UI.Page
{
    #region Protected variables
    protected string strCSS = LoadCSS.GetCSS();
    protected string strFlag = "0";
    /// <summary>Seconds until the page reloads itself; 0 means no reload.</summary>
    protected int timerInterval = 0;
    #endregion

    #region Constructors
    public ExchangeMessages()
    {
    }
    #endregion

    #region PageEvents

    /// <summary>
    /// The Page_Load method is the default method to contain the programs that needs to execute on each
    /// incoming request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        FT.GenericBL.GeneralMethods.RedirectToTabletSite();

        try
        {
            if (!IsPostBack)
            {
                if (Request.Params["timer"] != null)
                {
                    timerInterval = Convert.ToInt32(Request.Params["timer"]);
                }

                if (Session["SessionUser"] == null)
                {
                    Page.Response.Redirect(ApplicationPaths.ReLoginPath);

                }
                TraderId.Text = FT.SessionManager.GetLoggedinUser.UserId;

                if (ConfigurationManager.AppSettings["InvokeRefreshTimer"].ToString() == "1")
                {
                    Page.RegisterStartupScript("RefreshTimer", "<script language=\"javascript\">SetNextTimerInterval(" + timerInterval + ");</script>");
                }
                ViewState["AscSort"] = "ASC";
                hdnRecentPageIndex.Value = "0";
                hdnCurrPageIndex.Value = "0";

                BindExchanges();

                //Set html title
                HtmlTitle objTitle = (HtmlTitle)Page.Header.FindControl("titleTag");
                if (objTitle != null)
                {
                    objTitle.Text = "Exchange Messages";
                }
            }
            if (BasePage.blnFlagFlash)
            {
                lnkNseCash.Visible = false;
                lnkNseDer.Visible = false;
                lnkBseCash.Visible = false;
                lnkBseDer.Visible = false;
                lnkMcxFut.Visible = false;
                lnkNCDEXFut.Visible = false;
                lnkNSELSpt.Visible = false;
                lnkMCXSXCurFut.Visible = false;
                lnkMCXSXEq.Visible = false;
                lnkMCXSXFao.Visible = false;
                lnkDSEEQ.Visible = false;
                lnkNMCEFUT.Visible = false;
            }

        }
        catch (Exception err)
        {
#if !DriverMode
            Page.ErrorPageRedirect(Request.Url.ToString(), err.Message);
#endif
        }
        finally
        {
            FTReportGridUCTab userCtrlID = (FTReportGridUCTab)Page.FindControl("FTReportGridUC1");
            if (userCtrlID != null)
            {
                userCtrlID.FTGridReportEvent += new FTReportGridUCTab.FTGridReportHandler(this.FTReportGridUCReload);
            }

            PopupHeader userctrlPH = (PopupHeader)Page.FindControl("PopupHeader1");
            if (userctrlPH != null)
            {
                userctrlPH.FTCloseEvent += new PopupHeader.FTCloseHandler(this.PopupHeaderReload);
                pnlPopupHdr.Visible = true;
            }
        }
    }

    #endregion


    #region Helper methods
    /// <summary>
    /// This method is used to populate the all the Exchanges available.
    /// </summary>
    private void BindExchanges()
    {
        XmlDocument xmlExchanges;
        if (strFlag == "0")
        {
            dvExch.Visible = true;
            dvComp.Visible = false;
            xmlExchanges = TradingBLMethods.GetExchanges("ExchMultiple", Session["SessionContext"].ToString());
        }
        else
        {
            dvExch.Visible = false;
            dvComp.Visible = true;
            xmlExchanges = TradingBLMethods.GetExchanges("Exch", Session["SessionContext"].ToString());

            foreach (XmlNode node in xmlExchanges.SelectNodes(@"//Exch"))
            {
                string strExcSeg = node.Attributes["exch_seg"].Value;

                string[] strarraySeg = strExcSeg.Split(',');

                int cnt = strarraySeg.Length;
                while (cnt > 0)
                {
                    switch (strarraySeg[cnt - 1])
                    {
                        case "NSE":
                            {
                                lnkNseCash.Visible = true;
                                break;
                            }
                        case "FNO":
                            {
                                lnkNseDer.Visible = true;
                                break;
                            }
                        case "BSE":
                            {
                                lnkBseCash.Visible = true;
                                break;
                            }
                        case "BFO":
                            {
                                lnkBseDer.Visible = true;
                                break;
                            }
                        case "MCXFUT":
                            {
                                lnkMcxFut.Visible = true;
                                break;
                            }
                        case "NCDEXFUT":
                            {
                                lnkNCDEXFut.Visible = true;
                                break;
                            }
                        case "NSELSPT":
                            {
                                lnkNSELSpt.Visible = true;
                                break;
                            }
                        case "MCXSXCURFUT":
                            {
                                lnkMCXSXCurFut.Visible = true;
                                break;
                            }
                        case "MCXSXEQ":
                            {
                                lnkMCXSXEq.Visible = true;
                                break;
                            }
                        case "MCXSXFAO":
                            {
                                lnkMCXSXFao.Visible = true;
                                break;
                            }
                        case "DSEEQ":
                            {
                                lnkDSEEQ.Visible = true;
                                break;
                            }
                        case "NMCEFUT":
                            {
                                lnkNMCEFUT.Visible = true;
                                break;
                            }
                        case "NSECDS":
                            {
                                lnkNSECDS.Visible = true;
                                break;
                            }
                        case "UCXFUT":
                            {
                                lnkUCXFUT.Visible = true;
                                break;
                            }
                        case "DGCXFUT":
                            {
                                lnkDGCXFUT.Visible = true;
                                break;
                            }
                        case "BFXFUT":
                            {
                                lnkBFXFUT.Visible = true;
                                break;
                            }
                        case "ODINOTS":
                            {
                                lnkNSEOTS.Visible = true;
                                break;
                            }
                    }
                    cnt--;
                }
            }
        }

        try
        {
            if (xmlExchanges.HasChildNodes)
            {
                BindDuration();

                BindIncidents();
            }
        }
        catch (Exception err)
        {
            Page.ErrorPageRedirect(Request.Url.ToString(), err.Message);

        }
        finally
        {
            xmlExchanges = null;
        }
    }


    /// <summary>
    /// This method is used to populate the all the incidents.
    /// </summary>
    private void BindIncidents()
    {
        XmlDocument xmlIncidents = new XmlDocument();
        DataTable dtComplete = new DataTable();
        XslTransform objxslTransform = new XslTransform();
        string xslUrlComplete = ApplicationPaths.XSLPath + "ExchangeMessagesTab.xsl";
        dvGrid.Visible = false;

        try
        {
            // Show all the messages for the current segment chosen.
            if (System.Configuration.ConfigurationManager.AppSettings["LocalXML"].ToString() == "1")
            {
                xmlIncidents = TradingBLMethods.GetIncident(TraderId.Text + ".xml" + ApplicationPaths.IncidentLog, "Y",
                                                          FTSessionMap.GetSessionValue(FT.BasePage.CurrentSession, FT.BasePage.CONTEXT_VALUE));
            }
            else
            {
                xmlIncidents = TradingBLMethods.GetIncident(TraderId.Text + ".xml" + ApplicationPaths.IncidentLog, "Y",
                                                          FTSessionMap.GetSessionValue(FT.BasePage.CurrentSession, FT.BasePage.CONTEXT_VALUE));
            }

            if (xmlIncidents.HasChildNodes)
            {
                objxslTransform.Load(Server.MapPath(xslUrlComplete));
                dtComplete = BasePage.GetTable(xmlIncidents.OuterXml, objxslTransform);
                switch (dtComplete.Rows.Count)
                {
                    case 0:
                        dvGrid.Visible = false;
                        break;

                    default:
                        {
                            dvGrid.Visible = true;
                            FTReportGridUCTab userCtrlID = (FTReportGridUCTab)Page.FindControl("FTReportGridUC1");
                            userCtrlID.Visible = true;
                            userCtrlID.GridPageSize = Convert.ToInt32(ConfigurationManager.AppSettings["EMMsgGridSize"].ToString());
                            userCtrlID.GridHeaderCss = "tcL";
                            userCtrlID.GridRowCss = "tr1";
                            userCtrlID.GridAltRowCss = "tr2";

                            userCtrlID.EmptyDataText = "<span class='clsErrorMsg'>" + FT.GenericBL.ResourceManager.GetCultureSpecificNames("No Exchange Messages found") + "</span>";

                            int intExchLength = 0;
                            //if the length of the message text is small, then the screen will still show a big area for the messages
                            foreach (DataRow dr in dtComplete.Rows)
                            {
                                if (dr["Message"].ToString().Length > intExchLength)
                                {
                                    intExchLength = dr["Message"].ToString().Length;
                                }
                            }

                            if (intExchLength <= 400 && dtComplete.Rows.Count <= 4)
                            {
                                userCtrlID.Height = "146px";
                            }
                            userCtrlID.BindGrid(dtComplete);

                            //Linked the GridRowDataBound event to the page method to highlight the recently reported Exchange Messages
                            userCtrlID.FTGridReportEvent += new FTReportGridUCTab.FTGridReportHandler(this.FTReportGridUCReload);
                            break;
                        }
                }
            }
        }
        catch (Exception err)
        {
            Page.ErrorPageRedirect(Request.Url.ToString(), err.Message);
        }

    }
    #endregion

    #region Event Handlers
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        XslTransform objxslTransform = new XslTransform();
        XmlDocument xmlExchg = new System.Xml.XmlDocument();
        string xslUrl;

        string exchangeRd = cmbExchange.SelectedValue;

        if (exchangeRd == "NSE-CASH")
        {
            exchangeRd = "NSE&comp=CASH";
        }

        if (exchangeRd == "NSE-DERIVATIVES")
        {
            exchangeRd = "NSE&comp=DERIVATIVES";
        }

        if (exchangeRd == "BSE-CASH")
        {
            exchangeRd = "BSE&comp=CASH";
        }

        if (exchangeRd == "BSE-DERIVATIVES")
        {
            exchangeRd = "BSE&comp=DERIVATIVES";
        }

        if (exchangeRd == "MCXSX-DERIVATIVES")
        {
            exchangeRd = "MCXSX&comp=DERIVATIVES";
        }

        if (exchangeRd == "MCXSX-CASH")
        {
            exchangeRd = "MCXSX&comp=CASH";
        }

        if (exchangeRd == "MCXSX-CURRENCY FUTURES")
        {
            exchangeRd = "MCXSX&comp=CURRENCY FUTURES";
        }
        if (exchangeRd == "NMCE-FUTURES")
        {
            exchangeRd = "NMCE&comp=FUTURES";
        }
        if (exchangeRd == "NSECDS")
        {
            exchangeRd = "NSECDS";
        }
        if (exchangeRd == "UCX-FUTURES")
        {
            exchangeRd = "UCX";
        }
        if (exchangeRd == "DGCX-FUTURES")
        {
            exchangeRd = "DGCX";
        }
        if (exchangeRd == "BFX-FUTURES")
        {
            exchangeRd = "BFX";
        }
        if (exchangeRd == "NSE-OTS")
        {
            exchangeRd = "NSE-OTS";
        }

        if (exchangeRd != null)
        {
            if (System.Configuration.ConfigurationManager.AppSettings["LocalXML"].ToString() == "1")
            {
                xmlExchg = TradingBLMethods.GetIncident(TraderId.Text + ".xml" + ApplicationPaths.IncidentLog + exchangeRd, "",
                                    FTSessionMap.GetSessionValue(FT.BasePage.CurrentSession, FT.BasePage.CONTEXT_VALUE));
            }
            else
            {
                xmlExchg = TradingBLMethods.GetIncident(TraderId.Text + ".xml" + ApplicationPaths.IncidentLog + exchangeRd, "",
                                    FTSessionMap.GetSessionValue(FT.BasePage.CurrentSession, FT.BasePage.CONTEXT_VALUE));
            }

            xslUrl = ApplicationPaths.XSLPath + "ExchangeMessagesTab.xsl";
            hidResetflag.Value = txtHrs.Text;
            try
            {
                if (xmlExchg.HasChildNodes)
                {
                    if (hidResetflag.Value == "ALL")
                    {
                        dvGrid.Visible = true;
                        objxslTransform.Load(Server.MapPath(xslUrl));
                        DataTable dt = BasePage.GetTable(xmlExchg.OuterXml, objxslTransform);
                        FTReportGridUCTab userCtrlID = (FTReportGridUCTab)Page.FindControl("FTReportGridUC1");

                        userCtrlID.GridPageSize = Convert.ToInt32(ConfigurationManager.AppSettings["EMMsgGridSize"].ToString());
                        userCtrlID.GridHeaderCss = "bc5 tc3 bd taC h25";
                        userCtrlID.GridRowCss = "bc6 h25";
                        userCtrlID.GridAltRowCss = "bc7 h25";

                        userCtrlID.EmptyDataText = "<span class='clsErrorMsg'>" + FT.GenericBL.ResourceManager.GetCultureSpecificNames("No Exchange Messages found") + "</span>";
                        userCtrlID.BindGrid(dt);
                    }
                    else
                    {
                        System.DateTime systime;
                        systime = DateTime.Parse(FT.GenericBL.Constants.getServerTime(), System.Globalization.CultureInfo.CreateSpecificCulture("en-GB"));
                        systime = systime.AddHours(0 - Convert.ToInt32(hidResetflag.Value));//hrs to be subtracted
                        hidtime.Value = systime.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        objxslTransform.Load(Server.MapPath(xslUrl));
                        DataTable dt = new System.Data.DataTable();
                        if (xmlExchg.DocumentElement != null && xmlExchg.DocumentElement.HasChildNodes)
                        {
                            dt = BasePage.GetTable(xmlExchg.OuterXml, objxslTransform);
                            DataRow[] foundRows;
                            // Set a DataRow array to the result of the select method.
                            string strExpression = "TimeRaw>= #" + hidtime.Value + "#";
                            foundRows = dt.Select(strExpression, "TimeRaw DESC");
                            if (foundRows != null && foundRows.Length > 0)
                            {
                                //Order the data irrespective of the exchanges
                                DataTable dtData = dt.Clone();
                                for (int i = 0; i <= foundRows.GetUpperBound(0); i++)
                                {
                                    dtData.ImportRow(foundRows[i]);
                                }
                                dt = dtData.Copy();
                                dtData.Dispose();
                                ViewState["objMessageTable"] = dt;
                                dvGrid.Visible = true;
                                FTReportGridUCTab userCtrlID = (FTReportGridUCTab)Page.FindControl("FTReportGridUC1");

                                userCtrlID.GridPageSize = Convert.ToInt32(ConfigurationManager.AppSettings["EMMsgGridSize"].ToString());
                                userCtrlID.GridHeaderCss = "tcR";
                                userCtrlID.GridRowCss = "tr2";
                                userCtrlID.GridAltRowCss = "tr1";
                                userCtrlID.EmptyDataText = "<span class='clsErrorMsg'>" + FT.GenericBL.ResourceManager.GetCultureSpecificNames("No Exchange Messages found") + "</span>";
                                userCtrlID.BindGrid(dt);
                            }
                            else
                            {
                                //No rows matched the filter, so the unfiltered data is shown
                                dvGrid.Visible = true;
                                objxslTransform.Load(Server.MapPath(xslUrl));
                                dt = BasePage.GetTable(xmlExchg.OuterXml, objxslTransform);
                                FTReportGridUCTab userCtrlID = (FTReportGridUCTab)Page.FindControl("FTReportGridUC1");

                                userCtrlID.GridPageSize = Convert.ToInt32(ConfigurationManager.AppSettings["EMMsgGridSize"].ToString());
                                userCtrlID.GridHeaderCss = "ExchMsg_bluehead_box";
                                userCtrlID.GridRowCss = "tr2";
                                userCtrlID.GridAltRowCss = "tr1";
                                userCtrlID.EmptyDataText = "<span class='clsErrorMsg'>" + FT.GenericBL.ResourceManager.GetCultureSpecificNames("No Exchange Messages found") + "</span>";
                                userCtrlID.BindGrid(dt);
                            }
                        }
                        else
                        {
                            dvGrid.Visible = false;
                        }
                    }
                }
                else
                {
                    dvGrid.Visible = false;
                }
            }
            catch (Exception err)
            {
                Page.ErrorPageRedirect(Request.Url.ToString(), err.Message);
            }
        }
    }


    #endregion

    #region Dynamic Querystring Helpers
    /// <summary>
    /// Closes the popup window and reloads the window that opened it.
    /// </summary>
    private void PopupHeaderReload(object sender, EventArgs e)
    {
        ClientScript.RegisterStartupScript(GetType(), "PopupHeaderReload", "if (window.opener) { window.opener.location.reload(); } window.close();", true);
    }


    /// <summary>
    /// This method is used to highlight the Exchange Messages that are reported within the configured number of hours
    /// </summary>
    private void FTReportGridUCReload(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                DateTime dtDate = Convert.ToDateTime(DataBinder.Eval(e.Row.DataItem, "TimeRaw"));
                DateTime systime = DateTime.Now;

                if (systime.Subtract(dtDate).TotalHours <= (System.Configuration.ConfigurationManager.AppSettings["ExchangeMessageHrs"].ToString() != null && System.Configuration.ConfigurationManager.AppSettings["ExchangeMessageHrs"].ToString() != "" ? Convert.ToDouble(System.Configuration.ConfigurationManager.AppSettings["ExchangeMessageHrs"].ToString()) : 0))
                {
                    e.Row.CssClass = "RowSelected";
                }
            }
        }
        catch (Exception err)
        {
            Page.ErrorPageRedirect(Request.Url.ToString(), err.Message);
        }
    }
    #endregion
    #region Web Form Designer generated code

    override protected void OnInit(EventArgs e)
    {
        Page_Init(this, e);
        base.OnInit(e);
    }

    private void Page_Init(object sender, EventArgs e)
    {
        InitializeComponent();
        FTReportGridUCTab userCtrlID = (FTReportGridUCTab)Page.FindControl("FTReportGridUC1");
        if (userCtrlID != null)
        {
            userCtrlID.FTGridReportEvent += new FTReportGridUCTab.FTGridReportHandler(this.FTReportGridUCReload);
        }

        PopupHeader userctrlPH = (PopupHeader)Page.FindControl("PopupHeader1");
        if (userctrlPH != null)
        {
            userctrlPH.FTCloseEvent += new PopupHeader.FTCloseHandler(this.PopupHeaderReload);
            pnlPopupHdr.Visible = true;
        }
    }

    /// <summary>
    ///        Required method for Designer support - do not modify
    ///        the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.Load += new System.EventHandler(this.Page_Load);
    }
    #endregion

    #region User Control Events

    protected void lnkNseCash_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=NSE");
    }

    protected void lnkNseDer_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=FNO");
    }

    protected void lnkBseCash_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=BSE");
    }

    protected void lnkBseDer_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=BFO");
    }

    protected void lnkMcxFut_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=MCXFUT");
    }

    protected void lnkNCDEXFut_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=NCDEXFUT");
    }

    protected void lnkNSELSpt_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=NSELSPT");
    }

    protected void lnkMCXSXCurFut_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=MCXSXCURFUT");
    }

    protected void lnkMCXSXEq_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=MCXSXEQ");
    }

    protected void lnkMCXSXFao_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=MCXSXFAO");
    }

    protected void lnkDSEEQ_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=DSEEQ");
    }

    protected void lnkNMCEFUT_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=NMCEFUT");
    }
    protected void lnkNSECDS_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=NSECDS");
    }
    protected void lnkUCXFut_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=UCXFUT");
    }
    protected void lnkDGCXFut_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=DGCXFUT");
    }
    protected void lnkBFXFut_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=BFXFUT");
    }
    protected void lnkNSEOTS_Click(Object sender, EventArgs e)
    {
        Response.Redirect("ExchangeMessagesTablet.aspx?flag=" + strFlag + "&Exch=ODINOTS");
    }




    #endregion

    #region methods

    private DataSet BindDuration()
    {
        string msgExProduct = ConfigurationManager.AppSettings["ExcludeExchange"];
        string[] splitExProduct = msgExProduct.Split(',');

        StringBuilder sqlBuild = new StringBuilder();
        if (splitExProduct.Length > 0)
        {
            for (int i = 0; i < splitExProduct.Length; i++)
            {
                sqlBuild.Append("'" + splitExProduct[i] + "'");
                if (i != (splitExProduct.Length - 1))
                {
                    sqlBuild.Append(",");
                }
            }
        }

        string strDuration = ConfigurationManager.AppSettings["ExchangeMessageQuery"];
        Hashtable htDuration = new Hashtable();
        if (!FT.GenericBL.GeneralMethods.IsNull(sqlBuild))
        {
            htDuration.Add("__ExchangeProductpart__", sqlBuild);
        }
        strDuration = QueryExtender.ReplaceHiddenValue(strDuration, htDuration);
        FT.DataExecution objExecu = new FT.DataExecution();
        return objExecu.ExecuteDataSet(strDuration);

    }

    #endregion
}
