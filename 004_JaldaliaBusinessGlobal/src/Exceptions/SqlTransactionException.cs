/*
 * A distinct Exception subtype that callers can catch separately. It adds only the three standard
 * constructors.
 */
namespace Jaldalia.Business.Global.Exceptions;

public class SqlTransactionException : Exception
{
    public SqlTransactionException()
    {
    }

    public SqlTransactionException(string message)
        : base(message)
    {
    }

    public SqlTransactionException(string message, Exception inner)
        : base(message, inner)
    {
    }
}
