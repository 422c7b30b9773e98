public partial class AccountingApplication_PayForPersonalRetunApplication
{
    protected global::System.Web.UI.WebControls.TextBox txtAliPayTransactionNo;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

    protected global::System.Web.UI.WebControls.Button btnSubmit;
}
