<%@ Page Language="C#" CodeFile="ExchangeMessagesTablet.aspx.cs" Inherits="ExchangeMessages" %>
<%@ Register Src="~/UserControls/PopupHeader.ascx" TagName="PopupHeader" TagPrefix="uc1" %>
<%@ Register Src="~/UserControls/FTReportGridUCTab.ascx" TagName="FTReportGridUCTab" TagPrefix="uc2" %>
<%@ Register Assembly="FTWebControl" Namespace="FTWebControl" TagPrefix="cc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
    <%= strCSS %>    
    <script language="javascript" type="text/javascript" src="<%= FT.BasePage.JSFolder %>Constants.js"></script>
    <script language="javascript" type="text/javascript" src="<%= FT.BasePage.JSFolder %>Function.js"></script>
    <script language="javascript" type="text/javascript" src="<%= FT.BasePage.JSFolder %>Global.js"></script>
    <script type="text/javascript" src="<%= FT.BasePage.JSFolder %>jquery.js"></script>
<% if (strFlag != "0") { %>
    <script type="text/javascript">
        $(document).ready(function()
        {
            //HidePopUpHeader('<%= FT.GenericBL.ResourceManager.GetCultureSpecificNames("Exchange Messages") %>');
            document.getElementById('cmbExchange').focus();
        });
    </script>
    <% } %>
    
    <script type="text/javascript">
    function SetUCHeight()
    {
        if(window.opener) {//Check for popup
			document.getElementById('dvGrid').style.height = "295px";
		}
        else
        {
            if('<%= strFlag %>' != '')
            {
            }
        }
    }
    </script>
