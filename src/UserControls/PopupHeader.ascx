<%@ Control Language="C#" CodeFile="PopupHeader.ascx.cs" Inherits="PopupHeader" %>
<div class="popupHdr tcR">
    <asp:LinkButton ID="lnkClose" runat="server" Text="Close" OnClick="lnkClose_Click" CausesValidation="false"></asp:LinkButton>
</div>
