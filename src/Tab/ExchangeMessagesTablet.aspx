<%@ Page Language="C#" AutoEventWireup="false" CodeFile="ExchangeMessagesTablet.aspx.cs" Inherits="ExchangeMessages" %>
<%@ Register Src="~/UserControls/PopupHeader.ascx" TagName="PopupHeader" TagPrefix="uc1" %>
<%@ Register Src="~/UserControls/FTReportGridUCTab.ascx" TagName="FTReportGridUCTab" TagPrefix="uc2" %>
<%@ Register Assembly="FTWebControl" Namespace="FTWebControl" TagPrefix="cc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title id="titleTag" runat="server"></title>
    <%= strCSS %>
    <script language="javascript" type="text/javascript" src="<%= FT.BasePage.JSFolder %>Constants.js"></script>
    <script language="javascript" type="text/javascript" src="<%= FT.BasePage.JSFolder %>Function.js"></script>
    <script language="javascript" type="text/javascript" src="<%= FT.BasePage.JSFolder %>Global.js"></script>
    <script type="text/javascript" src="<%= FT.BasePage.JSFolder %>jquery.js"></script>
</head>
<body class="center pR05 pL05 pT05 pB05">
    <form id="frmExchangeMessages" runat="server" autocomplete="off">
        <asp:Panel ID="pnlPopupHdr" runat="server" Visible="false">
            <uc1:PopupHeader ID="PopupHeader1" runat="server" />
        </asp:Panel>
        <asp:Label ID="TraderId" runat="server" Visible="false"></asp:Label>
        <asp:HiddenField ID="hdnRecentPageIndex" runat="server" />
        <asp:HiddenField ID="hdnCurrPageIndex" runat="server" />
        <asp:HiddenField ID="hidResetflag" runat="server" />
        <asp:HiddenField ID="hidtime" runat="server" />
        <div class="pB4 pL4 pR4 pT4">
            <div id="dvExch" runat="server">
                <cc1:FTWebLinkButton ID="lnkNseCash" runat="server" Visible="false" Text="NSE CASH" OnClick="lnkNseCash_Click"></cc1:FTWebLinkButton>
                <cc1:FTWebLinkButton ID="lnkNseDer" runat="server" Visible="false" Text="NSE DERIVATIVES" OnClick="lnkNseDer_Click"></cc1:FTWebLinkButton>
                <cc1:FTWebLinkButton ID="lnkBseCash" runat="server" Visible="false" Text="BSE CASH" OnClick="lnkBseCash_Click"></cc1:FTWebLinkButton>
                <cc1:FTWebLinkButton ID="lnkBseDer" runat="server" Visible="false" Text="BSE DERIVATIVES" OnClick="lnkBseDer_Click"></cc1:FTWebLinkButton>
                <cc1:FTWebLinkButton ID="lnkMcxFut" runat="server" Visible="false" Text="MCX FUTURES" OnClick="lnkMcxFut_Click"></cc1:FTWebLinkButton>
                <cc1:FTWebLinkButton ID="lnkNCDEXFut" runat="server" Visible="false" Text="NCDEX FUTURES" OnClick="lnkNCDEXFut_Click"></cc1:FTWebLinkButton>
                <cc1:FTWebLinkButton ID="lnkNSELSpt" runat="server" Visible="false" Text="NSEL SPTCOM" OnClick="lnkNSELSpt_Click"></cc1:FTWebLinkButton>
                <cc1:FTWebLinkButton ID="lnkMCXSXCurFut" runat="server" Visible="false" Text="MCXSX CURRENCY FUTURES" OnClick="lnkMCXSXCurFut_Click"></cc1:FTWebLinkButton>
                <cc1:FTWebLinkButton ID="lnkMCXSXEq" runat="server" Visible="false" Text="MCXSX CASH" OnClick="lnkMCXSXEq_Click"></cc1:FTWebLinkButton>
                <cc1:FTWebLinkButton ID="lnkMCXSXFao" runat="server" Visible="false" Text="MCXSX DERIVATIVES" OnClick="lnkMCXSXFao_Click"></cc1:FTWebLinkButton>
                <cc1:FTWebLinkButton ID="lnkDSEEQ" runat="server" Visible="false" Text="DSE CASH" OnClick="lnkDSEEQ_Click"></cc1:FTWebLinkButton>
                <cc1:FTWebLinkButton ID="lnkNMCEFUT" runat="server" Visible="false" Text="NMCE FUTURES" OnClick="lnkNMCEFUT_Click"></cc1:FTWebLinkButton>
                <cc1:FTWebLinkButton ID="lnkNSECDS" runat="server" Visible="false" Text="NSECDS" OnClick="lnkNSECDS_Click"></cc1:FTWebLinkButton>
                <cc1:FTWebLinkButton ID="lnkUCXFUT" runat="server" Visible="false" Text="UCX" OnClick="lnkUCXFut_Click"></cc1:FTWebLinkButton>
                <cc1:FTWebLinkButton ID="lnkDGCXFUT" runat="server" Visible="false" Text="DGCX" OnClick="lnkDGCXFut_Click"></cc1:FTWebLinkButton>
                <cc1:FTWebLinkButton ID="lnkBFXFUT" runat="server" Visible="false" Text="BFX" OnClick="lnkBFXFut_Click"></cc1:FTWebLinkButton>
                <cc1:FTWebLinkButton ID="lnkNSEOTS" runat="server" Visible="false" Text="NSE-OTS" OnClick="lnkNSEOTS_Click"></cc1:FTWebLinkButton>
            </div>
            <div id="dvComp" runat="server">
                <label>Exchange:</label>
                <asp:DropDownList ID="cmbExchange" runat="server" TabIndex="1"></asp:DropDownList>
                <label>No. Of Hours:</label>
                <asp:TextBox ID="txtHrs" runat="server" TabIndex="2" MaxLength="2"></asp:TextBox>
                <cc1:FTWebButton ID="btnSubmit" runat="server" CssClass="btn1" Text="Submit" TabIndex="3" OnClick="btnSubmit_Click" />
            </div>
            <div class="clear" id="dvGrid" runat="server">
                <uc2:FTReportGridUCTab ID="FTReportGridUC1" runat="server" EnableViewState="false"
                    CssClass="w100" GridPageSize="10" GridPagerCss="fs12 tc3" EmptyGridCss="grdEmpty"
                    CSVReport="false" PrintReport="false" EmailReport="false" ViewControls="false"
                    GridPaging="true" CustomPaging="false" ColumnAlignment="center,left" ColumnSize="100,800" />
            </div>
        </div>
    </form>
</body>
</html>