</head>
<body class="center pR05 pL05 pT05 pB05" onload="window.scrollTo(0,0);">
    <form id="frmExchangeMessages" runat="server" autocomplete="off">
        <div id="wrapperFS">
            <div >
                
                <div id="divPopupHdr" style="display: none">
                    <uc1:PopupHeader ID="PopupHeader1" runat="server" Visible="false" />
                </div>
                
                <div class="pB4 pL4 pR4 pT4">
                    <div class="userctrl">
                        <div id="dvExch" runat="server">
                            <cc1:FTWebLinkButton ID="lnkNseCash" runat="server" Visible="false" Text="NSE CASH" OnClick="lnkNseCash_Click"></cc1:FTWebLinkButton>&nbsp;
                            <cc1:FTWebLinkButton ID="lnkNseDer" runat="server" Visible="false" Text="NSE DERIVATIVES" OnClick="lnkNseDer_Click"></cc1:FTWebLinkButton>&nbsp;
                            <cc1:FTWebLinkButton ID="lnkBseCash" runat="server" Visible="false" Text="BSE CASH" OnClick="lnkBseCash_Click"></cc1:FTWebLinkButton>&nbsp;
                            <cc1:FTWebLinkButton ID="lnkBseDer" runat="server" Visible="false" Text="BSE DERIVATIVES" OnClick="lnkBseDer_Click"></cc1:FTWebLinkButton>&nbsp;
                            <cc1:FTWebLinkButton ID="lnkMcxFut" runat="server" Visible="false" Text="MCX FUTURES" OnClick="lnkMcxFut_Click"></cc1:FTWebLinkButton>&nbsp;
                            <cc1:FTWebLinkButton ID="lnkNCDEXFut" runat="server" Visible="false" Text="NCDEX FUTURES" OnClick="lnkNCDEXFut_Click"></cc1:FTWebLinkButton>&nbsp;
                            <cc1:FTWebLinkButton ID="lnkNSELSpt" runat="server" Visible="false" Text="NSEL SPTCOM" OnClick="lnkNSELSpt_Click"></cc1:FTWebLinkButton>&nbsp;
                            <cc1:FTWebLinkButton ID="lnkMCXSXCurFut" runat="server" Visible="false" Text="MCXSX CURRENCY FUTURES" OnClick="lnkMCXSXCurFut_Click"></cc1:FTWebLinkButton>
                            <cc1:FTWebLinkButton ID="lnkMCXSXEq" runat="server" Visible="false" Text="MCXSX CASH" OnClick="lnkMCXSXEq_Click"></cc1:FTWebLinkButton>
                            <cc1:FTWebLinkButton ID="lnkMCXSXFao" runat="server" Visible="false" Text="MCXSX DERIVATIVES" OnClick="lnkMCXSXFao_Click"></cc1:FTWebLinkButton>
                            <cc1:FTWebLinkButton ID="lnkDSEEQ" runat="server" Visible="false" Text="DSE CASH" OnClick="lnkDSEEQ_Click"></cc1:FTWebLinkButton>
                            <cc1:FTWebLinkButton ID="lnkNMCEFUT" runat="server" Visible="false" Text="NMCE FUTURES" OnClick="lnkNMCEFUT_Click"></cc1:FTWebLinkButton>
                            <cc1:FTWebLinkButton ID="lnkNSECDS" runat="server" Visible="false" Text="NSECDS" OnClick="lnkNSECDS_Click"></cc1:FTWebLinkButton>
                            <cc1:FTWebLinkButton ID="lnkUCXFUT" runat="server" Visible="false" Text="UCX" OnClick="lnkUCXFut_Click"></cc1:FTWebLinkButton>&nbsp;                            
                            <cc1:FTWebLinkButton ID="lnkDGCXFUT" runat="server" Visible="false" Text="DGCX" OnClick="lnkDGCXFut_Click"></cc1:FTWebLinkButton>&nbsp;
                            <cc1:FTWebLinkButton ID="lnkBFXFUT" runat="server" Visible="false" Text="BFX" OnClick="lnkBFXFut_Click"></cc1:FTWebLinkButton>&nbsp;
                            <cc1:FTWebLinkButton ID="lnkNSEOTS" runat="server" Visible="false" Text="NSE-OTS" OnClick="lnkNSEOTS_Click"></cc1:FTWebLinkButton>&nbsp;
                        </div>
                        
                        <div id="dvComp" runat="server">
                            <div class="container clearfix clear bc11">
                            <div class="col_1_1">
                             <cc1:FTWebLabel ID="dvMsg" runat="server" CssClass="clear mT2" Text="ExchMsg" Visible="false"></cc1:FTWebLabel>
                            </div>
                            <div class="clearfix"></div>
                            <div class="col_1_3">
                                <label id="FTWebLabel1" runat="server" class="">Exchange:</label>
                                <asp:DropDownList ID="cmbExchange" runat="server" TabIndex="1"></asp:DropDownList>
                            </div>
                            <div class="col_1_3">
                                <label id="FTWebLabel2" runat="server" class="">No. Of Hours:</label>
                                <asp:TextBox ID="txtHrs" runat="server" TabIndex="2" MaxLength="2"></asp:TextBox>
                            </div>
                            <div class="col_1_3 last">
                                <cc1:FTWebButton ID="btnSubmit" runat="server" CssClass="btn1" Text="Submit" TabIndex="3" OnClick="btnSubmit_Click" />
                            </div>
                            
                            </div>
                        </div>
                        <div id="dvExchMsg" runat="server">
                            <cc1:FTWebLabel ID="lblExchMsg" runat="server" CssClass="pL4 tcR txtbd"></cc1:FTWebLabel>
                        </div>
                        <div class="row">
                            <asp:ValidationSummary ID="exchMsgValSummary" runat="server" CssClass="tcR" ForeColor="" />
                            <cc1:FTWebRequiredFieldValidator ID="rfvExchange" runat="server" CssClass="tcR" ControlToValidate="cmbExchange" Display="None" ErrorMessage="RFVExchange" SetFocusOnError="true"></cc1:FTWebRequiredFieldValidator>
                            <cc1:FTWebRegularExpressionValidator ID="revHrs" runat="server" ControlToValidate="txtHrs" Display="None" ErrorMessage="No. Of Hours should be numeric" SetFocusOnError="true" ValidationExpression="([0-9]+)"></cc1:FTWebRegularExpressionValidator>
                        </div>
                        <div class="clear" id="dvGrid">
                           <div id="mwGrid" class="clear mT05 mB05">  
                            <uc2:FTReportGridUCTab ID="FTReportGridUC1" runat="server" EnableViewState="false"
                                GridHeaderCss="bc5 tc3 bd taC h25" CssClass="w100" GridRowCss="bc6 h25" GridAltRowCss="bc7 h25"
                                GridPageSize="10" GridPagerCss="fs12 tc3" EmptyDataText="No Exchange Messages found"
                                CSVReport="true" PrintReport="true" EmailReport="false" ViewControls="true"
                                EmptyGridCss="grdEmpty" GridPaging="true" CustomPaging="false"
                                ColumnAlignment="center,left" ColumnSize="100,800" />
                                </div>
                        </div>
                    </div>
                </div>
            </div>
        </div>
    </form>
</body>
</html>
