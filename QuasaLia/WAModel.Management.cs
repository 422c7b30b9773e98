/*
 * Field-only models for administrators and operation records; declaration order gives the table
 * columns, the first being the key.
 */
using System;

namespace QuasaLia.WAModel.Management;

public class OperationalTransaction
{
    public string LoginName, OperationType, OperationDescription, OperationResult, CreatedBy;
    public DateTime CreateTime;
}

public class Administrator
{
    public string LoginName;
    public int ID;
}

public enum OperationType { ManagementOp }
