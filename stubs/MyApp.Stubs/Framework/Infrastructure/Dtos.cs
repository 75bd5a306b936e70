// Stand-in for the ERP framework's MyApp.Application.Abstractions.Dtos: the DTO marker and the primary-key DTO
// (its key values in key order).
namespace MyApp.Application.Abstractions.Dtos;

public interface IDtoData
{
}

public interface IPksDto
{
    object[] GetPksArray();
}
