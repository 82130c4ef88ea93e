/*
 * The page that holds the grid feeds it a DataTable through BindReportGrid, BindGrid or
 * ReportGridPageChange, and each of these reapplies the paging and style properties to gvReport
 * before binding. A click on the pager, the CSV image or the e-mail link changes nothing by
 * itself. It only raises gvPageEvent, gvExportEvent or gvEmailEvent, and new rows, the download or
 * the mail appear only when the subscriber calls ReportGridPageChange, ExportReportGrid or
 * EmailReportGrid. Column styling runs per row in gvReport_RowDataBound, and control visibility is
 * settled last, in OnPreRender.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net.Configuration;
using System.Net.Mail;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// The report grid: a paged GridView with CSV export, print and e-mail controls. The page binds the
/// data and handles paging, export and e-mail through the events.
/// </summary>
public partial class FTReportGridUCTab : System.Web.UI.UserControl
{
    public delegate void FTGridReportHandler(object sender, GridViewRowEventArgs e);

    /// <summary>Raised for each row bound, as gvRowEvent.</summary>
    public event FTGridReportHandler FTGridReportEvent;
    public event EventHandler<GridViewRowEventArgs> gvRowEvent;
    public event EventHandler<GridViewPageEventArgs> gvPageEvent;
    public event EventHandler<ImageClickEventArgs> gvExportEvent;
    public event EventHandler<EventArgs> gvEmailEvent;

    /// <summary>
    /// These flags are read only in OnPreRender, after the page's event handlers, so a handler can
    /// still change them; the paging and style properties below take effect only at the next bind.
    /// </summary>
    public bool CSVReport { get; set; }
    public bool PrintReport { get; set; }
    public bool EmailReport { get; set; }
    public bool ViewControls { get; set; }
    public bool GridPaging { get; set; }
    /// <summary>Only false is served: the GridView pages the rows it is given.</summary>
    public bool CustomPaging { get; set; }
    public int GridPageSize { get; set; }
    public string CssClass { get; set; }
    public string GridHeaderCss { get; set; }
    public string GridRowCss { get; set; }
    public string GridAltRowCss { get; set; }
    public string GridPagerCss { get; set; }
    public string EmptyGridCss { get; set; }
    public string EmptyDataText { get; set; }
    /// <summary>Alignment of each column in order, such as "center,left".</summary>
    public string ColumnAlignment { get; set; }
    /// <summary>Width in pixels of each column in order, such as "100,800".</summary>
    public string ColumnSize { get; set; }
    public Unit BorderWidth { get; set; }
    public string Height { get; set; }
    public string EmailSubject { get; set; }

    public GridView ReportGrid
    {
        get { return gvReport; }
    }

    public void SetTabIndexes(int csvIndex, int printIndex)
    {
        imgCSV.TabIndex = (short)csvIndex;
        lnkPrint.TabIndex = (short)printIndex;
    }

    /// <summary>
    /// Always starts at the first page; BindGrid is the same call under another name.
    /// </summary>
    public void BindReportGrid(DataTable dt)
    {
        ReportGridPageChange(dt, 0);
    }

    public void BindGrid(DataTable dt)
    {
        BindReportGrid(dt);
    }

    /// <summary>
    /// Example: with GridPaging true, GridPageSize 10, a table of 12 rows and newPageIndex 1, rows
    /// 11 and 12 show; with GridPaging false the index has no effect and every row shows.
    /// </summary>
    public void ReportGridPageChange(DataTable dt, int newPageIndex)
    {
        gvReport.AllowPaging = GridPaging;
        gvReport.PageSize = GridPageSize;
        gvReport.CssClass = CssClass;
        gvReport.BorderWidth = BorderWidth;
        gvReport.HeaderStyle.CssClass = GridHeaderCss;
        gvReport.RowStyle.CssClass = GridRowCss;
        gvReport.AlternatingRowStyle.CssClass = GridAltRowCss;
        gvReport.PagerStyle.CssClass = GridPagerCss;
        gvReport.EmptyDataRowStyle.CssClass = EmptyGridCss;
        gvReport.EmptyDataText = EmptyDataText;
        gvReport.PageIndex = newPageIndex;
        gvReport.DataSource = dt;
        gvReport.DataBind();
    }

    /// <summary>Sends the table's rows to the browser as the download name.csv.</summary>
    public void ExportReportGrid(StringWriter writer, DataTable dt, string name)
    {
        StringBuilder csv = new StringBuilder();
        foreach (DataColumn column in dt.Columns)
        {
            // A comma goes before every column but the first, so the header line has no leading or
            // trailing comma.
            csv.Append(column.Ordinal > 0 ? "," : "").Append(CsvField(column.ColumnName));
        }
        csv.Append("\r\n");
        foreach (DataRow row in dt.Rows)
        {
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                // Every cell is read by position and quoted; a DBNull cell becomes an empty quoted
                // field.
                csv.Append(i > 0 ? "," : "").Append(CsvField(Convert.ToString(row[i])));
            }
            csv.Append("\r\n");
        }
        // Clear drops the page output buffered so far, SuppressContent keeps the rest of the page
        // from being written after the CSV, and CompleteRequest ends the request without the
        // thread abort that Response.End raises.
        Response.Clear();
        Response.ContentType = "text/csv";
        Response.AddHeader("Content-Disposition", "attachment; filename=" + name + ".csv");
        Response.Write(csv.ToString());
        Response.Flush();
        Response.SuppressContent = true;
        Context.ApplicationInstance.CompleteRequest();
    }

    static string CsvField(string value)
    {
        // Doubles inner quotes and wraps the value, so the comma in MCX, 12 stays inside one
        // field: "MCX, 12".
        return "\"" + value.Replace("\"", "\"\"") + "\"";
    }

    /// <summary>
    /// Mails the rendered grid as HTML with EmailSubject to the ReportMailTo setting, through the
    /// mail settings of web.config; a pickup folder given as ~/... lies in the site.
    /// </summary>
    public void EmailReportGrid(StringWriter writer, DataTable dt)
    {
        using (MailMessage mail = new MailMessage())
        {
            // Mono's SmtpClient takes neither the sender nor the pickup folder from the settings.
            SmtpSection settings = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            mail.From = new MailAddress(settings.From);
            mail.To.Add(ConfigurationManager.AppSettings["ReportMailTo"]);
            mail.Subject = EmailSubject;
            mail.Body = writer.ToString();
            mail.IsBodyHtml = true;
            SmtpClient smtp = new SmtpClient();
            if (settings.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
            {
                smtp.DeliveryMethod = settings.DeliveryMethod;
                smtp.PickupDirectoryLocation = Server.MapPath(settings.SpecifiedPickupDirectory.PickupDirectoryLocation);
            }
            smtp.Send(mail);
        }
    }

    protected override void OnPreRender(EventArgs e)
    {
        base.OnPreRender(e);
        dvControls.Visible = ViewControls;
        imgCSV.Visible = CSVReport;
        lnkPrint.Visible = PrintReport;
        lnkEmail.Visible = EmailReport;
        // Uses the grid's final ClientID, such as FTReportGridUC1_gvReport inside a control with
        // ID FTReportGridUC1, so the script finds the table the grid renders.
        lnkPrint.NavigateUrl = "javascript:PrintGrid('" + gvReport.ClientID + "');";
        if (!string.IsNullOrEmpty(Height))
        {
            dvReport.Style["height"] = Height;
        }
    }

    /// <summary>
    /// Only header and data rows are aligned and sized, so headers line up with their cells.
    /// Example: ColumnAlignment "center,left" and ColumnSize "100,800" centre cell 0 at 100 px and
    /// left-align cell 1 at 800 px, while a third cell or an empty entry keeps its default. A name
    /// that is not a HorizontalAlign member, or a size that is not an integer, throws.
    /// </summary>
    protected void gvReport_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
        {
            string[] alignments = (ColumnAlignment ?? "").Split(',');
            string[] sizes = (ColumnSize ?? "").Split(',');
            for (int i = 0; i < e.Row.Cells.Count; i++)
            {
                if (i < alignments.Length && alignments[i].Length > 0)
                {
                    e.Row.Cells[i].HorizontalAlign = (HorizontalAlign)Enum.Parse(typeof(HorizontalAlign), alignments[i], true);
                }
                if (i < sizes.Length && sizes[i].Length > 0)
                {
                    e.Row.Cells[i].Width = Unit.Pixel(Convert.ToInt32(sizes[i]));
                }
            }
        }
        // Both row events fire for every row type, after the styling above, so a subscriber can
        // override it.
        if (gvRowEvent != null)
        {
            gvRowEvent(this, e);
        }
        if (FTGridReportEvent != null)
        {
            FTGridReportEvent(this, e);
        }
    }

    /// <summary>
    /// e.NewPageIndex is only passed on; the grid shows the new page once the subscriber rebinds
    /// with ReportGridPageChange.
    /// </summary>
    protected void gvReport_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        if (gvPageEvent != null)
        {
            gvPageEvent(this, e);
        }
    }

    protected void imgCSV_Click(object sender, ImageClickEventArgs e)
    {
        if (gvExportEvent != null)
        {
            gvExportEvent(this, e);
        }
    }

    protected void lnkEmail_Click(object sender, EventArgs e)
    {
        if (gvEmailEvent != null)
        {
            gvEmailEvent(this, e);
        }
    }
}
