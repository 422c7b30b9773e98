/*
 * Approves a user's refund application when an operator submits the form. The page reads
 * TransactionID from the request and loads that transaction. Unless it is already marked
 * succeeded, all approval writes run inside one TransactionScope. Those writes mark the
 * application succeeded, add a new succeeded Outcome record carrying the entered payment number,
 * send the user an unread notice, deduct the amount from the user's balance and add an operational
 * log entry. The browser is then sent back to the application list, and any exception is written
 * to the error log.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuasaLia.WADAL.Users;
using QuasaLia.WAModel.Users;
using QuasaLia.WADAL.Management;
using QuasaLia.WACommon.Log;
using QuasaLia.WAModel.Management;

public partial class AccountingApplication_PayForPersonalRetunApplication : System.Web.UI.Page
{
    /// <summary>
    /// Data-access helpers used by the click handler. A new page instance, and so a new set of
    /// helpers, is created for each request.
    /// </summary>
    QuasaLia.WADAL.Users.UserTransaction dalUserTrans = new QuasaLia.WADAL.Users.UserTransaction();
    Administrators adminDAL = new Administrators();
    QuasaLia.WADAL.Management.OperationalTransaction otDAL = new QuasaLia.WADAL.Management.OperationalTransaction();
    QuasaLia.WADAL.Users.User dalUser = new QuasaLia.WADAL.Users.User();
    QuasaLia.WADAL.Users.Message dalMessage = new QuasaLia.WADAL.Users.Message();

    protected void Page_Load(object sender, EventArgs e)
    {
        
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            string transID=Request["TransactionID"];
            // A missing or blank TransactionID makes the handler do nothing, not even redirect.
            if(transID!=null && transID.Trim().Length>0)
            {
                
                QuasaLia.WAModel.Users.UserTransaction refundApplication = dalUserTrans.GetModel(transID);
                
                // Statuses are compared by the enum's string name. An application already marked
                // Succeed skips every write and goes straight to the redirect, so a second submit
                // does not deduct the amount again.
                if(refundApplication.TransactionStatus !=QuasaLia.WAModel.Users.UserTransactionStatus.Succeed.ToString())
                {
                    // If any step throws before Complete, the scope is disposed without committing
                    // and the exception goes to the catch below.
                    using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope())
                    {
                        refundApplication.TransactionStatus = QuasaLia.WAModel.Users.UserTransactionStatus.Succeed.ToString();
                        dalUserTrans.Update(refundApplication);//更新后状态为成功

                        QuasaLia.WAModel.Users.UserTransaction addlogforapplication = new QuasaLia.WAModel.Users.UserTransaction();
                        addlogforapplication.Amount = refundApplication.Amount;
                        addlogforapplication.CreatedBy = HttpContext.Current.User.Identity.Name;
                        addlogforapplication.CreateTime = DateTime.Now;

                        // The operator's typed payment number is stored as the remark of the new
                        // record, linking the payout to that external transaction.
                        addlogforapplication.Remark = this.txtAliPayTransactionNo.Text;
                        addlogforapplication.TransactionCategory = QuasaLia.WAModel.Users.UserTransactionCategory.Personal.ToString();
                        // The new record gets its own fresh GUID rather than reusing the
                        // application's ID.
                        addlogforapplication.TransactionID = Guid.NewGuid().ToString();
                        addlogforapplication.TransactionStatus = QuasaLia.WAModel.Users.UserTransactionStatus.Succeed.ToString();
                        addlogforapplication.TransactionType = QuasaLia.WAModel.Users.UserTransactionType.Outcome.ToString();
                        addlogforapplication.UserID = refundApplication.UserID;
                        dalUserTrans.Add(addlogforapplication);

                        QuasaLia.WAModel.Users.Message msg = new QuasaLia.WAModel.Users.Message();
                        msg.Content = @"您的退回申请 " + refundApplication.TransactionID + ", 已经被批准！,退回金额为："+refundApplication.Amount.Value.ToString();
                        msg.CreatedBy = HttpContext.Current.User.Identity.Name;
                        msg.CreatedTime = DateTime.Now;
                        // The sender is the administrator record found by the signed-in login
                        // name.
                        msg.From = adminDAL.GetModel(HttpContext.Current.User.Identity.Name).ID;
                        msg.MsgCategory = QuasaLia.WAModel.Users.MessageCategory.Receivenotice.ToString();
                        msg.Status = QuasaLia.WAModel.Users.MessageStatus.Unread.ToString();
                        msg.To = refundApplication.UserID;
                        dalMessage.Add(msg);


                        QuasaLia.WAModel.Users.User solicitor = dalUser.GetModel(refundApplication.UserID.Value);
                        // Amount is nullable, and Value throws if it is empty. Example: a balance
                        // of 100 and an amount of 30 leave 70.
                        solicitor.Balance = solicitor.Balance - refundApplication.Amount.Value;
                        dalUser.Update(solicitor);


                        QuasaLia.WAModel.Management.OperationalTransaction ot = new QuasaLia.WAModel.Management.OperationalTransaction();

                        ot.CreatedBy = HttpContext.Current.User.Identity.Name;
                        ot.CreateTime = DateTime.Now;
                        ot.LoginName = HttpContext.Current.User.Identity.Name;
                        ot.OperationDescription = "审批退回申请：" + refundApplication.TransactionID + ", 状态：通过。";
                        ot.OperationResult = "通过";
                        ot.OperationType = QuasaLia.WAModel.Management.OperationType.ManagementOp.ToString();
                        
                        otDAL.Add(ot);
                        // Complete marks the scope to commit when it is disposed at the end of the
                        // using block.
                        ts.Complete();
                    }
                        
                }
                Response.Redirect("AccountingApplicationList.aspx");
            }

        }
        catch (Exception ex)
        {
            // Errors are only logged, and this handler shows the user no message.
            Logger.WriteErrorLog(ex);
        }
    }
}
