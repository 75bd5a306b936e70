/*
 * Renders the shipping screen for sales order lines. On the left, a loading panel wraps a grid of
 * lines that allows several rows to be selected. On the right, a form is bound to
 * GridController.SelectedItem, followed by a row of three buttons, and a confirmation popup sits
 * below everything. The component keeps no state of its own: every value, caption, flag and
 * handler is read from or forwarded to GridController. Grid selection changes go to
 * OnSelectedDataItemChanged, and the resulting re-render refreshes the form. Because the form
 * dereferences SelectedItem directly, SelectedItem must not be null whenever this component
 * renders.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MyApp.BlazorComponents;
using MyApp.BlazorComponents.DialogsWindows;
using MyApp.NavigationPlugin.Abstractions;
using System.Runtime.CompilerServices;

namespace MyApp.ComandesVentaFormStd.Plugin.Components;

/// <summary>
/// Displays controller state and wires user actions back to GridController. All decisions, such as
/// loading, selecting, enabling and confirming, are made outside this type.
/// </summary>
public class ComandaVentaExpedicioGrid : ComandaVentaExpedicioGridBase
{
    /// <summary>
    /// The integer passed with each call is a sequence number that Blazor's renderer uses to diff
    /// successive renders. Numbers must stay fixed for a given position and increase through the
    /// method, so inserting a new element means giving it numbers that fit between its neighbours
    /// rather than reusing existing ones. Every Open call must also be matched by its Close in
    /// strictly nested order, or the builder throws.
    /// </summary>
    protected override void BuildRenderTree( RenderTreeBuilder __builder )
    {
        // The outer box holds both halves and the button group. It stays open until the final
        // CloseElement calls, so the popup at the end is a sibling of this box, not a child of it.
        __builder.OpenElement( 0, "div" );
        __builder.AddAttribute( 1, "class", "expedicio-form-box" );
        __builder.OpenElement( 2, "div" );
        __builder.AddAttribute( 3, "class", "expedicio-form-left" );
        // The loading panel wraps the grid and covers it while GridController.PanelLoading is
        // true. The flag is read on each render, so the panel only appears or disappears when this
        // component re-renders after the controller changes it.
        __builder.OpenComponent<global::DevExpress.Blazor.DxLoadingPanel>( 4 );
        __builder.AddComponentParameter( 5, "Visible", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>( GridController.PanelLoading ) );
        // Every caption in this method passes through GridController.ShowTrad as a literal key.
        // Changing one of these strings changes what ShowTrad is asked for, not just the visible
        // text.
        __builder.AddComponentParameter( 6, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Carregant..." ) ) );
        __builder.AddComponentParameter( 7, "CssClass", "h-auto" );
        // The grid is supplied as the panel's child fragment. It is therefore built whenever the
        // panel renders, and GridController.DataSource and KeyFieldNames are read fresh at that
        // moment.
        __builder.AddAttribute( 8, "ChildContent", (RenderFragment) ( ( __builder2 ) =>
        {
            __builder2.OpenComponent<global::MyApp.BlazorComponents.AdsGridLinies>( 9 );
            // DataSource is passed untyped. Each column's FieldName below must match a property
            // name on the items it contains.
            __builder2.AddComponentParameter( 10, "Data", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>( GridController.DataSource ) );
            // KeyFieldNames tells the grid which fields identify a row, which is what lets it keep
            // track of selected rows across renders and paging.
            __builder2.AddComponentParameter( 11, "KeyFieldNames", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IReadOnlyList<string>>( GridController.KeyFieldNames ) );
            __builder2.AddComponentParameter( 12, "style", "margin-top: 8px;" );
            // Multiple selection combined with AllowSelectRowByClick lets the user change the
            // selection by clicking a row, not only through a checkbox column.
            __builder2.AddComponentParameter( 13, "SelectionMode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.GridSelectionMode>( global::DevExpress.Blazor.GridSelectionMode.Multiple ) );
            __builder2.AddComponentParameter( 14, "AllowSelectRowByClick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>( true ) );
            // Creating the callback with this as the receiver means that, once
            // OnSelectedDataItemChanged finishes, this component re-renders. That re-render is
            // what moves the right-hand form and the Expedir button state onto the newly selected
            // item.
            __builder2.AddComponentParameter( 15, "SelectedDataItemChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<object>>( global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<object>( this, OnSelectedDataItemChanged ) ) );
            // Fifteen rows per page with the filter row hidden. A source of 40 lines therefore
            // shows as three pages: 15, 15 and 10.
            __builder2.AddComponentParameter( 16, "PageSize", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>( 15 ) );
            __builder2.AddComponentParameter( 17, "ShowFilterRow", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>( false ) );
            // Defines six columns. Descripció takes width 100% so it absorbs whatever space the
            // fixed-width columns (100, 100, 80, 80 and 70 px) leave over.
            __builder2.AddAttribute( 18, "Columns", (RenderFragment) ( ( __builder3 ) =>
            {
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>( 19 );
                __builder3.AddComponentParameter( 20, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Codi" ) ) );
                __builder3.AddComponentParameter( 21, "FieldName", "CodiArticle" );
                __builder3.AddComponentParameter( 22, "Width", "100px" );
                __builder3.CloseComponent();
                // Whitespace markup between columns carries its own sequence number like any other
                // frame, so removing it would shift nothing else but must not reuse its number.
                __builder3.AddMarkupContent( 23, "\r\n                    " );
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>( 24 );
                __builder3.AddComponentParameter( 25, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Descripció" ) ) );
                __builder3.AddComponentParameter( 26, "FieldName", "Descripcio" );
                __builder3.AddComponentParameter( 27, "Width", "100%" );
                __builder3.CloseComponent();
                __builder3.AddMarkupContent( 28, "\r\n                    " );
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>( 29 );
                __builder3.AddComponentParameter( 30, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Serie/lot" ) ) );
                __builder3.AddComponentParameter( 31, "FieldName", "NumSerieLot" );
                __builder3.AddComponentParameter( 32, "Width", "100px" );
                __builder3.CloseComponent();
                __builder3.AddMarkupContent( 33, "\r\n                    " );
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>( 34 );
                __builder3.AddComponentParameter( 35, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Pendents" ) ) );
                // The Pendents and Serveixo columns show the Quantitat2 fields. The form below
                // captions these same fields "Unitats pendents" and "Unitats a servir", while the
                // Quantitat1 fields appear only in the form.
                __builder3.AddComponentParameter( 36, "FieldName", "Quantitat2Pendent" );
                __builder3.AddComponentParameter( 37, "Width", "80px" );
                __builder3.CloseComponent();
                __builder3.AddMarkupContent( 38, "\r\n                    " );
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>( 39 );
                __builder3.AddComponentParameter( 40, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Serveixo" ) ) );
                // Serveixo displays Quantitat2AServir, the same property the "Unitats a servir"
                // editor on the right writes to.
                __builder3.AddComponentParameter( 41, "FieldName", "Quantitat2AServir" );
                __builder3.AddComponentParameter( 42, "Width", "80px" );
                __builder3.CloseComponent();
                __builder3.AddMarkupContent( 43, "\r\n                    " );
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>( 44 );
                __builder3.AddComponentParameter( 45, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Servit" ) ) );
                // Servit displays ArticleServit, the same property the checkbox in the form is
                // bound to.
                __builder3.AddComponentParameter( 46, "FieldName", "ArticleServit" );
                __builder3.AddComponentParameter( 47, "Width", "70px" );
                __builder3.CloseComponent();
            } ) );
            // After the grid renders, its instance is stored in GridController.GridRef. Any code
            // reading GridRef sees no grid until the first render has completed and this capture
            // has run.
            __builder2.AddComponentReferenceCapture( 48, (__value) =>
            {
                GridController.GridRef = (global::MyApp.BlazorComponents.AdsGridLinies)__value;
            } );
            __builder2.CloseComponent();
        } ) );
        // Closes the loading panel, then the left half's div.
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent( 49, "\r\n\r\n    " );
        // The right half holds the form group and, nested inside it, the button group. Three
        // CloseElement calls at the end unwind the button div, this div and the outer box, in that
        // order.
        __builder.OpenElement( 50, "div" );
        __builder.AddAttribute( 51, "class", "expedicio-form-right" );
        // ColSpanMd 12 makes the group span the full row. The items inside use ColSpanMd values
        // that add up to 12 per row: Article 9 plus Servit 3, then Descripció 12, then three pairs
        // of 6 plus 6.
        __builder.OpenComponent<global::DevExpress.Blazor.DxFormLayoutGroup>( 52 );
        __builder.AddComponentParameter( 53, "ColSpanMd", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>( 12 ) );
        __builder.AddComponentParameter( 54, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Expedir" ) ) );
        __builder.AddAttribute( 55, "Items", (RenderFragment) ( ( __builder2 ) =>
        {
            __builder2.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>( 56 );
            __builder2.AddComponentParameter( 57, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Article" ) ) );
            __builder2.AddComponentParameter( 58, "ColSpanMd", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>( 9 ) );
            // The item's context argument is ignored. Every field in this group reads
            // GridController.SelectedItem directly, so a null SelectedItem throws here during
            // render.
            __builder2.AddAttribute( 59, "ChildContent", (RenderFragment<object>)((context) => ( __builder3 ) =>
            {
                __builder3.OpenComponent<global::MyApp.BlazorComponents.AdsTextBox>( 60 );
                // The text box is disabled, so Article is display-only. The change callback below
                // only runs if the box raises TextChanged.
                __builder3.AddComponentParameter( 61, "Enabled", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>( false ) );
                __builder3.AddComponentParameter( 62, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.SelectedItem.CodiArticle ) );
                // The callback assigns the new text straight back to SelectedItem.CodiArticle. The
                // trailing argument only fixes the callback's value type as string.
                __builder3.AddComponentParameter( 63, "TextChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<string>>( global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>( this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback( this, __value => GridController.SelectedItem.CodiArticle = __value, GridController.SelectedItem.CodiArticle ) ) ) );
                // The expression names the bound property, which bound input components use to
                // associate the field with edit-context validation.
                __builder3.AddComponentParameter( 64, "TextExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<string>>>( () => GridController.SelectedItem.CodiArticle ) );
                __builder3.CloseComponent();
            } ) );
            __builder2.CloseComponent();
            __builder2.AddMarkupContent( 65, "\r\n\r\n                " );
            __builder2.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>( 66 );
            __builder2.AddComponentParameter( 67, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Servit" ) ) );
            __builder2.AddComponentParameter( 68, "ColSpanMd", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>( 3 ) );
            __builder2.AddAttribute( 69, "ChildContent", (RenderFragment<object>)((context) => ( __builder3 ) =>
            {
                // Builds an AdsCheckBox bound two-way to SelectedItem.ArticleServit. A change
                // writes straight to the selected item, and the bool callback is created with this
                // as the receiver so the form re-renders afterwards.
                __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaExpedicioGrid.TypeInference.CreateAdsCheckBox_0( __builder3, 70, 71, true, 72, GridController.SelectedItem.ArticleServit, 73, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>( this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback( this, __value => GridController.SelectedItem.ArticleServit = __value, GridController.SelectedItem.ArticleServit ) ), 74, (global::System.Linq.Expressions.Expression<global::System.Func<bool>>)(() => GridController.SelectedItem.ArticleServit) );
            } ) );
            __builder2.CloseComponent();
            __builder2.AddMarkupContent( 75, "\r\n\r\n                " );
            __builder2.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>( 76 );
            __builder2.AddComponentParameter( 77, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Descripció" ) ) );
            __builder2.AddComponentParameter( 78, "ColSpanMd", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>( 12 ) );
            __builder2.AddAttribute( 79, "ChildContent", (RenderFragment<object>)((context) => ( __builder3 ) =>
            {
                // Descripció, Unitat and Nº Sèrie/Lot below follow the same pattern as Article: a
                // disabled text box bound to one string property of SelectedItem.
                __builder3.OpenComponent<global::MyApp.BlazorComponents.AdsTextBox>( 80 );
                __builder3.AddComponentParameter( 81, "Enabled", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>( false ) );
                __builder3.AddComponentParameter( 82, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.SelectedItem.Descripcio ) );
                __builder3.AddComponentParameter( 83, "TextChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<string>>( global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>( this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback( this, __value => GridController.SelectedItem.Descripcio = __value, GridController.SelectedItem.Descripcio ) ) ) );
                __builder3.AddComponentParameter( 84, "TextExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<string>>>( () => GridController.SelectedItem.Descripcio ) );
                __builder3.CloseComponent();
            } ) );
            __builder2.CloseComponent();
            __builder2.AddMarkupContent( 85, "\r\n\r\n                " );
            __builder2.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>( 86 );
            __builder2.AddComponentParameter( 87, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Unitat" ) ) );
            __builder2.AddComponentParameter( 88, "ColSpanMd", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>( 6 ) );
            __builder2.AddAttribute( 89, "ChildContent", (RenderFragment<object>)((context) => ( __builder3 ) =>
            {
                __builder3.OpenComponent<global::MyApp.BlazorComponents.AdsTextBox>( 90 );
                __builder3.AddComponentParameter( 91, "Enabled", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>( false ) );
                // TipusUnitat is shown only in this form; the grid has no column for it.
                __builder3.AddComponentParameter( 92, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.SelectedItem.TipusUnitat ) );
                __builder3.AddComponentParameter( 93, "TextChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<string>>( global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>( this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback( this, __value => GridController.SelectedItem.TipusUnitat = __value, GridController.SelectedItem.TipusUnitat ) ) ) );
                __builder3.AddComponentParameter( 94, "TextExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<string>>>( () => GridController.SelectedItem.TipusUnitat ) );
                __builder3.CloseComponent();
            } ) );
            __builder2.CloseComponent();
            __builder2.AddMarkupContent( 95, "\r\n\r\n                " );
            __builder2.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>( 96 );
            __builder2.AddComponentParameter( 97, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Nº Sèrie/Lot" ) ) );
            __builder2.AddComponentParameter( 98, "ColSpanMd", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>( 6 ) );
            __builder2.AddAttribute( 99, "ChildContent", (RenderFragment<object>)((context) => ( __builder3 ) =>
            {
                __builder3.OpenComponent<global::MyApp.BlazorComponents.AdsTextBox>( 100 );
                __builder3.AddComponentParameter( 101, "Enabled", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>( false ) );
                // NumSerieLot is the same property the grid's Serie/lot column displays.
                __builder3.AddComponentParameter( 102, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.SelectedItem.NumSerieLot ) );
                __builder3.AddComponentParameter( 103, "TextChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<string>>( global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>( this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback( this, __value => GridController.SelectedItem.NumSerieLot = __value, GridController.SelectedItem.NumSerieLot ) ) ) );
                __builder3.AddComponentParameter( 104, "TextExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<string>>>( () => GridController.SelectedItem.NumSerieLot ) );
                __builder3.CloseComponent();
            } ) );
            __builder2.CloseComponent();
            __builder2.AddMarkupContent( 105, "\r\n\r\n                " );
            __builder2.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>( 106 );
            __builder2.AddComponentParameter( 107, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Caixes pendents" ) ) );
            __builder2.AddComponentParameter( 108, "ColSpanMd", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>( 6 ) );
            __builder2.AddAttribute( 109, "ChildContent", (RenderFragment<object>)((context) => ( __builder3 ) =>
            {
                // Builds an AdsMaskedInput bound to the decimal SelectedItem.Quantitat1Pendent.
                // Changes are written back through a decimal callback, and the expression
                // identifies the bound property.
                __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaExpedicioGrid.TypeInference.CreateAdsMaskedInput_1( __builder3, 110, 111, false, 112, GridController.SelectedItem.Quantitat1Pendent, 113, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<decimal>( this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback( this, __value => GridController.SelectedItem.Quantitat1Pendent = __value, GridController.SelectedItem.Quantitat1Pendent ) ), 114, (global::System.Linq.Expressions.Expression<global::System.Func<decimal>>)(() => GridController.SelectedItem.Quantitat1Pendent) );
            } ) );
            __builder2.CloseComponent();
            __builder2.AddMarkupContent( 115, "\r\n\r\n                " );
            __builder2.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>( 116 );
            __builder2.AddComponentParameter( 117, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Unitats pendents" ) ) );
            __builder2.AddComponentParameter( 118, "ColSpanMd", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>( 6 ) );
            __builder2.AddAttribute( 119, "ChildContent", (RenderFragment<object>)((context) => ( __builder3 ) =>
            {
                // Same construction for Quantitat2Pendent. It differs from the box input above
                // only in the bound field, its sequence numbers and its caption.
                __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaExpedicioGrid.TypeInference.CreateAdsMaskedInput_2( __builder3, 120, 121, false, 122, GridController.SelectedItem.Quantitat2Pendent, 123, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<decimal>( this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback( this, __value => GridController.SelectedItem.Quantitat2Pendent = __value, GridController.SelectedItem.Quantitat2Pendent ) ), 124, (global::System.Linq.Expressions.Expression<global::System.Func<decimal>>)(() => GridController.SelectedItem.Quantitat2Pendent) );
            } ) );
            __builder2.CloseComponent();
            __builder2.AddMarkupContent( 125, "\r\n\r\n                " );
            __builder2.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>( 126 );
            __builder2.AddComponentParameter( 127, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Caixes a servir" ) ) );
            __builder2.AddComponentParameter( 128, "ColSpanMd", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>( 6 ) );
            __builder2.AddAttribute( 129, "ChildContent", (RenderFragment<object>)((context) => ( __builder3 ) =>
            {
                // Builds an AdsSpinEdit bound to SelectedItem.Quantitat1AServir. Each value change
                // assigns the decimal directly to the selected item and re-renders this component.
                __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaExpedicioGrid.TypeInference.CreateAdsSpinEdit_3( __builder3, 130, 131, true, 132, GridController.SelectedItem.Quantitat1AServir, 133, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<decimal>( this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback( this, __value => GridController.SelectedItem.Quantitat1AServir = __value, GridController.SelectedItem.Quantitat1AServir ) ), 134, (global::System.Linq.Expressions.Expression<global::System.Func<decimal>>)(() => GridController.SelectedItem.Quantitat1AServir) );
            } ) );
            __builder2.CloseComponent();
            __builder2.AddMarkupContent( 135, "\r\n\r\n                " );
            __builder2.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>( 136 );
            __builder2.AddComponentParameter( 137, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Unitats a servir" ) ) );
            __builder2.AddComponentParameter( 138, "ColSpanMd", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>( 6 ) );
            __builder2.AddAttribute( 139, "ChildContent", (RenderFragment<object>)((context) => ( __builder3 ) =>
            {
                // Spin editor for Quantitat2AServir, the same property shown in the grid's
                // Serveixo column. A value entered here is written to that property on
                // SelectedItem.
                __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaExpedicioGrid.TypeInference.CreateAdsSpinEdit_4( __builder3, 140, 141, true, 142, GridController.SelectedItem.Quantitat2AServir, 143, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<decimal>( this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback( this, __value => GridController.SelectedItem.Quantitat2AServir = __value, GridController.SelectedItem.Quantitat2AServir ) ), 144, (global::System.Linq.Expressions.Expression<global::System.Func<decimal>>)(() => GridController.SelectedItem.Quantitat2AServir) );
            } ) );
            __builder2.CloseComponent();
        } ) );
        __builder.CloseComponent();
        __builder.AddMarkupContent( 145, "\r\n\r\n        " );
        // The button group is nested inside the right half's div, after the form group, and closes
        // before that div does.
        __builder.OpenElement( 146, "div" );
        __builder.AddAttribute( 147, "class", "buttons-group expedicio-form-buttons" );
        __builder.OpenComponent<global::DevExpress.Blazor.DxButton>( 148 );
        __builder.AddComponentParameter( 149, "RenderStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.ButtonRenderStyle>( global::DevExpress.Blazor.ButtonRenderStyle.Info ) );
        __builder.AddComponentParameter( 150, "CssClass", "btn btn-sm dx-btn btn-info" );
        __builder.AddComponentParameter( 151, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Sel. tot" ) ) );
        // "Sel. tot" calls GridController.OnClickSelTotPerExpedir. Because the callback's receiver
        // is this component, it re-renders when the handler finishes.
        __builder.AddComponentParameter( 152, "Click", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>( global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>( this, GridController.OnClickSelTotPerExpedir ) ) );
        __builder.AddComponentParameter( 153, "Enabled", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>( true ) );
        __builder.CloseComponent();
        __builder.AddMarkupContent( 154, "\r\n\r\n            " );
        __builder.OpenComponent<global::DevExpress.Blazor.DxButton>( 155 );
        __builder.AddComponentParameter( 156, "RenderStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.ButtonRenderStyle>( global::DevExpress.Blazor.ButtonRenderStyle.Warning ) );
        __builder.AddComponentParameter( 157, "CssClass", "btn btn-sm dx-btn btn-warning" );
        __builder.AddComponentParameter( 158, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Neteja" ) ) );
        // "Neteja" calls GridController.OnClickNetejaSelPerExpedir and, like the other buttons, is
        // always enabled.
        __builder.AddComponentParameter( 159, "Click", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>( global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>( this, GridController.OnClickNetejaSelPerExpedir ) ) );
        __builder.AddComponentParameter( 160, "Enabled", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>( true ) );
        __builder.CloseComponent();
        __builder.AddMarkupContent( 161, "\r\n\r\n            " );
        __builder.OpenComponent<global::DevExpress.Blazor.DxButton>( 162 );
        __builder.AddComponentParameter( 163, "RenderStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.ButtonRenderStyle>( global::DevExpress.Blazor.ButtonRenderStyle.Success ) );
        __builder.AddComponentParameter( 164, "CssClass", "btn btn-sm dx-btn btn-success" );
        __builder.AddComponentParameter( 165, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Expedir" ) ) );
        // "Expedir" calls GridController.OnClickExpedir. It is the only button whose enabled state
        // is not a constant.
        __builder.AddComponentParameter( 166, "Click", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>( global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>( this, GridController.OnClickExpedir ) ) );
        // IsExpedirEnabled() is evaluated on every render, so the button's state only changes when
        // this component re-renders, for example after a selection change or a button click.
        __builder.AddComponentParameter( 167, "Enabled", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>( GridController.IsExpedirEnabled() ) );
        __builder.CloseComponent();
        // Closes the button group, then the right half, then the outer box.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent( 168, "\r\n\r\n" );
        // The confirmation popup sits outside the layout box. Its visibility comes only from
        // GridController.GridConfirmMessagePopupVisible, which this component reads but never
        // sets, so showing and hiding it is left entirely to the controller.
        __builder.OpenComponent<global::MyApp.BlazorComponents.DialogsWindows.AdsMessagePopup>( 169 );
        __builder.AddComponentParameter( 170, "Visible", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>( GridController.GridConfirmMessagePopupVisible ) );
        __builder.AddComponentParameter( 171, "HeaderText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Info." ) ) );
        __builder.AddComponentParameter( 172, "BodyText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Expedir els artícles seleccionats?" ) ) );
        __builder.AddComponentParameter( 173, "PrimaryText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "Si" ) ) );
        __builder.AddComponentParameter( 174, "SecondaryText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>( GridController.ShowTrad( "No" ) ) );
        // "Si" and "No" map to OnAcceptMessagePopupClickAsync and OnRejectMessagePopupClickAsync
        // respectively. Both are bool callbacks with this as the receiver, so the screen
        // re-renders after either handler completes.
        __builder.AddComponentParameter( 175, "OnClickPrimary", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<bool>>( global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>( this, GridController.OnAcceptMessagePopupClickAsync ) ) );
        __builder.AddComponentParameter( 176, "OnClickSecondary", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<bool>>( global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>( this, GridController.OnRejectMessagePopupClickAsync ) ) );
        __builder.CloseComponent();
    }
}
