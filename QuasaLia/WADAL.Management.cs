/*
 * Binds Administrator and OperationalTransaction models to tables Administrators and
 * OperationalTransactions.
 */
using M = QuasaLia.WAModel.Management;

namespace QuasaLia.WADAL.Management;

public class Administrators : Table<M.Administrator> { }

public class OperationalTransaction : Table<M.OperationalTransaction> { }
