<%@ Page Language="C#" Inherits="AccountingApplication_PayForPersonalRetunApplication" %>
<form runat="server">
支付宝交易号：<asp:TextBox ID="txtAliPayTransactionNo" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtAliPayTransactionNo" ErrorMessage="*" />
<asp:Button ID="btnSubmit" runat="server" Text="付款" OnClick="btnSubmit_Click" />
</form>
