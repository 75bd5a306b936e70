// Stand-in for the DevExpress.Blazor event arguments and template contexts that the plug-in receives.
using System.ComponentModel;

namespace DevExpress.Blazor;

// Raised by the grid for each total summary: DisplayText may be changed by the handler.
public class GridCustomizeSummaryDisplayTextEventArgs : EventArgs
{
    public object? Value { get; set; }
    public string DisplayText { get; set; } = "";
}

// Raised before a popup closes: Cancel = true keeps it open.
public class PopupClosingEventArgs : CancelEventArgs
{
}

// Raised after a flyout has closed.
public class FlyoutClosedEventArgs : EventArgs
{
}

// What a popup's or flyout's body template receives.
public interface IPopupElementInfo
{
}

public class GridCommandColumnHeaderTemplateContext
{
}

public class GridCommandColumnCellDisplayTemplateContext
{
    public GridCommandColumnCellDisplayTemplateContext(object dataItem) => DataItem = dataItem;

    public object DataItem { get; }
}

/// <summary>
/// Offers only GetRowValue; DevExpress's context also gives DataItem, Value and DisplayText.
/// </summary>
public class GridDataColumnCellDisplayTemplateContext
{
    private readonly IGrid _grid;
    private readonly object _dataItem;

    public GridDataColumnCellDisplayTemplateContext(IGrid grid, object dataItem)
    {
        _grid = grid;
        _dataItem = dataItem;
    }

    // The value of another field of the same row.
    public object? GetRowValue(string fieldName) => _grid.GetDataItemValue(_dataItem, fieldName);
}
