/*
 * Binds UserTransaction, User and Message models to tables UserTransactions, Users and Messages.
 */
using M = QuasaLia.WAModel.Users;

namespace QuasaLia.WADAL.Users;

public class UserTransaction : Table<M.UserTransaction> { }

public class User : Table<M.User> { }

public class Message : Table<M.Message> { }
