// Stand-in for the ERP's MyApp.Domain.Exceptions.InvalidEntityOperationException: a domain rule was broken.
namespace MyApp.Domain.Exceptions;

public class InvalidEntityOperationException : Exception
{
    public InvalidEntityOperationException(string message) : base(message)
    {
    }
}
