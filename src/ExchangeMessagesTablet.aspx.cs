/*
 * Shows a logged-in user's exchange messages in a shared report-grid control, for either one
 * segment picked from a dropdown or one picked from a row of per-segment links. Page_Load reads
 * the iFlag query value to choose which panels appear. On the first request it fills the dropdown
 * and reveals only the links for segments the user may trade. Submit, paging, export and email all
 * re-query through BindExchangeMessages, which takes the segment from the dropdown or from the
 * view-state value that the link handlers write, depending on the flag. Export and email render
 * the whole grid unpaged to HTML and pass it on.
 */
using System;
using System.Web.UI;

using System.Web;
using System.Data;

public partial class ExchangeMessages : FT.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Hour window for the message query. BindExchangeMessages resets it to 1 and then overrides it
    /// from txtHrs. The link handlers read it without calling that method, so on their request it
    /// still holds the initializer's 1.
    /// </summary>
    int _intLastNoOfHours = 1;
    /// <summary>
    /// Decoded and trimmed iFlag value, set in Page_Load before any postback event handler runs.
    /// "0" selects link mode, and any other value, including empty when iFlag is absent, selects
    /// dropdown mode.
    /// </summary>
    protected string strFlag = string.Empty;
    /// <summary>
    /// Filled in Page_Load with the grid stylesheet include. It is protected so the page markup,
    /// which derives from this class, can read it.
    /// </summary>
    protected string strCSS = string.Empty;

    /// <summary>
    /// Session user captured in Page_Load; BindExchangeMessages fetches it again if it is still
    /// null.
    /// </summary>
    FT.TradingBL.User objUser = null;
    protected bool IsMobileRequest;
    protected bool IsTabletRequest;
    /// <summary>
    /// Runs on every request, including postbacks, so the event wiring and panel visibility below
    /// are rebuilt each time. Any exception is logged and swallowed, so the page still renders.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            IsMobileRequest = FT.Utility.IsMobileDevice();
            IsTabletRequest = FT.Utility.IsTabletDevice();
            strCSS = FT.Utility.IncludeCSS("Grid");

            // Tablet and mobile requests lose the CSV and print options of the grid control.
            if (IsTabletRequest || IsMobileRequest)
            {
                FTReportGridUC1.CSVReport = false;
                FTReportGridUC1.PrintReport = false;
            }
            // These subscriptions live only on this page instance, so they must be attached on
            // every request, before the control raises its paging, export or email events.
            FTReportGridUC1.gvRowEvent += new EventHandler<System.Web.UI.WebControls.GridViewRowEventArgs>(FTReportGridUC1_gvRowEvent);
            FTReportGridUC1.gvPageEvent += new EventHandler<System.Web.UI.WebControls.GridViewPageEventArgs>(FTReportGridUC1_gvPageEvent);
            FTReportGridUC1.gvExportEvent += new EventHandler<System.Web.UI.ImageClickEventArgs>(FTReportGridUC1_gvExportEvent);
            FTReportGridUC1.gvEmailEvent += new EventHandler<EventArgs>(FTReportGridUC1_gvEmailEvent);
            // Key filtering happens only in the browser. BindExchangeMessages still parses the
            // text with Convert.ToInt32, and a parse failure there is caught and logged.
            txtHrs.Attributes.Add("onkeypress", "javascript:return NumericOnly(event);");


            objUser = FT.SessionManager.GetLoggedinUser;

            // With iFlag "0", only the exchange-link panel is shown, and dvExchMsg keeps whatever
            // visibility the markup gives it. Any other iFlag value, or a query string without
            // iFlag (strFlag stays empty), falls to the else branch. That branch gives the same
            // dropdown layout as having no query string at all.
            if (Request.QueryString.Count > 0)
            {
                if (Request.QueryString["iFlag"] != null)
                {
                    strFlag = HttpUtility.HtmlDecode(Request.QueryString["iFlag"]).Trim();
                }
                if (strFlag == "0")
                {
                    dvMsg.Visible = false;
                    dvComp.Visible = false;
                    dvExch.Visible = true;
                }
                else
                {
                    dvMsg.Visible = true;
                    dvComp.Visible = true;
                    dvExch.Visible = false;
                    dvExchMsg.Visible = false;
                }
            }
            else
            {
                dvMsg.Visible = true;
                dvComp.Visible = true;
                dvExch.Visible = false;
                dvExchMsg.Visible = false;
            }

            // Binding happens only on the first request, so a postback keeps the user's dropdown
            // selection instead of resetting it.
            if (objUser != null && !Page.IsPostBack)
            {
                // The table is expected to carry an Exchange column for the display text and a
                // SegmentId column for the value. BindExchangeMessages later converts that value
                // to an int.
                DataTable dtExch = FT.TradingBL.CommonMethods.GetExchangeswithMappedSegmentId(objUser.ExchangesAllowed);
                cmbExchange.DataSource = dtExch;
                cmbExchange.DataTextField = "Exchange";
                cmbExchange.DataValueField = "SegmentId";
                cmbExchange.DataBind();
                cmbExchange.Focus();

                // The same table drives which segment links become visible.
                EnableExchLink(dtExch);

                FTReportGridUC1.SetTabIndexes(4, 5);
            }
        }
        catch (Exception ex)
        {
            FT.GenericBL.ErrorLog.WriteLog("ExchangeMessages.aspx", "Page_Load", FT.GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Walks each row and compares its SegmentId text with the integer value of each known segment,
    /// converted to a string. Example: a row whose SegmentId equals (int)ExchangeSegment.NseFo
    /// turns lnkNseDer visible. The method only sets links visible and never hides them, so links
    /// without a matching row keep their markup visibility. Duplicate rows are harmless, unknown
    /// ids are ignored, and a null table throws inside the try and is logged.
    /// </summary>
    public void EnableExchLink(DataTable dtExch)
    {
        try
        {
            string strSegmentId;
            foreach (DataRow dr in dtExch.Rows)
            {
                strSegmentId = dr["SegmentId"].ToString();
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.NseCm).ToString())
                    lnkNseCash.Visible = true;
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.NseFo).ToString())
                    lnkNseDer.Visible = true;
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.BseCm).ToString())
                    lnkBseCash.Visible = true;
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.BseFo).ToString())
                    lnkBseDer.Visible = true;
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.McxFo).ToString())
                    lnkMcxFut.Visible = true;
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.McxSxFo).ToString())
                    lnkDGCXFUT.Visible = true;
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.McxSxIdxFo).ToString())
                    lnkBFXFUT.Visible = true;
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.McxSxFo1).ToString())
                    lnkUCXFUT.Visible = true;
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.Ncdex).ToString())
                    lnkNCDEXFut.Visible = true;
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.McxSxCurFo).ToString())
                    lnkMCXSXCurFut.Visible = true;
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.McxSxCm).ToString())
                    lnkMCXSXEq.Visible = true;
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.McxSxFo2).ToString())
                    lnkMCXSXFao.Visible = true;
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.MstarCm).ToString())
                    lnkDSEEQ.Visible = true;
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.McxSxFo3).ToString())
                    lnkNMCEFUT.Visible = true;
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.NseSl).ToString())
                    lnkNSELSpt.Visible = true;
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.NseCd).ToString())
                    lnkNSECDS.Visible = true;
                if (strSegmentId == ((int)FT.TradingBL.ExchangeSegment.NseOtseq).ToString())
                    lnkNSEOTS.Visible = true;
            }
        }
        catch (Exception ex)
        {
            FT.GenericBL.ErrorLog.WriteLog("ExchangeMessages.aspx", "EnableExchLink", FT.GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    /// <summary>
    /// Returns the message table, or null if anything fails, since the exception is logged and
    /// objExchMsg stays null. Callers hand that result straight to the grid. Example: with strFlag
    /// "1", dropdown value "3" and txtHrs "6", the query runs for segment 3 over 6 hours.
    /// </summary>
    private DataTable BindExchangeMessages()
    {
        DataTable objExchMsg = null;
        try
        {
            int iExchangeSegmentID;
            // In link mode, the segment comes from view state written by a link handler. If no
            // link has been clicked yet, ViewState["_intLastExchangeID"] is null, ToString throws,
            // and the method returns null.
            if (strFlag != "0")
            {
                iExchangeSegmentID = Convert.ToInt32(cmbExchange.SelectedValue);
            }
            else
            {
                iExchangeSegmentID = Convert.ToInt32(ViewState["_intLastExchangeID"].ToString());
            }
            // Reset before reading txtHrs, so an empty box means a 1-hour window. Non-numeric text
            // throws a FormatException, which is logged, and the method returns null.
            _intLastNoOfHours = 1;

            if (txtHrs.Text.Length > 0)
            {
                _intLastNoOfHours = Convert.ToInt32(txtHrs.Text);
            }

            // If the session has no user, objUser stays null and the UserInfo access below throws
            // into the catch.
            if (objUser == null)
                objUser = FT.SessionManager.GetLoggedinUser;

            objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(objUser.UserInfo.OCProfileDBConString, iExchangeSegmentID, _intLastNoOfHours, 0);
        }
        catch (Exception ex)
        {
            FT.GenericBL.ErrorLog.WriteLog("ExchangeMessages.aspx", "BindExchangeMessages", FT.GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
        return objExchMsg;
    }
    /// <summary>
    /// Fetches fresh data and rebinds the grid, then returns focus to the exchange dropdown.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FTReportGridUC1.BindReportGrid(BindExchangeMessages());
        cmbExchange.Focus();
    }
    /// <summary>
    /// Only header cells are changed: each column caption is replaced with its culture-specific
    /// name, and data rows pass through untouched.
    /// </summary>
    private void FTReportGridUC1_gvRowEvent(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {
        if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Header)
        {
            for (int i = 0; i < e.Row.Cells.Count; i++)
            {
                e.Row.Cells[i].Text = FT.GenericBL.ResourceManager.GetCultureSpecificNames(e.Row.Cells[i].Text);
            }
        }
    }
    /// <summary>
    /// Data is re-queried on every page change rather than cached, so the new page reflects the
    /// current dropdown or view-state segment and the current hours text.
    /// </summary>
    private void FTReportGridUC1_gvPageEvent(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
    {
        try
        {
            FTReportGridUC1.ReportGridPageChange(BindExchangeMessages(), e.NewPageIndex);
        }
        catch (Exception ex)
        {
            FT.GenericBL.ErrorLog.WriteLog("ExchangeMessages.aspx", "FTReportGridUC1_gvPageEvent", FT.GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    /// <summary>
    /// Paging is turned off before binding so all rows are rendered into the string. It is turned
    /// back on only after the HTML has been captured. The export then receives both the rendered
    /// markup and the data table.
    /// </summary>
    private void FTReportGridUC1_gvExportEvent(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        try
        {
            FTReportGridUC1.GridPaging = false;
            FTReportGridUC1.BorderWidth = 1;
            DataTable dtExchMsg = BindExchangeMessages();
            FTReportGridUC1.BindReportGrid(dtExchMsg);
            System.IO.StringWriter oStringWriter = new System.IO.StringWriter();
            System.Web.UI.HtmlTextWriter oHtmlTextWriter = new System.Web.UI.HtmlTextWriter(oStringWriter);

            // Rendering a grid outside the form's normal render pass relies on the empty
            // VerifyRenderingInServerForm override below.
            FTReportGridUC1.ReportGrid.RenderControl(oHtmlTextWriter);
            FTReportGridUC1.GridPaging = true;
            FTReportGridUC1.ExportReportGrid(oStringWriter, dtExchMsg, "ExchangeMessages");
        }
        catch (Exception ex)
        {
            FT.GenericBL.ErrorLog.WriteLog("ExchangeMessages.aspx", "FTReportGridUC1_gvExportEvent", FT.GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Page.RenderControl on a control that is not inside a server form calls this method, and the
    /// base Page implementation throws. Leaving it empty lets the export and email handlers render
    /// the grid to a string.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
        // necessary to export grid view with out fail
    }
    /// <summary>
    /// Follows the same unpage, bind, render and repage sequence as export, without the border
    /// change. The subject must be set before EmailReportGrid is called. The writer is closed after
    /// the email call.
    /// </summary>
    private void FTReportGridUC1_gvEmailEvent(object sender, EventArgs e)
    {
        try
        {
            FTReportGridUC1.GridPaging = false;
            DataTable dtExchMsg = BindExchangeMessages();
            FTReportGridUC1.BindReportGrid(dtExchMsg);
            System.IO.StringWriter oStringWriter = new System.IO.StringWriter();
            System.Web.UI.HtmlTextWriter oHtmlTextWriter = new System.Web.UI.HtmlTextWriter(oStringWriter);

            FTReportGridUC1.ReportGrid.RenderControl(oHtmlTextWriter);
            FTReportGridUC1.GridPaging = true;
            FTReportGridUC1.EmailSubject = "Exchange Messages";
            FTReportGridUC1.EmailReportGrid(oStringWriter, dtExchMsg);
            oStringWriter.Close();
        }
        catch (Exception ex)
        {
            FT.GenericBL.ErrorLog.WriteLog("ExchangeMessages.aspx", "FTReportGridUC1_gvEmailEvent", FT.GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Queries one fixed segment, binds the grid, records the segment in view state and sets the
    /// panel caption. The recorded id is what BindExchangeMessages uses in link mode for later
    /// paging, export and email. Unlike the grid handlers, this method has no try/catch, so a
    /// missing session user or a failed query is not logged here.
    /// </summary>
    protected void lnkNseCash_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        // The hour window is the field's value on this request, normally 1, because txtHrs is not
        // read here. The session user is dereferenced directly, with no null check.
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.NseCm), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        // Stored as a boxed int. BindExchangeMessages reads it back through ToString and
        // Convert.ToInt32.
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.NseCm);
        lblExchMsg.Text = "NSE CASH";

    }
    /// <summary>
    /// Same sequence as lnkNseCash_Click, for the NseFo segment.
    /// </summary>
    protected void lnkNseDer_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.NseFo), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.NseFo);
        lblExchMsg.Text = "NSE DERIVATIVES";
    }
    protected void lnkBseCash_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.BseCm), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.BseCm);
        lblExchMsg.Text = "BSE CASH";
    }
    protected void lnkBseDer_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.BseFo), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.BseFo);
        lblExchMsg.Text = "BSE DERIVATIVES";
    }
    /// <summary>
    /// Same sequence as lnkNseCash_Click. The McxFo segment is shown under the caption set below.
    /// </summary>
    protected void lnkMcxFut_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.McxFo), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.McxFo);
        lblExchMsg.Text = "MCX";
    }
    /// <summary>
    /// The handler's name and caption differ from the segment it queries. It uses
    /// ExchangeSegment.McxSxFo, which matches EnableExchLink revealing lnkDGCXFUT for that id.
    /// </summary>
    protected void lnkDGCXFut_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.McxSxFo), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.McxSxFo);
        lblExchMsg.Text = "DGCX";
    }
    /// <summary>
    /// Queries ExchangeSegment.McxSxIdxFo. EnableExchLink pairs the same id with lnkBFXFUT.
    /// </summary>
    protected void lnkBFXFut_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.McxSxIdxFo), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.McxSxIdxFo);
        lblExchMsg.Text = "BFX";
    }
    /// <summary>
    /// Queries ExchangeSegment.NseOtseq, paired with lnkNSEOTS in EnableExchLink.
    /// </summary>
    protected void lnkNSEOTS_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.NseOtseq), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.NseOtseq);
        lblExchMsg.Text = "NSE-OTS";
    }
    /// <summary>
    /// Queries ExchangeSegment.McxSxFo1, paired with lnkUCXFUT.
    /// </summary>
    protected void lnkUCXFut_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.McxSxFo1), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.McxSxFo1);
        lblExchMsg.Text = "UCX";
    }
    protected void lnkNCDEXFut_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.Ncdex), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.Ncdex);
        lblExchMsg.Text = "NCDEX";
    }
    /// <summary>
    /// Queries ExchangeSegment.McxSxCurFo, paired with lnkMCXSXCurFut, under the caption below.
    /// </summary>
    protected void lnkMCXSXCurFut_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.McxSxCurFo), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.McxSxCurFo);
        lblExchMsg.Text = "MSE";
    }
    protected void lnkNSECDS_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.NseCd), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.NseCd);
        lblExchMsg.Text = "NSECDS";
    }
    protected void lnkMCXSXEq_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.McxSxCm), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.McxSxCm);
        lblExchMsg.Text = "MSE CASH";
    }
    protected void lnkMCXSXFao_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.McxSxFo2), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.McxSxFo2);
        lblExchMsg.Text = "MSE DERIVATIVES";
    }
    /// <summary>
    /// Queries ExchangeSegment.MstarCm, paired with lnkDSEEQ in EnableExchLink.
    /// </summary>
    protected void lnkDSEEQ_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.MstarCm), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.MstarCm);
        lblExchMsg.Text = "DSE";
    }
    /// <summary>
    /// Queries ExchangeSegment.McxSxFo3, paired with lnkNMCEFUT, under the caption set below.
    /// </summary>
    protected void lnkNMCEFUT_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.McxSxFo3), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.McxSxFo3);
        lblExchMsg.Text = "BSECOMM";
    }
    /// <summary>
    /// Queries ExchangeSegment.NseSl, paired with lnkNSELSpt. Like the other link handlers, it
    /// overwrites the view-state segment used by later paging, export and email.
    /// </summary>
    protected void lnkNSELSpt_Click(object sender, EventArgs e)
    {
        DataTable objExchMsg = null;
        objExchMsg = FT.TradingBL.Reports.GetExchangeMessages(FT.SessionManager.GetLoggedinUser.UserInfo.OCProfileDBConString, ((int)FT.TradingBL.ExchangeSegment.NseSl), _intLastNoOfHours, 0);
        FTReportGridUC1.BindReportGrid(objExchMsg);
        ViewState["_intLastExchangeID"] = ((int)FT.TradingBL.ExchangeSegment.NseSl);
        lblExchMsg.Text = "NSEL";
    }
}
