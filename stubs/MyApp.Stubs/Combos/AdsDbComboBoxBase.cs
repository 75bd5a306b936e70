// Stand-in for the common part of the ERP's database combo boxes (MyApp.CBComponents): an AdsComboBox whose rows are
// read from the database (filtered by the codes the caller passes), shown as "code - name" (or the code alone), and that raises
// SelectedItemChangedAsync with the chosen row after ValueChanged.
using System.Linq.Expressions;
using Dotnetsvcs.DbCtx.Abstractions;
using Microsoft.AspNetCore.Components;
using Microsoft.EntityFrameworkCore;
using MyApp.BlazorComponents;

namespace MyApp.CBComponents;

public abstract class AdsDbComboBoxBase<TEntity, TRow, TValue> : AdsComboBox<TRow, TValue> where TEntity : class
{
    [Inject] private IDbCtxWrapperFactory DbCtxFactory { get; set; }

    [Parameter] public EventCallback<TRow> SelectedItemChangedAsync { get; set; }

    private List<TRow> rows = new();
    private object? loadedFilter;
    private bool loaded;

    // The codes the rows depend on: the rows are read again when they change.
    protected virtual object? FilterKey => null;

    protected abstract IQueryable<TEntity> Filter(IQueryable<TEntity> entities);
    protected abstract Expression<Func<TEntity, TRow>> ToRow { get; }
    protected abstract Func<TRow, TValue> ValueOf { get; }
    protected abstract Func<TRow, string?> TextOf { get; }

    protected override IEnumerable<TRow> Items => rows;
    protected override TValue GetValue(TRow item) => ValueOf(item);
    protected override string GetText(TRow item) => TextOf(item) is { Length: > 0 } text ? $"{ValueOf(item)} - {text}" : $"{ValueOf(item)}";
    protected override Task OnItemSelectedAsync(TRow item) => SelectedItemChangedAsync.InvokeAsync(item);

    protected override async Task OnParametersSetAsync()
    {
        var filter = FilterKey;
        if (loaded && Equals(filter, loadedFilter)) return;
        using var ctx = DbCtxFactory.CreateCtx();
        rows = await Filter(ctx.SetAsNoTracking<TEntity>()).Select(ToRow).ToListAsync();
        loadedFilter = filter;
        loaded = true;
    }
}
