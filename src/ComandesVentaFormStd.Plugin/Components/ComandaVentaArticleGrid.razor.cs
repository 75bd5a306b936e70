/*
 * Renders the article lines of a sales order as a grid inside a loading panel, followed by a
 * delete confirmation popup and an optional line form popup. Every value shown and every handler
 * wired here comes from GridController, reached through the base class. It supplies the data,
 * keys, captions, permissions and popup state, and it receives the new, edit, delete, keyboard,
 * summary and popup events. The grid instance is written back into GridController.GridRef so
 * controller code can reach it. The line form is added to the tree only while
 * GridController.ShowPopupForm is true, and closing is reported back through
 * PopupFormIsClosedAsync.
 */
using System;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MyApp.BlazorComponents;
using MyApp.BlazorComponents.DialogsWindows;
using MyApp.BlazorServer.Abstractions;
using MyApp.ComandesVentaFormStd.Plugin.Models;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.Common.BlazorApp.Abstractions.Forms.GridForm;
using MyApp.CommonPlugin.Helpers;

namespace MyApp.ComandesVentaFormStd.Plugin.Components;

/// <summary>
/// Declares no fields or members of its own beyond the render method; all state it reads lives
/// behind GridController from ComandaVentaArticleGridBase.
/// </summary>
public class ComandaVentaArticleGrid : ComandaVentaArticleGridBase
{
    /// <summary>
    /// Blazor calls this on every render. The integer passed first to each builder call is a
    /// sequence number that Blazor uses to match frames between renders. Each number must stay
    /// fixed to its position, so new markup needs new numbers rather than shifting the existing
    /// ones.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // The loading panel wraps the whole grid, so while GridController.PanelLoading is true the
        // grid is covered together with its command buttons.
        __builder.OpenComponent<global::DevExpress.Blazor.DxLoadingPanel>(0);
        __builder.AddComponentParameter(1, "Visible", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(GridController.PanelLoading));
        // Every caption and text in this component is passed through GridController.ShowTrad with
        // its literal, rather than shown directly.
        __builder.AddComponentParameter(2, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.ShowTrad("Carregant...")));
        __builder.AddComponentParameter(3, "CssClass", "h-auto");
        __builder.AddAttribute(4, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<global::MyApp.BlazorComponents.AdsGridLinies>(5);
            // Data is declared as object on the grid, so DataSource is cast up; the grid reads
            // whatever collection the controller currently holds.
            __builder2.AddComponentParameter(6, "Data", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Object>((object)GridController.DataSource));
            // The key field names let the grid tell rows apart, for example when the data source
            // is replaced after an edit or delete.
            __builder2.AddComponentParameter(7, "KeyFieldNames", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<string>>(GridController.KeyFieldNames));
            // The controller's synchronous OnKeyDown is wrapped into an EventCallback with this
            // component as receiver, so the key event is dispatched through this component.
            __builder2.AddComponentParameter(8, "onkeydown", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs>((object)this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Action<global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs>>(GridController.OnKeyDown)));
            // Passed as a plain Action rather than an EventCallback, so the grid calls it directly
            // while building summary text; the only summary item defined below is the one named
            // "Custom".
            __builder2.AddComponentParameter(9, "CustomizeSummaryDisplayText", (Action<GridCustomizeSummaryDisplayTextEventArgs>)GridController.CustomizeSummaryDisplayText);
            __builder2.AddAttribute(10, "Columns", (global::Microsoft.AspNetCore.Components.RenderFragment)(__builder3 =>
            {
                // The command column holds the new button in its header and the edit and delete
                // links in each row cell.
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridCommandColumn>(11);
                __builder3.AddComponentParameter(12, "Width", "70px");
                __builder3.AddAttribute(13, "HeaderTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::DevExpress.Blazor.GridCommandColumnHeaderTemplateContext>)((context) => (__builder4) =>
                {
                    // Re-evaluated each time the header renders, so the new button appears or
                    // disappears as soon as CanNewRecord changes and the component re-renders.
                    if (GridController.CanNewRecord())
                    {
                        __builder4.OpenComponent<global::DevExpress.Blazor.DxButton>(14);
                        __builder4.AddComponentParameter(15, "name", "tt-new-model");
                        // NewRecord takes no arguments, so the mouse event data is discarded and
                        // the controller decides what a new line starts with.
                        __builder4.AddComponentParameter(16, "Click", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Action>(GridController.NewRecord)));
                        __builder4.AddComponentParameter(17, "title", GridController.ShowTrad("Nou"));
                        __builder4.AddComponentParameter(18, "RenderStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.ButtonRenderStyle>(global::DevExpress.Blazor.ButtonRenderStyle.Primary));
                        __builder4.AddComponentParameter(19, "IconCssClass", "fa-solid fa-plus ads-icon");
                        __builder4.CloseComponent();
                    }
                }));
                __builder3.AddAttribute(20, "CellDisplayTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::DevExpress.Blazor.GridCommandColumnCellDisplayTemplateContext>)((context) => (__builder4) =>
                {
                    __builder4.OpenElement(21, "a");
                    __builder4.AddAttribute(22, "name", "tt-edit-model");
                    __builder4.AddAttribute(23, "class", "btn-sm");
                    // The lambda captures this row's context, so each edit link passes its own
                    // DataItem to EditRecord. Unlike the new and delete buttons, the edit link has
                    // no permission check here.
                    __builder4.AddAttribute(24, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Action>((()=> GridController.EditRecord(context.DataItem)))));
                    __builder4.AddAttribute(25, "title", GridController.ShowTrad("Editar"));
                    // A void javascript href keeps the anchor styled as a link without navigating
                    // away when clicked.
                    __builder4.AddAttribute(26, "href", "javascript:void(0);");
                    __builder4.AddMarkupContent(27, "<i class=\"fa-solid fa-pen fa-lg ads-icon\"></i>");
                    __builder4.CloseElement();
                    // The delete link is rendered per row only when CanDeleteRecord returns true
                    // at render time.
                    if (GridController.CanDeleteRecord())
                    {
                        __builder4.OpenElement(28, "a");
                        __builder4.AddAttribute(29, "name", "tt-delete-model");
                        __builder4.AddAttribute(30, "class", "btn-sm");
                        // The lambda returns the Task from DeleteRecordAsync, so the EventCallback
                        // awaits it for the clicked row's DataItem instead of firing and
                        // forgetting.
                        __builder4.AddAttribute(31, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, () => GridController.DeleteRecordAsync(context.DataItem)));
                        __builder4.AddAttribute(32, "title", GridController.ShowTrad("Eliminar"));
                        __builder4.AddAttribute(33, "href", "javascript:void(0);");
                        __builder4.AddMarkupContent(34, "<i class=\"fa-solid fa-trash fa-lg ads-icon\"></i>");
                        __builder4.CloseElement();
                    }
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(35, "\r\n\r\n            ");
                // Line number is the only column with a SortIndex, so the grid starts sorted by
                // it, highest line first.
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>(36);
                __builder3.AddComponentParameter(37, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.ShowTrad("Linia")));
                __builder3.AddComponentParameter(38, "FieldName", "Linia");
                __builder3.AddComponentParameter(39, "Width", "70px");
                __builder3.AddComponentParameter(40, "SortIndex", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(0));
                __builder3.AddComponentParameter(41, "SortOrder", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.GridColumnSortOrder>(global::DevExpress.Blazor.GridColumnSortOrder.Descending));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(42, "\r\n            ");
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>(43);
                __builder3.AddComponentParameter(44, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.ShowTrad("Codi article")));
                __builder3.AddComponentParameter(45, "FieldName", "CodiArticle");
                __builder3.AddComponentParameter(46, "Width", "120px");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(47, "\r\n            ");
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>(48);
                __builder3.AddComponentParameter(49, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.ShowTrad("Descripció")));
                __builder3.AddComponentParameter(50, "FieldName", "Descripcio");
                __builder3.AddComponentParameter(51, "Width", "100%");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(52, "\r\n            ");
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>(53);
                __builder3.AddComponentParameter(54, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.ShowTrad("Unitat")));
                __builder3.AddComponentParameter(55, "FieldName", "TipusUnitat");
                __builder3.AddComponentParameter(56, "Width", "70px");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(57, "\r\n            ");
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>(58);
                __builder3.AddComponentParameter(59, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.ShowTrad("Quant. 1")));
                __builder3.AddComponentParameter(60, "FieldName", "Quantitat1");
                __builder3.AddComponentParameter(61, "Width", "100px");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(62, "\r\n            ");
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>(63);
                __builder3.AddComponentParameter(64, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.ShowTrad("Quant. 2")));
                __builder3.AddComponentParameter(65, "FieldName", "Quantitat2");
                __builder3.AddComponentParameter(66, "Width", "100px");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(67, "\r\n            ");
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>(68);
                __builder3.AddComponentParameter(69, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.ShowTrad("Quant. 1 pendent")));
                __builder3.AddComponentParameter(70, "FieldName", "Quantitat1Pendent");
                __builder3.AddComponentParameter(71, "Width", "140px");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(72, "\r\n            ");
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>(73);
                __builder3.AddComponentParameter(74, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.ShowTrad("Quant. 2 pendent")));
                __builder3.AddComponentParameter(75, "FieldName", "Quantitat2Pendent");
                __builder3.AddComponentParameter(76, "Width", "140px");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(77, "\r\n            ");
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>(78);
                __builder3.AddComponentParameter(79, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.ShowTrad("Preu")));
                __builder3.AddComponentParameter(80, "FieldName", "PreuDivisa");
                __builder3.AddComponentParameter(81, "Width", "100px");
                // The column stays bound to PreuDivisa for the grid's own data operations, but
                // each cell displays the row's separate PreuDivisaAmbMask value instead.
                __builder3.AddAttribute(82, "CellDisplayTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.GridDataColumnCellDisplayTemplateContext>)(context => (__builder4) =>
                {
                    __builder4.AddContent(83, context.GetRowValue("PreuDivisaAmbMask"));

                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(84, "\r\n            ");
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>(85);
                __builder3.AddComponentParameter(86, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.ShowTrad("Import línia")));
                __builder3.AddComponentParameter(87, "FieldName", "ImportLiniaDivisa");
                __builder3.AddComponentParameter(88, "Width", "120px");
                // As with the price column, the cell shows ImportLiniaDivisaAmbMask while the
                // column and the summary below stay bound to ImportLiniaDivisa.
                __builder3.AddAttribute(89, "CellDisplayTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.GridDataColumnCellDisplayTemplateContext>)(context => (__builder4) =>
                {
                    __builder4.AddContent(90, context.GetRowValue("ImportLiniaDivisaAmbMask"));

                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(91, "\r\n            ");
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridDataColumn>(92);
                __builder3.AddComponentParameter(93, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.ShowTrad("Servida")));
                __builder3.AddComponentParameter(94, "FieldName", "Servida");
                __builder3.AddComponentParameter(95, "Width", "70px");
                // The filter row editor is hidden for this column only; every other column keeps
                // the grid's default.
                __builder3.AddComponentParameter(96, "FilterRowEditorVisible", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
                __builder3.CloseComponent();
            }));
            __builder2.AddAttribute(97, "TotalSummary", (global::Microsoft.AspNetCore.Components.RenderFragment)(__builder3 =>
            {
                // Sums ImportLiniaDivisa over the rows, not the display field, then formats the
                // total with DecimalsImportMask. For example, two lines of 10.5 and 4.25 give
                // 14.75 before formatting. The name "Custom" is what CustomizeSummaryDisplayText
                // can use to recognize this item.
                __builder3.OpenComponent<global::DevExpress.Blazor.DxGridSummaryItem>(98);
                __builder3.AddComponentParameter(99, "SummaryType", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.GridSummaryItemType>(global::DevExpress.Blazor.GridSummaryItemType.Sum));
                __builder3.AddComponentParameter(100, "Name", "Custom");
                __builder3.AddComponentParameter(101, "FieldName", "ImportLiniaDivisa");
                __builder3.AddComponentParameter(102, "ValueDisplayFormat", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.DecimalsImportMask));
                __builder3.CloseComponent();
            }));
            // GridRef is assigned by this component only when the grid is rendered, so controller
            // code must not rely on this assignment before the first render.
            __builder2.AddComponentReferenceCapture(103, (__value) => { GridController.GridRef = (global::MyApp.BlazorComponents.AdsGridLinies)__value; });
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(104, "\r\n\r\n");
        // The delete popup is always in the render tree; only its Visible flag changes, and
        // ShowDeletePopup is called on every render to decide it.
        __builder.OpenComponent<global::MyApp.BlazorComponents.DialogsWindows.AdsDeleteMessagePopup>(105);
        __builder.AddComponentParameter(106, "Visible", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(GridController.ShowDeletePopup()));
        __builder.AddComponentParameter(107, "HeaderText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.ShowTrad("Eliminar")));
        __builder.AddComponentParameter(108, "BodyText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.ShowTrad("Vol eliminar aquest registre?")));
        __builder.AddComponentParameter(109, "PrimaryText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.ShowTrad("Si")));
        __builder.AddComponentParameter(110, "SecondaryText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GridController.ShowTrad("No")));
        // The popup reports a bool to each button callback; the yes button goes to
        // OnAcceptMessagePopupClickAsync and the no button to OnRejectMessagePopupClickAsync.
        __builder.AddComponentParameter(111, "OnClickPrimary", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Boolean>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>((object)this, GridController.OnAcceptMessagePopupClickAsync)));
        __builder.AddComponentParameter(112, "OnClickSecondary", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Boolean>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>((object)this, GridController.OnRejectMessagePopupClickAsync)));
        __builder.CloseComponent();
        // When ShowPopupForm turns false, the form component is removed from the tree and its
        // instance is discarded, so each opening starts a fresh form.
        if (GridController.ShowPopupForm)
        {
            __builder.OpenComponent<global::MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaArticleForm>(113);
            // The form receives the shared root model and the keys of the selected line from the
            // controller, so the controller must set ComandaVentaArticlePkeys before it sets
            // ShowPopupForm.
            __builder.AddComponentParameter(114, "RootModel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MyApp.ComandesVentaFormStd.Plugin.Models.ComandaVentaRootModel>(GridController.RootModel));
            __builder.AddComponentParameter(115, "ComandaVentaArticlePkeys", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MyApp.ComandesVentaFormStd.Plugin.Projections.ComandaVentaArticlePkeysDto>(GridController.ComandaVentaArticlePkeys));
            // Inside this branch the value passed is always true; the form receives it as a
            // parameter rather than reading the controller.
            __builder.AddComponentParameter(116, "ShowPopupForm", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(GridController.ShowPopupForm));
            // PopupFormAction tells the form which action it was opened for, as set by the
            // controller before the form is shown.
            __builder.AddComponentParameter(117, "PopupFormAction", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MyApp.Common.Enums.FormAction>(GridController.PopupFormAction));
            // The argument-less async callback runs PopupFormIsClosedAsync when the form reports
            // that it has closed. The form disappears only when the controller's ShowPopupForm
            // becomes false on a later render.
            __builder.AddComponentParameter(118, "PopupFormIsClosed", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create((object)this, GridController.PopupFormIsClosedAsync)));
            __builder.CloseComponent();
        }
    }
}
