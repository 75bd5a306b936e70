// Stand-in for DevExpress.Blazor's IGrid: what the plug-in's controllers ask of the grid they hold
// (implemented by MyApp.BlazorComponents.AdsGridLinies).
namespace DevExpress.Blazor;

public interface IGrid
{
    int PageIndex { get; set; }
    int GetPageCount();
    // The index counts the rows of every page, in the grid's order.
    void SetFocusedRowIndex(int visibleIndex);
    void BeginUpdate();
    void EndUpdate();
    object? GetDataItemValue(object dataItem, string fieldName);
}

// How the columns and summary items find the grid that holds them (a cascading value of the grid).
internal interface IGridPartRegistry
{
    void Add(object part);
    void Remove(object part);
}
