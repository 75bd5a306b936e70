/*
 * Renders the sales-order edit page as a tree of Blazor components, and reads every value, flag
 * and handler from FormController or hands it back there. An EditForm bound to
 * FormController.EditModel wraps a validated layout with these parts in order: a header row, tab
 * pages for general and additional data, an expedition grid shown only when EditModel.KeyDoc is
 * above zero, and a save/cancel bar. Outside the form sit an extra-info flyout, an unsaved-changes
 * prompt, a print-type choice and a report viewer, each shown or hidden through FormController
 * state. Static helpers at the end open the generic editors with their type argument inferred from
 * the bound value.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MyApp.Application.Features.ClientFeatures.Projections;
using MyApp.Application.Features.MonedaFeatures.Projections;
using MyApp.ComandesVentaFormStd.Plugin.Models;
using MyApp.Common.Data.Dtos;
using MyApp.Common.Data.Projections;
using MyApp.Common.Enums;
using MyApp.CommonPlugin.Interfaces;
using MyApp.CompositionRoot;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable IDE0060 // Remove unused parameter
namespace MyApp.ComandesVentaFormStd.Plugin.Components {
    public partial class ComandaVentaForm : ComandaVentaFormBase
    {
        /// <summary>
        /// Builds the whole page on each render by emitting frames into the builder in a fixed
        /// order. Blazor diffs the result against the previous render by the integer sequence
        /// numbers, so each number must stay tied to the same frame and keep rising through the
        /// method. Renumbering or reusing one makes the diff treat old frames as new. Every value
        /// is read from FormController at render time, so a change there shows only after a
        /// re-render, which the EventCallbacks below trigger on this component once their handler
        /// completes.
        /// </summary>
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The form owns validation and submit. The layout, validator, tabs and buttons are all
            // opened inside it so they receive its cascaded EditContext, while the flyout and
            // popups after it are siblings outside that context.
            __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.EditForm>(0);
            // EditForm captures unmatched parameters as HTML attributes, so name here and class
            // below end up on the rendered form element rather than on a component property.
            __builder.AddComponentParameter(1, "name", "comanda-venta-form");
            // Only Model is given, so EditForm creates its own EditContext from EditModel. If
            // FormController later swaps in a different EditModel instance, EditForm builds a
            // fresh EditContext, and earlier validation messages and modified-field tracking are
            // left with the old one.
            __builder.AddComponentParameter(2, "Model", FormController.EditModel);
            // On submit EditForm runs validation, including the FluentValidation rules attached
            // below. A passing result invokes HandleValidSubmitAsync and a failing one invokes
            // HandleInvalidSubmitAsync, so exactly one of the two runs per submit. The
            // parameterless lambdas ignore the EditContext the callback carries.
            __builder.AddComponentParameter(3, "OnValidSubmit", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Forms.EditContext>(this, async () => await FormController.HandleValidSubmitAsync()));
            __builder.AddComponentParameter(4, "OnInvalidSubmit", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Forms.EditContext>(this, async () => await FormController.HandleInvalidSubmitAsync()));
            __builder.AddComponentParameter(5, "class", "ads-popup-form");
            // The child content receives the form's EditContext as EditFormContext but never uses
            // it; each editor reaches validation through the cascaded context and its own
            // ValueExpression instead.
            __builder.AddAttribute(6, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<global::Microsoft.AspNetCore.Components.Forms.EditContext>)((EditFormContext) => (__builder2) => {
                // A vertical-caption DevExpress form layout stretched to full width holds every
                // item. Each AdsFormLayoutItem states a ColSpanMd out of DxFormLayout's
                // twelve-column grid, and the rows below are built so their spans add up to
                // twelve.
                __builder2.OpenComponent<global::DevExpress.Blazor.DxFormLayout>(7);
                __builder2.AddComponentParameter(8, "CaptionPosition", global::DevExpress.Blazor.CaptionPosition.Vertical);
                __builder2.AddComponentParameter(9, "CssClass", "w-100");
                __builder2.AddAttribute(10, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    // Attaches the FluentValidation validators to the cascaded EditContext, so it
                    // has to stay inside the EditForm where that context is cascaded.
                    __builder3.OpenComponent<global::Blazored.FluentValidation.FluentValidationValidator>(11);
                    // Opened and closed with no parameters or content; it works solely through the
                    // cascaded EditContext.
                    __builder3.CloseComponent();
                    // Whitespace text between items is ordinary content with its own sequence
                    // number. Removing it would leave the other numbers valid, since they only
                    // need to rise, not be contiguous.
                    __builder3.AddMarkupContent(12, "\r\n        ");
                    // Header row: Nº comanda (2), Exercici (1), Sèrie (1), an empty spacer (6) and
                    // Estat (2) give 2+1+1+6+2 = 12 columns, one full row.
                    __builder3.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(13);
                    // The literal is passed to FormController.ShowTrad and its return value
                    // becomes the caption. The same pattern holds for every caption, tab title,
                    // button and popup text below.
                    __builder3.AddComponentParameter(14, "Caption", FormController.ShowTrad("Nº comanda"));
                    __builder3.AddComponentParameter(15, "ColSpanMd", 2);
                    __builder3.AddAttribute(16, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder4) => {
                        // The order number goes through a spin editor with id
                        // codiComanda-spin-edit and format d7, which pads an integer to seven
                        // digits: 42 displays as 0000042, and a number longer than seven digits
                        // shows in full. ReadOnly and Enabled are both passed false, so the editor
                        // stays disabled in every form state, and GetIsReadOnly() only feeds
                        // OnReadOnlyChangedCssClass. Sequence numbers 17 to 25 travel into the
                        // helper so these frames keep fixed numbers.
                        __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaForm.TypeInference.CreateAdsSpinEdit_0<int>(__builder4, 17, 18, "codiComanda-spin-edit", 19, "d7", 20, false, 21, false, 22, FormController.GetIsReadOnly(), 23, FormController.EditModel.CodiComanda, 24, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.CodiComanda = __value, FormController.EditModel.CodiComanda)), 25, () => FormController.EditModel.CodiComanda);
                    }
                    ));
                    // Each Open must be matched by a Close after its parameters and child content;
                    // a missing or misplaced Close would nest the next item inside this one.
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(26, "\r\n        ");
                    __builder3.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(27);
                    __builder3.AddComponentParameter(28, "Caption", FormController.ShowTrad("Exercici"));
                    __builder3.AddComponentParameter(29, "ColSpanMd", 1);
                    __builder3.AddAttribute(30, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder4) => {
                        // The exercise code uses the helper variant without id or format. Enabled
                        // and ReadOnly are again both false, and the read-only flag reaches only
                        // OnReadOnlyChangedCssClass, so the value is shown but not edited here.
                        // The two-way binding still writes back to EditModel.CodiExercici if the
                        // editor raises ValueChanged.
                        __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaForm.TypeInference.CreateAdsSpinEdit_1<int>(__builder4, 31, 32, false, 33, false, 34, FormController.GetIsReadOnly(), 35, FormController.EditModel.CodiExercici, 36, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.CodiExercici = __value, FormController.EditModel.CodiExercici)), 37, () => FormController.EditModel.CodiExercici);
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(38, "\r\n        ");
                    __builder3.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(39);
                    __builder3.AddComponentParameter(40, "Caption", FormController.ShowTrad("Sèrie"));
                    __builder3.AddComponentParameter(41, "ColSpanMd", 1);
                    __builder3.AddAttribute(42, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder4) => {
                        // Series is a disabled text box: with Enabled false the user cannot type
                        // into it whatever GetIsReadOnly() returns. Text, TextChanged and
                        // TextExpression are still wired to EditModel.CodiSerie.
                        __builder4.OpenComponent<global::MyApp.BlazorComponents.AdsTextBox>(43);
                        __builder4.AddComponentParameter(44, "Enabled", false);
                        __builder4.AddComponentParameter(45, "ReadOnly", FormController.GetIsReadOnly());
                        __builder4.AddComponentParameter(46, "Text", FormController.EditModel.CodiSerie);
                        // The setter lambda writes straight into EditModel.CodiSerie.
                        // CreateInferredEventCallback uses the current value only to infer the
                        // callback's type argument, here string.
                        __builder4.AddComponentParameter(47, "TextChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.CodiSerie = __value, FormController.EditModel.CodiSerie)));
                        // The expression identifies EditModel.CodiSerie as the field, so
                        // validation messages for that property attach to this box.
                        __builder4.AddComponentParameter(48, "TextExpression", (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => FormController.EditModel.CodiSerie));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(49, "\r\n        ");
                    // Spacer with an empty caption and no content; it takes the six middle
                    // columns, so Estat lands at the right end of the header row.
                    __builder3.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(50);
                    __builder3.AddComponentParameter(51, "Caption", "");
                    __builder3.AddComponentParameter(52, "ColSpanMd", 6);
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(53, "\r\n        ");
                    __builder3.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(54);
                    __builder3.AddComponentParameter(55, "Caption", FormController.ShowTrad("Estat"));
                    __builder3.AddComponentParameter(56, "ColSpanMd", 2);
                    __builder3.AddAttribute(57, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder4) => {
                        // The state text is rebuilt on every render from EditModel.Estat as its
                        // numeric value, a dash, and its enum member name. An Estat whose numeric
                        // value is 3 becomes "3 - " followed by the member name. A value with no
                        // named member prints its number twice, as in "7 - 7".
                        var estatDesc = ((int)FormController.EditModel.Estat).ToString() + " - " + FormController.EditModel.Estat.ToString();
                        __builder4.OpenComponent<global::MyApp.BlazorComponents.AdsTextBox>(58);
                        __builder4.AddComponentParameter(59, "Enabled", false);
                        __builder4.AddComponentParameter(60, "ReadOnly", FormController.GetIsReadOnly());
                        __builder4.AddComponentParameter(61, "Text", estatDesc);
                        // TextChanged writes only into the local estatDesc, which the next render
                        // recomputes, so no typed text ever reaches EditModel.Estat. With Enabled
                        // false the box serves only for display.
                        __builder4.AddComponentParameter(62, "TextChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => estatDesc = __value, estatDesc)));
                        // The expression points at the local rather than a model property, so no
                        // EditModel field is tied to this box for validation messages.
                        __builder4.AddComponentParameter(63, "TextExpression", (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => estatDesc));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(64, "\r\n        ");
                    // Tab pages, in order: General (index 0), Dades adicionals (index 1), and
                    // Expedició (index 2), which is present only when EditModel.KeyDoc is above
                    // zero.
                    __builder3.OpenComponent<global::DevExpress.Blazor.DxFormLayoutTabPages>(65);
                    // OnDemand rendering builds a tab's content only when that tab is first
                    // activated, so the editors on later tabs are not created until the user opens
                    // them.
                    __builder3.AddComponentParameter(66, "RenderMode", global::DevExpress.Blazor.TabsRenderMode.OnDemand);
                    // ActiveTabIndex is two-way bound to FormController.ActiveTabIndex. The
                    // selected tab therefore survives re-renders, and setting that property on
                    // FormController switches tabs.
                    __builder3.AddComponentParameter(67, "ActiveTabIndex", FormController.ActiveTabIndex);
                    __builder3.AddComponentParameter(68, "ActiveTabIndexChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.ActiveTabIndex = __value, FormController.ActiveTabIndex)));
                    // Pages are listed inside this fragment in display order, and that order is
                    // what gives each page its index for ActiveTabIndex.
                    __builder3.AddAttribute(69, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::DevExpress.Blazor.DxFormLayoutTabPage>(70);
                        __builder4.AddComponentParameter(71, "Caption", FormController.ShowTrad("General"));
                        __builder4.AddAttribute(72, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            // First General row: Data (2), Data entrega (2), an empty item (2) and
                            // Magatzem (6) give 2+2+2+6 = 12 columns. The date, warehouse and
                            // client items carry the required-caption CSS class on their captions.
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(73);
                            __builder5.AddComponentParameter(74, "Caption", FormController.ShowTrad("Data"));
                            __builder5.AddComponentParameter(75, "ColSpanMd", 2);
                            __builder5.AddComponentParameter(76, "CaptionCssClass", "required-caption");
                            __builder5.AddAttribute(77, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The order date uses format dd/MM/yyyy, so day and month show two
                                // digits and the year four; day 5 of month 3 shows as 05/03/
                                // followed by the year. The helper infers T as DateTime from
                                // EditModel.Data.
                                __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaForm.TypeInference.CreateAdsDateEdit_2<global::System.DateTime>(__builder6, 78, 79, "dd/MM/yyyy", 80, FormController.GetIsReadOnly(), 81, FormController.EditModel.Data, 82, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.DateTime>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.Data = __value, FormController.EditModel.Data)), 83, () => FormController.EditModel.Data);
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(84, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(85);
                            __builder5.AddComponentParameter(86, "Caption", FormController.ShowTrad("Data entrega"));
                            __builder5.AddComponentParameter(87, "ColSpanMd", 2);
                            __builder5.AddComponentParameter(88, "CaptionCssClass", "required-caption");
                            __builder5.AddAttribute(89, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The delivery date repeats the format and binding pattern against
                                // EditModel.DataEntrega through its own helper of the same shape,
                                // so the two dates keep separate sequence numbers, 90 to 95
                                // against 78 to 83.
                                __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaForm.TypeInference.CreateAdsDateEdit_3<global::System.DateTime>(__builder6, 90, 91, "dd/MM/yyyy", 92, FormController.GetIsReadOnly(), 93, FormController.EditModel.DataEntrega, 94, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.DateTime>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.DataEntrega = __value, FormController.EditModel.DataEntrega)), 95, () => FormController.EditModel.DataEntrega);
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(96, "\r\n                ");
                            // Empty item with neither caption nor content; its two columns push
                            // Magatzem into the right half of the row.
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(97);
                            __builder5.AddComponentParameter(98, "ColSpanMd", 2);
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(99, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(100);
                            __builder5.AddComponentParameter(101, "Caption", FormController.ShowTrad("Magatzem"));
                            __builder5.AddComponentParameter(102, "ColSpanMd", 6);
                            __builder5.AddComponentParameter(103, "CaptionCssClass", "required-caption");
                            __builder5.AddAttribute(104, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The warehouse combo receives
                                // FormController.SessioDto.CodiEmpresa on each render and binds
                                // the integer EditModel.CodiMagatzem. The same company code is
                                // also handed to the client, tariff, representative, creditor and
                                // address combos.
                                __builder6.OpenComponent<global::MyApp.CBComponents.Magatzem.AdsMagatzemComboBox>(105);
                                __builder6.AddComponentParameter(106, "CodiEmpresa", FormController.SessioDto.CodiEmpresa);
                                __builder6.AddComponentParameter(107, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(108, "Value", FormController.EditModel.CodiMagatzem);
                                // Value, ValueChanged and ValueExpression form a two-way binding.
                                // The combo shows the integer from EditModel, writes a new
                                // selection back through the setter lambda, and uses the
                                // expression to locate the CodiMagatzem field for validation
                                // messages.
                                __builder6.AddComponentParameter(109, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.CodiMagatzem = __value, FormController.EditModel.CodiMagatzem)));
                                __builder6.AddComponentParameter(110, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<int>>)(() => FormController.EditModel.CodiMagatzem));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(111, "\r\n                ");
                            // Second General row: Client (6), Referència (3) and Freqüència (3)
                            // give 6+3+3 = 12 columns.
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(112);
                            __builder5.AddComponentParameter(113, "Caption", FormController.ShowTrad("Client"));
                            __builder5.AddComponentParameter(114, "ColSpanMd", 6);
                            __builder5.AddComponentParameter(115, "CaptionCssClass", "required-caption");
                            __builder5.AddAttribute(116, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                __builder6.OpenComponent<global::MyApp.CBComponents.Client.AdsClientComboBox>(117);
                                __builder6.AddComponentParameter(118, "CodiEmpresa", FormController.SessioDto.CodiEmpresa);
                                // Besides the plain value binding, the client combo raises
                                // SelectedItemChangedAsync with the chosen ClientMinimalRes, which
                                // is forwarded to OnSelectedClientEventHandlerAsync. Both
                                // callbacks target this component, so it re-renders after each,
                                // and any later render hands the address combo on the second tab
                                // the current CodiClient.
                                __builder6.AddComponentParameter(119, "SelectedItemChangedAsync", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<ClientMinimalRes>(this, async (ClientMinimalRes client) => await FormController.OnSelectedClientEventHandlerAsync(client)));
                                __builder6.AddComponentParameter(120, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(121, "Value", FormController.EditModel.CodiClient);
                                __builder6.AddComponentParameter(122, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.CodiClient = __value, FormController.EditModel.CodiClient)));
                                __builder6.AddComponentParameter(123, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<int>>)(() => FormController.EditModel.CodiClient));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(124, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(125);
                            __builder5.AddComponentParameter(126, "Caption", FormController.ShowTrad("Referència"));
                            __builder5.AddComponentParameter(127, "ColSpanMd", 3);
                            __builder5.AddAttribute(128, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // Free-text reference bound two-way to EditModel.Referencia.
                                // Unlike the header series box it is enabled, and its editability
                                // follows GetIsReadOnly().
                                __builder6.OpenComponent<global::MyApp.BlazorComponents.AdsTextBox>(129);
                                __builder6.AddComponentParameter(130, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(131, "Text", FormController.EditModel.Referencia);
                                __builder6.AddComponentParameter(132, "TextChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.Referencia = __value, FormController.EditModel.Referencia)));
                                __builder6.AddComponentParameter(133, "TextExpression", (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => FormController.EditModel.Referencia));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(134, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(135);
                            __builder5.AddComponentParameter(136, "Caption", FormController.ShowTrad("Freqüència"));
                            __builder5.AddComponentParameter(137, "ColSpanMd", 3);
                            __builder5.AddAttribute(138, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // Frequency is a plain string box bound to EditModel.Frequencia;
                                // no list or format limits what is typed.
                                __builder6.OpenComponent<global::MyApp.BlazorComponents.AdsTextBox>(139);
                                __builder6.AddComponentParameter(140, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(141, "Text", FormController.EditModel.Frequencia);
                                __builder6.AddComponentParameter(142, "TextChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.Frequencia = __value, FormController.EditModel.Frequencia)));
                                __builder6.AddComponentParameter(143, "TextExpression", (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => FormController.EditModel.Frequencia));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(144, "\r\n                ");
                            // Third General row: Tarifa (6), Moneda (3), an empty item (1) and
                            // Canvi (2) give 6+3+1+2 = 12 columns.
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(145);
                            __builder5.AddComponentParameter(146, "Caption", FormController.ShowTrad("Tarifa"));
                            __builder5.AddComponentParameter(147, "ColSpanMd", 6);
                            __builder5.AddAttribute(148, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The tariff combo receives the company code and binds the integer
                                // EditModel.CodiTarifa, with no selection handler beyond the value
                                // binding.
                                __builder6.OpenComponent<global::MyApp.CBComponents.Tarifa.AdsTarifaComboBox>(149);
                                __builder6.AddComponentParameter(150, "CodiEmpresa", FormController.SessioDto.CodiEmpresa);
                                __builder6.AddComponentParameter(151, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(152, "Value", FormController.EditModel.CodiTarifa);
                                __builder6.AddComponentParameter(153, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.CodiTarifa = __value, FormController.EditModel.CodiTarifa)));
                                __builder6.AddComponentParameter(154, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<int>>)(() => FormController.EditModel.CodiTarifa));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(155, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(156);
                            __builder5.AddComponentParameter(157, "Caption", FormController.ShowTrad("Moneda"));
                            __builder5.AddComponentParameter(158, "ColSpanMd", 3);
                            __builder5.AddAttribute(159, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The currency combo binds a string code, EditModel.CodiMoneda,
                                // and also forwards the selected MonedaMinimalRes to
                                // OnSelectedMonedaEventHandlerAsync. Unlike the warehouse, client
                                // and tariff combos, it is not given a company code.
                                __builder6.OpenComponent<global::MyApp.CBComponents.Moneda.AdsMonedaComboBox>(160);
                                __builder6.AddComponentParameter(161, "SelectedItemChangedAsync", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MonedaMinimalRes>(this, async (MonedaMinimalRes moneda) => await FormController.OnSelectedMonedaEventHandlerAsync(moneda)));
                                __builder6.AddComponentParameter(162, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(163, "Value", FormController.EditModel.CodiMoneda);
                                __builder6.AddComponentParameter(164, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.CodiMoneda = __value, FormController.EditModel.CodiMoneda)));
                                __builder6.AddComponentParameter(165, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => FormController.EditModel.CodiMoneda));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(166, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(167);
                            __builder5.AddComponentParameter(168, "ColSpanMd", 1);
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(169, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(170);
                            __builder5.AddComponentParameter(171, "Caption", FormController.ShowTrad("Canvi"));
                            __builder5.AddComponentParameter(172, "ColSpanMd", 2);
                            __builder5.AddAttribute(173, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The exchange rate uses format n8, which shows eight decimals
                                // with group separators: 1234.5 displays as 1,234.50000000 under
                                // an English culture, and the separators follow the current
                                // culture. T is inferred as decimal from EditModel.CanviDivisa.
                                __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaForm.TypeInference.CreateAdsSpinEdit_4<decimal>(__builder6, 174, 175, "n8", 176, FormController.GetIsReadOnly(), 177, FormController.EditModel.CanviDivisa, 178, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<decimal>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.CanviDivisa = __value, FormController.EditModel.CanviDivisa)), 179, () => FormController.EditModel.CanviDivisa);
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(180, "\r\n                ");
                            // Fourth General row: the two discount percentages and % IRPF at 2
                            // columns each, plus an empty 6-column item, give 2+2+2+6 = 12.
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(181);
                            __builder5.AddComponentParameter(182, "Caption", FormController.ShowTrad("% dte. especial"));
                            __builder5.AddComponentParameter(183, "ColSpanMd", 2);
                            __builder5.AddAttribute(184, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // Format P2 multiplies by 100 for display and adds a percent sign.
                                // A stored 0.05 shows as 5.00 % and a stored 5 as 500.00 %, with
                                // spacing set by culture. To display 5.00 % the field must hold
                                // 0.05.
                                __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaForm.TypeInference.CreateAdsSpinEdit_5<decimal>(__builder6, 185, 186, "P2", 187, FormController.GetIsReadOnly(), 188, FormController.EditModel.DescompteEspecial, 189, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<decimal>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.DescompteEspecial = __value, FormController.EditModel.DescompteEspecial)), 190, () => FormController.EditModel.DescompteEspecial);
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(191, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(192);
                            __builder5.AddComponentParameter(193, "Caption", FormController.ShowTrad("% dte. pagament immediat"));
                            __builder5.AddComponentParameter(194, "ColSpanMd", 2);
                            __builder5.AddAttribute(195, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The prompt-payment discount follows the same P2 rule, so a
                                // DescompteProntoPago of 0.02 shows as 2.00 %.
                                __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaForm.TypeInference.CreateAdsSpinEdit_6<decimal>(__builder6, 196, 197, "P2", 198, FormController.GetIsReadOnly(), 199, FormController.EditModel.DescompteProntoPago, 200, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<decimal>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.DescompteProntoPago = __value, FormController.EditModel.DescompteProntoPago)), 201, () => FormController.EditModel.DescompteProntoPago);
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(202, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(203);
                            __builder5.AddComponentParameter(204, "Caption", FormController.ShowTrad("% IRPF"));
                            __builder5.AddComponentParameter(205, "ColSpanMd", 2);
                            __builder5.AddAttribute(206, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // EditModel.ImportIrpf is also displayed with P2, so a stored 0.15
                                // appears as 15.00 %.
                                __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaForm.TypeInference.CreateAdsSpinEdit_7<decimal>(__builder6, 207, 208, "P2", 209, FormController.GetIsReadOnly(), 210, FormController.EditModel.ImportIrpf, 211, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<decimal>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.ImportIrpf = __value, FormController.EditModel.ImportIrpf)), 212, () => FormController.EditModel.ImportIrpf);
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(213, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(214);
                            __builder5.AddComponentParameter(215, "Caption", "");
                            __builder5.AddComponentParameter(216, "ColSpanMd", 6);
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(217, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(218);
                            __builder5.AddComponentParameter(219, "Caption", FormController.ShowTrad("Articles"));
                            __builder5.AddComponentParameter(220, "ColSpanMd", 12);
                            __builder5.AddAttribute(221, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The articles grid spans all 12 columns and receives
                                // FormController.RootModel rather than EditModel, so what it shows
                                // and changes depends on that root object.
                                __builder6.OpenComponent<global::MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaArticleGrid>(222);
                                __builder6.AddComponentParameter(223, "RootModel", FormController.RootModel);
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(224, "\r\n                ");
                            // Last General row: an 11-column empty item, plus a 1-column Extra
                            // info. link when KeyDoc is above zero, giving 11+1 = 12. When KeyDoc
                            // is zero or negative the row holds only the filler.
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(225);
                            __builder5.AddComponentParameter(226, "Caption", "");
                            __builder5.AddComponentParameter(227, "ColSpanMd", 11);
                            __builder5.CloseComponent();
                            // KeyDoc above zero gates the link, so a KeyDoc of 0 leaves it out.
                            // The block keeps its own sequence numbers, 228 to 238, so the diff
                            // can insert or drop it as a unit when KeyDoc changes.
                            if (FormController.EditModel.KeyDoc > 0)
                            {
                                __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(228);
                                __builder5.AddComponentParameter(229, "Caption", "");
                                __builder5.AddComponentParameter(230, "ColSpanMd", 1);
                                __builder5.AddAttribute(231, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                    // Plain anchor with DevExpress caption and text classes. Its
                                    // href of javascript:void(0) keeps a click from navigating, so
                                    // the only effect of a click is the onclick handler.
                                    __builder6.OpenElement(232, "a");
                                    __builder6.AddAttribute(233, "class", "dxbl-fl-cpt dxbl-text");
                                    __builder6.AddAttribute(234, "id", "extra-info");
                                    __builder6.AddAttribute(235, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () =>
                                    {
                                        await FormController.ShowHideImportsFlyoutAsync();
                                    }
                                    ));
                                    // The tooltip is the fixed text Default; unlike the link text,
                                    // it does not pass through ShowTrad.
                                    __builder6.AddAttribute(236, "title", "Default");
                                    __builder6.AddAttribute(237, "href", "javascript:void(0);");
                                    __builder6.AddContent(238, FormController.ShowTrad("Extra info."));
                                    __builder6.CloseElement();
                                }
                                ));
                                __builder5.CloseComponent();
                            }
                        }
                        ));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(239, "\r\n            ");
                        // The second tab, Dades adicionals, stacks its rows the same way. Its
                        // first row is Forma pagament, Representant and Agència at 4 columns each,
                        // 4+4+4 = 12.
                        __builder4.OpenComponent<global::DevExpress.Blazor.DxFormLayoutTabPage>(240);
                        __builder4.AddComponentParameter(241, "Caption", FormController.ShowTrad("Dades adicionals"));
                        __builder4.AddAttribute(242, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(243);
                            __builder5.AddComponentParameter(244, "Caption", FormController.ShowTrad("Forma pagament"));
                            __builder5.AddComponentParameter(245, "ColSpanMd", 4);
                            __builder5.AddComponentParameter(246, "CaptionCssClass", "required-caption");
                            __builder5.AddAttribute(247, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The payment-method combo binds a string code,
                                // EditModel.CodiFormaPago, and is not given a company code.
                                __builder6.OpenComponent<global::MyApp.CBComponents.FormaPago.AdsFormaPagoComboBox>(248);
                                __builder6.AddComponentParameter(249, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(250, "Value", FormController.EditModel.CodiFormaPago);
                                __builder6.AddComponentParameter(251, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.CodiFormaPago = __value, FormController.EditModel.CodiFormaPago)));
                                __builder6.AddComponentParameter(252, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => FormController.EditModel.CodiFormaPago));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(253, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(254);
                            __builder5.AddComponentParameter(255, "Caption", FormController.ShowTrad("Representant"));
                            __builder5.AddComponentParameter(256, "ColSpanMd", 4);
                            __builder5.AddComponentParameter(257, "CaptionCssClass", "required-caption");
                            __builder5.AddAttribute(258, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The representative combo receives the company code and binds the
                                // integer EditModel.CodiRepresentant.
                                __builder6.OpenComponent<global::MyApp.CBComponents.Representant.AdsRepresentantComboBox>(259);
                                __builder6.AddComponentParameter(260, "CodiEmpresa", FormController.SessioDto.CodiEmpresa);
                                __builder6.AddComponentParameter(261, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(262, "Value", FormController.EditModel.CodiRepresentant);
                                __builder6.AddComponentParameter(263, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.CodiRepresentant = __value, FormController.EditModel.CodiRepresentant)));
                                __builder6.AddComponentParameter(264, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<int>>)(() => FormController.EditModel.CodiRepresentant));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(265, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(266);
                            __builder5.AddComponentParameter(267, "Caption", FormController.ShowTrad("Agència"));
                            __builder5.AddComponentParameter(268, "ColSpanMd", 4);
                            __builder5.AddComponentParameter(269, "CaptionCssClass", "required-caption");
                            __builder5.AddAttribute(270, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The Agència item uses the creditor combo, so its value is
                                // EditModel.CodiCreditor, an integer, and the combo is given the
                                // session's company code.
                                __builder6.OpenComponent<global::MyApp.CBComponents.Creditor.AdsCreditorComboBox>(271);
                                __builder6.AddComponentParameter(272, "CodiEmpresa", FormController.SessioDto.CodiEmpresa);
                                __builder6.AddComponentParameter(273, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(274, "Value", FormController.EditModel.CodiCreditor);
                                __builder6.AddComponentParameter(275, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.CodiCreditor = __value, FormController.EditModel.CodiCreditor)));
                                __builder6.AddComponentParameter(276, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<int>>)(() => FormController.EditModel.CodiCreditor));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(277, "\r\n                ");
                            // Next row: Nº bultos (2), Ports (2), Import ports (2), an empty item
                            // (2) and Modalitat IVA (4) give 2+2+2+2+4 = 12.
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(278);
                            __builder5.AddComponentParameter(279, "Caption", FormController.ShowTrad("Nº bultos"));
                            __builder5.AddComponentParameter(280, "ColSpanMd", 2);
                            __builder5.AddAttribute(281, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The package count uses the Max-only helper: 999 is passed as the
                                // upper limit and no minimum is passed. Max and Value share T,
                                // inferred as int from the literal and EditModel.Bultos.
                                __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaForm.TypeInference.CreateAdsSpinEdit_8<int>(__builder6, 282, 283, 999, 284, FormController.GetIsReadOnly(), 285, FormController.EditModel.Bultos, 286, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.Bultos = __value, FormController.EditModel.Bultos)), 287, () => FormController.EditModel.Bultos);
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(288, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(289);
                            __builder5.AddComponentParameter(290, "Caption", FormController.ShowTrad("Ports"));
                            __builder5.AddComponentParameter(291, "ColSpanMd", 2);
                            __builder5.AddAttribute(292, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The Ports combo lists the PortTypeWrapper items in
                                // FormController.PortsEnum. It shows each item's DisplayText and
                                // stores its Type into EditModel.Ports. The field names are
                                // strings, so renaming those wrapper properties is not caught at
                                // compile time.
                                __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaForm.TypeInference.CreateAdsComboBox_9<global::MyApp.Common.Enums.PortTypeWrapper, global::MyApp.Common.Enums.PortsEnum>(__builder6, 293, 294, FormController.PortsEnum, 295, "DisplayText", 296, "Type", 297, FormController.GetIsReadOnly(), 298, FormController.EditModel.Ports, 299, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::MyApp.Common.Enums.PortsEnum>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.Ports = __value, FormController.EditModel.Ports)), 300, () => FormController.EditModel.Ports);
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(301, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(302);
                            __builder5.AddComponentParameter(303, "Caption", FormController.ShowTrad("Import ports"));
                            __builder5.AddComponentParameter(304, "ColSpanMd", 2);
                            __builder5.AddAttribute(305, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The freight amount is limited to 0 through 999.99, with Min, Max
                                // and Value all decimal. Its display mask comes from
                                // FormController.DecimalsImportMask rather than a fixed format.
                                __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaForm.TypeInference.CreateAdsSpinEdit_10<decimal>(__builder6, 306, 307, decimal.Zero, 308, 999.99m, 309, FormController.GetIsReadOnly(), 310, FormController.DecimalsImportMask, 311, FormController.EditModel.ImportPorts, 312, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<decimal>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.ImportPorts = __value, FormController.EditModel.ImportPorts)), 313, () => FormController.EditModel.ImportPorts);
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(314, "\r\n                ");
                            // Empty two-column item that keeps Modalitat IVA at the right end of
                            // the row.
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(315);
                            __builder5.AddComponentParameter(316, "ColSpanMd", 2);
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(317, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(318);
                            __builder5.AddComponentParameter(319, "Caption", FormController.ShowTrad("Modalitat IVA"));
                            __builder5.AddComponentParameter(320, "ColSpanMd", 4);
                            __builder5.AddAttribute(321, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The VAT-mode combo binds the integer EditModel.CodiModalitatIva
                                // and is not given a company code.
                                __builder6.OpenComponent<global::MyApp.CBComponents.ModalitatIva.AdsModalitatIvaComboBox>(322);
                                __builder6.AddComponentParameter(323, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(324, "Value", FormController.EditModel.CodiModalitatIva);
                                __builder6.AddComponentParameter(325, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.CodiModalitatIva = __value, FormController.EditModel.CodiModalitatIva)));
                                __builder6.AddComponentParameter(326, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<int>>)(() => FormController.EditModel.CodiModalitatIva));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(327, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(328);
                            __builder5.AddComponentParameter(329, "Caption", FormController.ShowTrad("Nº adreça"));
                            __builder5.AddComponentParameter(330, "ColSpanMd", 6);
                            __builder5.AddAttribute(331, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The shipping-address picker receives both the company code and
                                // the current EditModel.CodiClient, so the client chosen on the
                                // General tab is passed in on each render. Picking an address also
                                // forwards the ClientAdrecaMinimalRes to
                                // OnSelectedAdrecaEnvioEventHandlerAsync.
                                __builder6.OpenComponent<global::MyApp.CBComponents.Client.AdsClientAdrecaComboBox>(332);
                                __builder6.AddComponentParameter(333, "CodiEmpresa", FormController.SessioDto.CodiEmpresa);
                                __builder6.AddComponentParameter(334, "CodiClient", FormController.EditModel.CodiClient);
                                // That handler is awaited inside an EventCallback on this
                                // component, so whatever it changes on EditModel shows in the
                                // boxes below after the following re-render.
                                __builder6.AddComponentParameter(335, "SelectedItemChangedAsync", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<ClientAdrecaMinimalRes>(this, async (ClientAdrecaMinimalRes clientAdreca) => await FormController.OnSelectedAdrecaEnvioEventHandlerAsync(clientAdreca)));
                                __builder6.AddComponentParameter(336, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(337, "Value", FormController.EditModel.CodiAdreca);
                                __builder6.AddComponentParameter(338, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.CodiAdreca = __value, FormController.EditModel.CodiAdreca)));
                                __builder6.AddComponentParameter(339, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<int>>)(() => FormController.EditModel.CodiAdreca));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(340, "\r\n                ");
                            // Six-column filler completing the Nº adreça row, 6+6 = 12.
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(341);
                            __builder5.AddComponentParameter(342, "ColSpanMd", 6);
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(343, "\r\n                ");
                            // Shipping names: Nom envio and Nom envio extr. take 6 columns each
                            // and bind to NomEnvio and Nom2Envio. Both stay editable text unless
                            // GetIsReadOnly() is true.
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(344);
                            __builder5.AddComponentParameter(345, "Caption", FormController.ShowTrad("Nom envio"));
                            __builder5.AddComponentParameter(346, "ColSpanMd", 6);
                            __builder5.AddAttribute(347, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                __builder6.OpenComponent<global::MyApp.BlazorComponents.AdsTextBox>(348);
                                __builder6.AddComponentParameter(349, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(350, "Text", FormController.EditModel.NomEnvio);
                                __builder6.AddComponentParameter(351, "TextChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.NomEnvio = __value, FormController.EditModel.NomEnvio)));
                                __builder6.AddComponentParameter(352, "TextExpression", (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => FormController.EditModel.NomEnvio));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(353, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(354);
                            __builder5.AddComponentParameter(355, "Caption", FormController.ShowTrad("Nom envio extr."));
                            __builder5.AddComponentParameter(356, "ColSpanMd", 6);
                            __builder5.AddAttribute(357, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                __builder6.OpenComponent<global::MyApp.BlazorComponents.AdsTextBox>(358);
                                __builder6.AddComponentParameter(359, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(360, "Text", FormController.EditModel.Nom2Envio);
                                __builder6.AddComponentParameter(361, "TextChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.Nom2Envio = __value, FormController.EditModel.Nom2Envio)));
                                __builder6.AddComponentParameter(362, "TextExpression", (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => FormController.EditModel.Nom2Envio));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(363, "\r\n                ");
                            // The street lines follow the same pattern, DirEnvio and Dir2Envio at
                            // 6 columns each, 6+6 = 12.
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(364);
                            __builder5.AddComponentParameter(365, "Caption", FormController.ShowTrad("Adreça envio"));
                            __builder5.AddComponentParameter(366, "ColSpanMd", 6);
                            __builder5.AddAttribute(367, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                __builder6.OpenComponent<global::MyApp.BlazorComponents.AdsTextBox>(368);
                                __builder6.AddComponentParameter(369, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(370, "Text", FormController.EditModel.DirEnvio);
                                __builder6.AddComponentParameter(371, "TextChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.DirEnvio = __value, FormController.EditModel.DirEnvio)));
                                __builder6.AddComponentParameter(372, "TextExpression", (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => FormController.EditModel.DirEnvio));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(373, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(374);
                            __builder5.AddComponentParameter(375, "Caption", FormController.ShowTrad("Adreça extr. envio"));
                            __builder5.AddComponentParameter(376, "ColSpanMd", 6);
                            __builder5.AddAttribute(377, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                __builder6.OpenComponent<global::MyApp.BlazorComponents.AdsTextBox>(378);
                                __builder6.AddComponentParameter(379, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(380, "Text", FormController.EditModel.Dir2Envio);
                                __builder6.AddComponentParameter(381, "TextChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.Dir2Envio = __value, FormController.EditModel.Dir2Envio)));
                                __builder6.AddComponentParameter(382, "TextExpression", (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => FormController.EditModel.Dir2Envio));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(383, "\r\n                ");
                            // C. postal (2), Població (5) and Província (5) give 2+5+5 = 12. The
                            // postal code is bound as a string, so leading zeros are kept as
                            // typed.
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(384);
                            __builder5.AddComponentParameter(385, "Caption", FormController.ShowTrad("C. postal"));
                            __builder5.AddComponentParameter(386, "ColSpanMd", 2);
                            __builder5.AddAttribute(387, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                __builder6.OpenComponent<global::MyApp.BlazorComponents.AdsTextBox>(388);
                                __builder6.AddComponentParameter(389, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(390, "Text", FormController.EditModel.CodiPostalEnvio);
                                __builder6.AddComponentParameter(391, "TextChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.CodiPostalEnvio = __value, FormController.EditModel.CodiPostalEnvio)));
                                __builder6.AddComponentParameter(392, "TextExpression", (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => FormController.EditModel.CodiPostalEnvio));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(393, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(394);
                            __builder5.AddComponentParameter(395, "Caption", FormController.ShowTrad("Població"));
                            __builder5.AddComponentParameter(396, "ColSpanMd", 5);
                            __builder5.AddAttribute(397, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                __builder6.OpenComponent<global::MyApp.BlazorComponents.AdsTextBox>(398);
                                __builder6.AddComponentParameter(399, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(400, "Text", FormController.EditModel.PoblacioEnvio);
                                __builder6.AddComponentParameter(401, "TextChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.PoblacioEnvio = __value, FormController.EditModel.PoblacioEnvio)));
                                __builder6.AddComponentParameter(402, "TextExpression", (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => FormController.EditModel.PoblacioEnvio));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(403, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(404);
                            __builder5.AddComponentParameter(405, "Caption", FormController.ShowTrad("Província"));
                            __builder5.AddComponentParameter(406, "ColSpanMd", 5);
                            __builder5.AddAttribute(407, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                __builder6.OpenComponent<global::MyApp.BlazorComponents.AdsTextBox>(408);
                                __builder6.AddComponentParameter(409, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(410, "Text", FormController.EditModel.ProvinciaEnvio);
                                __builder6.AddComponentParameter(411, "TextChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.ProvinciaEnvio = __value, FormController.EditModel.ProvinciaEnvio)));
                                __builder6.AddComponentParameter(412, "TextExpression", (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => FormController.EditModel.ProvinciaEnvio));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(413, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(414);
                            __builder5.AddComponentParameter(415, "Caption", FormController.ShowTrad("País"));
                            __builder5.AddComponentParameter(416, "ColSpanMd", 6);
                            __builder5.AddAttribute(417, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The country combo binds a string code, EditModel.CodiPaisEnvio.
                                // The 6-column empty item after it fills the rest of the row.
                                __builder6.OpenComponent<global::MyApp.CBComponents.Pais.AdsPaisComboBox>(418);
                                __builder6.AddComponentParameter(419, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(420, "Value", FormController.EditModel.CodiPaisEnvio);
                                __builder6.AddComponentParameter(421, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.CodiPaisEnvio = __value, FormController.EditModel.CodiPaisEnvio)));
                                __builder6.AddComponentParameter(422, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => FormController.EditModel.CodiPaisEnvio));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(423, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(424);
                            __builder5.AddComponentParameter(425, "ColSpanMd", 6);
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(426, "\r\n                ");
                            __builder5.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(427);
                            __builder5.AddComponentParameter(428, "Caption", FormController.ShowTrad("Notes"));
                            __builder5.AddComponentParameter(429, "ColSpanMd", 12);
                            __builder5.AddAttribute(430, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The notes memo spans the full 12 columns, shows four rows,
                                // cannot be resized by the user, and is bound two-way to
                                // EditModel.Notes.
                                __builder6.OpenComponent<global::MyApp.BlazorComponents.AdsMemo>(431);
                                __builder6.AddComponentParameter(432, "ResizeMode", global::DevExpress.Blazor.MemoResizeMode.Disabled);
                                __builder6.AddComponentParameter(433, "Rows", 4);
                                __builder6.AddComponentParameter(434, "ReadOnly", FormController.GetIsReadOnly());
                                __builder6.AddComponentParameter(435, "Text", FormController.EditModel.Notes);
                                __builder6.AddComponentParameter(436, "TextChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.EditModel.Notes = __value, FormController.EditModel.Notes)));
                                __builder6.AddComponentParameter(437, "TextExpression", (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => FormController.EditModel.Notes));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                        // The Expedició tab exists only when EditModel.KeyDoc is above zero. With
                        // a KeyDoc of 0 the form shows two tabs, and index 2 has no page.
                        if (FormController.EditModel.KeyDoc > 0)
                        {
                            __builder4.OpenComponent<global::DevExpress.Blazor.DxFormLayoutTabPage>(438);
                            __builder4.AddComponentParameter(439, "Caption", FormController.ShowTrad("Expedició"));
                            __builder4.AddAttribute(440, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                                // Like the articles grid, the expedition grid receives
                                // FormController.RootModel.
                                __builder5.OpenComponent<global::MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaExpedicioGrid>(441);
                                __builder5.AddComponentParameter(442, "RootModel", FormController.RootModel);
                                // After an expedition the grid invokes AfterExpedir, which awaits
                                // FormController.ReloadModelAsync. The non-generic EventCallback
                                // targets this component, so it re-renders once the reload
                                // finishes.
                                __builder5.AddComponentParameter(443, "AfterExpedir", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => await FormController.ReloadModelAsync()));
                                __builder5.CloseComponent();
                            }
                            ));
                            __builder4.CloseComponent();
                        }
                    }
                    ));
                    // Closing the tab container before the button bar places the bar below the
                    // tabs, whichever tab is active.
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(444, "\r\n\r\n        ");
                    // The button bar sits inside the EditForm. CanSave is re-read from
                    // FormController.GetCanSave() on each render, and the Guardar and Cancel·lar
                    // texts pass through ShowTrad.
                    __builder3.OpenComponent<global::MyApp.BlazorComponents.UtilityControls.AdsEditFormButtons>(445);
                    __builder3.AddComponentParameter(446, "IsPageForm", true);
                    __builder3.AddComponentParameter(447, "CanSave", FormController.GetCanSave());
                    __builder3.AddComponentParameter(448, "GuardarText", FormController.ShowTrad("Guardar"));
                    __builder3.AddComponentParameter(449, "CancelarText", FormController.ShowTrad("Cancel·lar"));
                    // The close click delivers a bool that is ignored; the handler is called
                    // without arguments.
                    __builder3.AddComponentParameter(450, "OnClickTancar", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, async (__value) => await FormController.OnCancelFormClickAsync()));
                    __builder3.AddAttribute(451, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        // Extra buttons appear only when EditModel.GetIsNewState() returns false,
                        // so a record in new state has no print button.
                        if (!FormController.EditModel.GetIsNewState())
                        {
                            __builder4.OpenComponent<global::MyApp.BlazorComponents.UtilityControls.AdsEditFormExtraButtons>(452);
                            __builder4.AddAttribute(453, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                                // Icon-only print button: Text is empty, and the visible hint is
                                // the title tooltip from ShowTrad.
                                __builder5.OpenComponent<global::DevExpress.Blazor.DxButton>(454);
                                __builder5.AddComponentParameter(455, "RenderStyle", global::DevExpress.Blazor.ButtonRenderStyle.Info);
                                __builder5.AddComponentParameter(456, "CssClass", "btn btn-sm dx-btn btn-info");
                                __builder5.AddComponentParameter(457, "IconCssClass", "fa-solid fa-print fa-lg");
                                __builder5.AddComponentParameter(458, "Text", "");
                                __builder5.AddComponentParameter(459, "title", FormController.ShowTrad("Imprimir"));
                                // The click only sets ConfirmarMostrarReportComandaPopupVisible to
                                // true. Because the callback targets this component, it re-renders
                                // afterwards, and the print-type popup below reads its Visible
                                // value from GetMostrarReportComandaPopup().
                                __builder5.AddComponentParameter(460, "Click", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => FormController.ConfirmarMostrarReportComandaPopupVisible = true));
                                __builder5.CloseComponent();
                            }
                            ));
                            __builder4.CloseComponent();
                        }
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            // Closing the EditForm: everything after this point is outside its EditContext, so the
            // flyout and popups take no part in form validation.
            __builder.CloseComponent();
            __builder.AddMarkupContent(461, "\r\n\r\n");
            // The extra-info flyout is rendered outside the form on every render and opened by
            // FormController.MostrarFlyout, with FormController.ImportsDto as its data. When it
            // closes, FlyoutExtraInfoClosed receives the FlyoutClosedEventArgs, and this component
            // re-renders afterwards.
            __builder.OpenComponent<DocumentExtraInfoFlyout>(462);
            __builder.AddComponentParameter(463, "IsOpen", FormController.MostrarFlyout);
            __builder.AddComponentParameter(464, "DocumentExtraInfoDto", FormController.ImportsDto);
            __builder.AddComponentParameter(465, "Closed", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::DevExpress.Blazor.FlyoutClosedEventArgs>(this, args => FormController.FlyoutExtraInfoClosed(args)));
            __builder.CloseComponent();
            __builder.AddMarkupContent(466, "\r\n\r\n");
            // Unsaved-changes prompt: visibility comes from GetMessagePopupVisible(). Si awaits
            // OnAcceptMessagePopupClickAsync and No awaits OnRejectMessagePopupClickAsync; the
            // bool each button passes is ignored.
            __builder.OpenComponent<global::MyApp.BlazorComponents.DialogsWindows.AdsMessagePopup>(467);
            __builder.AddComponentParameter(468, "Visible", FormController.GetMessagePopupVisible());
            __builder.AddComponentParameter(469, "HeaderText", FormController.ShowTrad("Tancar"));
            __builder.AddComponentParameter(470, "BodyText", FormController.ShowTrad("Hi han canvis sense guardar, està segur que vol sortir?"));
            __builder.AddComponentParameter(471, "PrimaryText", FormController.ShowTrad("Si"));
            __builder.AddComponentParameter(472, "SecondaryText", FormController.ShowTrad("No"));
            __builder.AddComponentParameter(473, "OnClickPrimary", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, async (value) => await FormController.OnAcceptMessagePopupClickAsync()));
            __builder.AddComponentParameter(474, "OnClickSecondary", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, async (value) => await FormController.OnRejectMessagePopupClickAsync()));
            __builder.CloseComponent();
            __builder.AddMarkupContent(475, "\r\n\r\n");
            // Print-type popup, 250px wide. Si awaits OnAcceptMostrarReportComandaClickAsync, and
            // No runs the synchronous OnRejectMostrarReportComandaClick; this component re-renders
            // after either returns.
            __builder.OpenComponent<global::MyApp.BlazorComponents.DialogsWindows.AdsMessagePopup>(476);
            __builder.AddComponentParameter(477, "Visible", GetMostrarReportComandaPopup());
            __builder.AddComponentParameter(478, "Width", "250px");
            __builder.AddComponentParameter(479, "HeaderText", FormController.ShowTrad("Info."));
            __builder.AddComponentParameter(480, "PrimaryText", FormController.ShowTrad("Si"));
            __builder.AddComponentParameter(481, "SecondaryText", FormController.ShowTrad("No"));
            __builder.AddComponentParameter(482, "OnClickPrimary", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, async (value) => await FormController.OnAcceptMostrarReportComandaClickAsync()));
            __builder.AddComponentParameter(483, "OnClickSecondary", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, () => FormController.OnRejectMostrarReportComandaClick()));
            __builder.AddAttribute(484, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                // The popup body reuses a vertical-caption form layout with a single 12-column
                // item holding the radio group.
                __builder2.OpenComponent<global::DevExpress.Blazor.DxFormLayout>(485);
                __builder2.AddComponentParameter(486, "CaptionPosition", global::DevExpress.Blazor.CaptionPosition.Vertical);
                __builder2.AddComponentParameter(487, "CssClass", "w-100");
                __builder2.AddAttribute(488, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::MyApp.BlazorComponents.AdsFormLayoutItem>(489);
                    __builder3.AddComponentParameter(490, "Caption", FormController.ShowTrad("Selecciona tipus d'impresió"));
                    __builder3.AddComponentParameter(491, "ColSpanMd", 12);
                    __builder3.AddAttribute(492, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder4) => {
                        // Items and value share TipusImpresioEnum, so each option in
                        // FormController.OpcionsImpresio is itself the selectable value, and the
                        // choice is written straight into FormController.OpcioImpresioSel.
                        __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaForm.TypeInference.CreateDxRadioGroup_11<global::MyApp.Common.Enums.TipusImpresioEnum, global::MyApp.Common.Enums.TipusImpresioEnum>(__builder4, 493, 494, FormController.OpcionsImpresio, 495, FormController.OpcioImpresioSel, 496, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::MyApp.Common.Enums.TipusImpresioEnum>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => FormController.OpcioImpresioSel = __value, FormController.OpcioImpresioSel)), 497, () => FormController.OpcioImpresioSel);
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(498, "\r\n\r\n");
            // The report popup shows while FormController.MostrarReportVisible is true. OnClosed
            // is a plain Func<Task>, not an EventCallback, so running OnReportPopupClosedAsync
            // does not by itself re-render this component.
            __builder.OpenComponent<global::MyApp.BlazorComponents.DialogsWindows.AdsReportPopup>(499);
            __builder.AddComponentParameter(500, "Visible", FormController.MostrarReportVisible);
            __builder.AddComponentParameter(501, "OnClosed", new global::System.Func<global::System.Threading.Tasks.Task>(FormController.OnReportPopupClosedAsync));
            __builder.AddAttribute(502, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::MyApp.BlazorComponents.Reports.DocumentReportViewer>(503);
                // The viewer calls this component's GetReportAsync to obtain the XtraReport and
                // receives OpcioImpresioSel as a parameter, so the type chosen in the radio popup
                // above is the one handed to it on that render.
                __builder2.AddComponentParameter(504, "OnGetReportAsync", new global::System.Func<global::System.Threading.Tasks.Task<global::DevExpress.XtraReports.UI.XtraReport>>(GetReportAsync));
                __builder2.AddComponentParameter(505, "OpcioImpresio", FormController.OpcioImpresioSel);
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
    }
}
#pragma warning restore IDE0060 // Remove unused parameter
namespace __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaForm
{
    /// <summary>
    /// Helpers that let C# infer a generic editor's type argument from the bound value. Each takes
    /// the builder, the component's sequence number, then pairs of sequence number and argument; it
    /// opens the closed generic component, adds the parameters in a fixed order, and closes it.
    /// Callers pass literal sequence numbers, so each editor keeps stable frame numbers across
    /// renders.
    /// </summary>
    internal static class TypeInference
    {
        /// <summary>
        /// Spin editor with id, DisplayFormat, ReadOnly, Enabled and OnReadOnlyChangedCssClass; the
        /// order-number call passes codiComanda-spin-edit, d7, false, false and GetIsReadOnly(). T
        /// is fixed by Value, ValueChanged and ValueExpression together, so all three must agree,
        /// int in that call.
        /// </summary>
        public static void CreateAdsSpinEdit_0<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.String __arg1, int __seq2, global::System.Boolean __arg2, int __seq3, global::System.Boolean __arg3, int __seq4, global::System.Boolean __arg4, int __seq5, T __arg5, int __seq6, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg6, int __seq7, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg7)
        {
        // Parameters are set by name, so a parameter renamed on AdsSpinEdit is not caught at
        // compile time here.
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsSpinEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "id", __arg0);
        __builder.AddComponentParameter(__seq1, "DisplayFormat", __arg1);
        __builder.AddComponentParameter(__seq2, "ReadOnly", __arg2);
        __builder.AddComponentParameter(__seq3, "Enabled", __arg3);
        __builder.AddComponentParameter(__seq4, "OnReadOnlyChangedCssClass", __arg4);
        __builder.AddComponentParameter(__seq5, "Value", __arg5);
        __builder.AddComponentParameter(__seq6, "ValueChanged", __arg6);
        __builder.AddComponentParameter(__seq7, "ValueExpression", __arg7);
        __builder.CloseComponent();
        }
        /// <summary>
        /// Variant without id or format. Its three booleans go, in order, to Enabled, ReadOnly and
        /// OnReadOnlyChangedCssClass, which differs from the order in the id variant above, so
        /// swapping arguments at the call changes which flag is set.
        /// </summary>
        public static void CreateAdsSpinEdit_1<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Boolean __arg0, int __seq1, global::System.Boolean __arg1, int __seq2, global::System.Boolean __arg2, int __seq3, T __arg3, int __seq4, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg4, int __seq5, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg5)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsSpinEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "Enabled", __arg0);
        __builder.AddComponentParameter(__seq1, "ReadOnly", __arg1);
        __builder.AddComponentParameter(__seq2, "OnReadOnlyChangedCssClass", __arg2);
        __builder.AddComponentParameter(__seq3, "Value", __arg3);
        __builder.AddComponentParameter(__seq4, "ValueChanged", __arg4);
        __builder.AddComponentParameter(__seq5, "ValueExpression", __arg5);
        __builder.CloseComponent();
        }
        /// <summary>
        /// Date editor taking DisplayFormat and ReadOnly ahead of the value binding; the Data call
        /// passes dd/MM/yyyy and GetIsReadOnly(), with T inferred as DateTime.
        /// </summary>
        public static void CreateAdsDateEdit_2<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Boolean __arg1, int __seq2, T __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg3, int __seq4, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg4)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsDateEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "DisplayFormat", __arg0);
        __builder.AddComponentParameter(__seq1, "ReadOnly", __arg1);
        __builder.AddComponentParameter(__seq2, "Value", __arg2);
        __builder.AddComponentParameter(__seq3, "ValueChanged", __arg3);
        __builder.AddComponentParameter(__seq4, "ValueExpression", __arg4);
        __builder.CloseComponent();
        }
        /// <summary>
        /// Same parameters as the previous date helper, kept as its own method for the DataEntrega
        /// call.
        /// </summary>
        public static void CreateAdsDateEdit_3<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Boolean __arg1, int __seq2, T __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg3, int __seq4, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg4)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsDateEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "DisplayFormat", __arg0);
        __builder.AddComponentParameter(__seq1, "ReadOnly", __arg1);
        __builder.AddComponentParameter(__seq2, "Value", __arg2);
        __builder.AddComponentParameter(__seq3, "ValueChanged", __arg3);
        __builder.AddComponentParameter(__seq4, "ValueExpression", __arg4);
        __builder.CloseComponent();
        }
        /// <summary>
        /// Spin editor with a display format and ReadOnly; the exchange-rate call uses it with T as
        /// decimal and format n8.
        /// </summary>
        public static void CreateAdsSpinEdit_4<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Boolean __arg1, int __seq2, T __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg3, int __seq4, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg4)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsSpinEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "DisplayFormat", __arg0);
        __builder.AddComponentParameter(__seq1, "ReadOnly", __arg1);
        __builder.AddComponentParameter(__seq2, "Value", __arg2);
        __builder.AddComponentParameter(__seq3, "ValueChanged", __arg3);
        __builder.AddComponentParameter(__seq4, "ValueExpression", __arg4);
        __builder.CloseComponent();
        }
        /// <summary>
        /// Same shape as the previous spin helper; it serves the special discount with P2.
        /// </summary>
        public static void CreateAdsSpinEdit_5<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Boolean __arg1, int __seq2, T __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg3, int __seq4, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg4)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsSpinEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "DisplayFormat", __arg0);
        __builder.AddComponentParameter(__seq1, "ReadOnly", __arg1);
        __builder.AddComponentParameter(__seq2, "Value", __arg2);
        __builder.AddComponentParameter(__seq3, "ValueChanged", __arg3);
        __builder.AddComponentParameter(__seq4, "ValueExpression", __arg4);
        __builder.CloseComponent();
        }
        /// <summary>
        /// Same shape again, serving the prompt-payment discount with P2.
        /// </summary>
        public static void CreateAdsSpinEdit_6<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Boolean __arg1, int __seq2, T __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg3, int __seq4, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg4)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsSpinEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "DisplayFormat", __arg0);
        __builder.AddComponentParameter(__seq1, "ReadOnly", __arg1);
        __builder.AddComponentParameter(__seq2, "Value", __arg2);
        __builder.AddComponentParameter(__seq3, "ValueChanged", __arg3);
        __builder.AddComponentParameter(__seq4, "ValueExpression", __arg4);
        __builder.CloseComponent();
        }
        /// <summary>
        /// Same shape, serving ImportIrpf with P2.
        /// </summary>
        public static void CreateAdsSpinEdit_7<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Boolean __arg1, int __seq2, T __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg3, int __seq4, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg4)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsSpinEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "DisplayFormat", __arg0);
        __builder.AddComponentParameter(__seq1, "ReadOnly", __arg1);
        __builder.AddComponentParameter(__seq2, "Value", __arg2);
        __builder.AddComponentParameter(__seq3, "ValueChanged", __arg3);
        __builder.AddComponentParameter(__seq4, "ValueExpression", __arg4);
        __builder.CloseComponent();
        }
        /// <summary>
        /// Max and Value share T, so the limit is given in the bound field's type; the Bultos call
        /// passes 999 as Max and no minimum.
        /// </summary>
        public static void CreateAdsSpinEdit_8<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, T __arg0, int __seq1, global::System.Boolean __arg1, int __seq2, T __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg3, int __seq4, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg4)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsSpinEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "Max", __arg0);
        __builder.AddComponentParameter(__seq1, "ReadOnly", __arg1);
        __builder.AddComponentParameter(__seq2, "Value", __arg2);
        __builder.AddComponentParameter(__seq3, "ValueChanged", __arg3);
        __builder.AddComponentParameter(__seq4, "ValueExpression", __arg4);
        __builder.CloseComponent();
        }
        /// <summary>
        /// TData comes from the item sequence and TValue from the bound value, so the combo can
        /// list wrapper objects while storing one property of each. TextFieldName and
        /// ValueFieldName name those properties as strings.
        /// </summary>
        public static void CreateAdsComboBox_9<TData, TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Collections.Generic.IEnumerable<TData> __arg0, int __seq1, global::System.String __arg1, int __seq2, global::System.String __arg2, int __seq3, global::System.Boolean __arg3, int __seq4, TValue __arg4, int __seq5, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg5, int __seq6, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg6)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>>(seq);
        __builder.AddComponentParameter(__seq0, "Data", __arg0);
        __builder.AddComponentParameter(__seq1, "TextFieldName", __arg1);
        __builder.AddComponentParameter(__seq2, "ValueFieldName", __arg2);
        __builder.AddComponentParameter(__seq3, "ReadOnly", __arg3);
        __builder.AddComponentParameter(__seq4, "Value", __arg4);
        __builder.AddComponentParameter(__seq5, "ValueChanged", __arg5);
        __builder.AddComponentParameter(__seq6, "ValueExpression", __arg6);
        __builder.CloseComponent();
        }
        /// <summary>
        /// Min, Max and Value all share T, so both bounds are in the field's own type; the
        /// ImportPorts call passes decimal.Zero and 999.99m. DisplayFormat is added after ReadOnly
        /// here, unlike the other spin helpers, which changes only the frame order inside this
        /// editor.
        /// </summary>
        public static void CreateAdsSpinEdit_10<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, T __arg0, int __seq1, T __arg1, int __seq2, global::System.Boolean __arg2, int __seq3, global::System.String __arg3, int __seq4, T __arg4, int __seq5, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg5, int __seq6, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg6)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsSpinEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "Min", __arg0);
        __builder.AddComponentParameter(__seq1, "Max", __arg1);
        __builder.AddComponentParameter(__seq2, "ReadOnly", __arg2);
        __builder.AddComponentParameter(__seq3, "DisplayFormat", __arg3);
        __builder.AddComponentParameter(__seq4, "Value", __arg4);
        __builder.AddComponentParameter(__seq5, "ValueChanged", __arg5);
        __builder.AddComponentParameter(__seq6, "ValueExpression", __arg6);
        __builder.CloseComponent();
        }
        /// <summary>
        /// Radio group whose item type and value type are inferred separately; in the print-type
        /// popup both resolve to TipusImpresioEnum.
        /// </summary>
        public static void CreateDxRadioGroup_11<Item, TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Collections.Generic.IEnumerable<Item> __arg0, int __seq1, TValue __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg2, int __seq3, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg3)
        {
        __builder.OpenComponent<global::DevExpress.Blazor.DxRadioGroup<Item, TValue>>(seq);
        __builder.AddComponentParameter(__seq0, "Items", __arg0);
        __builder.AddComponentParameter(__seq1, "Value", __arg1);
        __builder.AddComponentParameter(__seq2, "ValueChanged", __arg2);
        __builder.AddComponentParameter(__seq3, "ValueExpression", __arg3);
        __builder.CloseComponent();
        }
    }
}
