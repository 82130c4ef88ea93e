<%@ Control Language="C#" CodeFile="FTReportGridUCTab.ascx.cs" Inherits="FTReportGridUCTab" %>
<div id="dvReport" runat="server">
    <div id="dvControls" runat="server" class="tcR">
        <asp:ImageButton ID="imgCSV" runat="server" ImageUrl="~/Images/csv.svg" AlternateText="CSV" ToolTip="Export to CSV" CausesValidation="false" OnClick="imgCSV_Click" />
        <asp:HyperLink ID="lnkPrint" runat="server" Text="Print" ToolTip="Print"></asp:HyperLink>
        <asp:LinkButton ID="lnkEmail" runat="server" Text="E-mail" ToolTip="E-mail" CausesValidation="false" OnClick="lnkEmail_Click"></asp:LinkButton>
    </div>
    <asp:GridView ID="gvReport" runat="server" OnRowDataBound="gvReport_RowDataBound" OnPageIndexChanging="gvReport_PageIndexChanging"></asp:GridView>
</div>
