/*
 * Field-only models for user transactions, users and messages, plus single-value enums for their
 * status, category and type; field order gives the columns.
 */
using System;

namespace QuasaLia.WAModel.Users;

public class UserTransaction
{
    public string TransactionID;
    public int? UserID;
    public decimal? Amount;
    public string TransactionType, TransactionCategory, TransactionStatus, Remark, CreatedBy;
    public DateTime? CreateTime;
}

public class User
{
    public int ID;
    public decimal Balance;
}

public class Message
{
    /// <summary>
    /// From, being first, is the key the DAL uses to find and update a Message.
    /// </summary>
    public int? From, To;
    public string Content, MsgCategory, Status, CreatedBy;
    public DateTime CreatedTime;
}

public enum UserTransactionStatus { Succeed }
public enum UserTransactionCategory { Personal }
public enum UserTransactionType { Outcome }
public enum MessageCategory { Receivenotice }
public enum MessageStatus { Unread }
