<%-- Stand-in sign-in page: signs in a user of Web.config's credentials. --%>
<%@ Page Language="C#" %>
<script runat="server">
void btnLogin_Click(object sender, EventArgs e)
{
    if (FormsAuthentication.Authenticate(txtName.Text, txtPassword.Text))
        FormsAuthentication.RedirectFromLoginPage(txtName.Text, false);
}
</script>
<form runat="server">
<asp:TextBox ID="txtName" runat="server" />
<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:Button ID="btnLogin" runat="server" Text="Sign in" OnClick="btnLogin_Click" />
</form>
