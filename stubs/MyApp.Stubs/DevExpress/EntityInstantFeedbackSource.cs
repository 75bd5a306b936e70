// Stand-in for DevExpress.Data.Linq's EntityInstantFeedbackSource: it keeps the callback that gives the rows;
// the grid calls it and reads QueryableSource (the plug-in also sets KeyExpression; the grid keys its rows by KeyFieldNames).
// It is a Component: its owner disposes it (Dispose raises Disposed).
using System.ComponentModel;

namespace DevExpress.Data.Linq;

public class GetQueryableEventArgs : EventArgs
{
    public string? KeyExpression { get; set; }
    public IQueryable? QueryableSource { get; set; }
}

public class EntityInstantFeedbackSource : Component
{
    public EntityInstantFeedbackSource(Action<GetQueryableEventArgs> getQueryable) => GetQueryable = getQueryable;

    public Action<GetQueryableEventArgs> GetQueryable { get; }
}
