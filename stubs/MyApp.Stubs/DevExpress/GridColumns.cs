// Stand-in for DevExpress.Blazor's grid columns and total summary items: they render nothing themselves; they register
// with the grid that holds them (a cascading value) and give it their header, their cells and their summary.
using DevExpress.Blazor.Internal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace DevExpress.Blazor;

public abstract class DxGridColumn : ComponentBase, IDisposable
{
    [CascadingParameter] internal IGridPartRegistry Grid { get; set; }

    [Parameter] public string? Width { get; set; }

    internal abstract RenderFragment Header { get; }
    internal abstract RenderFragment Cell(IGrid grid, object dataItem);

    protected override void OnInitialized() => Grid.Add(this);

    public void Dispose() => Grid.Remove(this);
}

public class DxGridDataColumn : DxGridColumn
{
    [Parameter] public string Caption { get; set; }
    [Parameter] public string FieldName { get; set; }
    [Parameter] public GridColumnSortOrder SortOrder { get; set; }
    [Parameter] public RenderFragment<GridDataColumnCellDisplayTemplateContext>? CellDisplayTemplate { get; set; }
    // The plug-in sorts one column and shows no filter row: taken, not used.
    [Parameter] public int SortIndex { get; set; }
    [Parameter] public bool FilterRowEditorVisible { get; set; }

    /// <summary>
    /// A Caption left null gives an empty header in this stub, whereas the DevExpress data column
    /// builds its header text from FieldName when no Caption is set.
    /// </summary>
    internal override RenderFragment Header => builder => builder.AddContent(0, Caption);

    internal override RenderFragment Cell(IGrid grid, object dataItem)
    {
        if (CellDisplayTemplate != null)
            return CellDisplayTemplate(new GridDataColumnCellDisplayTemplateContext(grid, dataItem));
        var value = grid.GetDataItemValue(dataItem, FieldName);
        return builder => RenderValue(builder, value);
    }

    private static void RenderValue(RenderTreeBuilder builder, object? value)
    {
        if (value is bool check)
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "checkbox");
            builder.AddAttribute(2, "checked", check);
            builder.AddAttribute(3, "disabled", true);
            builder.CloseElement();
        }
        else
            builder.AddContent(4, DisplayFormatter.Format(value, null));
    }
}

public class DxGridCommandColumn : DxGridColumn
{
    [Parameter] public RenderFragment<GridCommandColumnHeaderTemplateContext>? HeaderTemplate { get; set; }
    [Parameter] public RenderFragment<GridCommandColumnCellDisplayTemplateContext>? CellDisplayTemplate { get; set; }

    /// <summary>
    /// With no templates set, this stub leaves the command column's header and cells empty, whereas
    /// the DevExpress command column shows its New, Edit and Delete buttons by default.
    /// </summary>
    internal override RenderFragment Header =>
        builder => builder.AddContent(0, HeaderTemplate?.Invoke(new GridCommandColumnHeaderTemplateContext()));

    internal override RenderFragment Cell(IGrid grid, object dataItem) =>
        builder => builder.AddContent(0, CellDisplayTemplate?.Invoke(new GridCommandColumnCellDisplayTemplateContext(dataItem)));
}

public class DxGridSummaryItem : ComponentBase, IDisposable
{
    [CascadingParameter] internal IGridPartRegistry Grid { get; set; }

    [Parameter] public GridSummaryItemType SummaryType { get; set; }
    [Parameter] public string? Name { get; set; }
    [Parameter] public string FieldName { get; set; }
    [Parameter] public string? ValueDisplayFormat { get; set; }

    protected override void OnInitialized() => Grid.Add(this);

    public void Dispose() => Grid.Remove(this);

    // The sum (the only SummaryType) of the field over every row of the grid (not only the page shown).
    internal object Calculate(IGrid grid, IEnumerable<object> rows) =>
        rows.Select(row => grid.GetDataItemValue(row, FieldName)).Where(value => value != null).Sum(Convert.ToDecimal);
}
