/*
 * Holds CodiExercici and CodiSerie filter values; CodiSerie starts empty, not null.
 */
namespace MyApp.ComandesVentaSharedStd.Projections;

public class ComandaVentaTabularFilterDto
{
    public int CodiExercici { get; set; }
    public string CodiSerie { get; set; } = string.Empty;
}
