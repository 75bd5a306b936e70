// Stand-in for the ERP's MyApp.Domain.Contracts.IDbEntity: marker of the database entities.
namespace MyApp.Domain.Contracts;

public interface IDbEntity
{
}
