/*
 * Builds, in C# rather than markup, the render tree of a popup edit form for one line record held
 * in FormController.EditModel. It also builds a sibling confirmation popup about unsaved changes.
 * The component keeps no state of its own: visibility, the active tab, read-only and save flags,
 * translations and every event are read from or handed to the inherited FormController. Rendering
 * runs as a chain of nested fragments, from the popup to the EditForm, the form layout, the tab
 * pages and the General tab. The General tab then places one layout item per field, and each field
 * binds two-way to a property of EditModel.
 */
using System;
using System.Linq.Expressions;

using DevExpress.Blazor;

using MyApp.Common.Enums;
using MyApp.Application.Dto.Article;
using MyApp.Application.Dto.ComandaVenta;
using MyApp.Application.Features.SerieLotFeatures.Projections;

using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

using MyApp.BlazorServer.Abstractions.Helpers;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MyApp.CompositionRoot;
using MyApp.CBComponents.Build;
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.CBComponents.Article;
using MyApp.CBComponents.SerieLot;
using MyApp.Application.Features.TipusIvaFeatures.Projections;
using MyApp.CBComponents.TipusIva;
using MyApp.BlazorComponents;
using MyApp.BlazorComponents.DialogsWindows;
using MyApp.BlazorComponents.UtilityControls;
using MyApp.UiInteractions;
using Blazored.FluentValidation;
using MyApp.Application.Dto.FormControllers;
using MyApp.Application.Features.FormControllerFeatures.Requests;
using MyApp.ComandesVentaFormStd.Plugin.FormControllers;

namespace MyApp.ComandesVentaFormStd.Plugin.Components
{
    public class ComandaVentaArticleForm : ComandaVentaArticleAddEditBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Visible is read from the controller on every render, so opening and closing the
            // popup is done by changing controller state and re-rendering. The popup's OnSaving
            // and the EditForm's OnValidSubmit both call HandleValidSubmitAsync, so both ways of
            // saving end in the same handler.
            builder.OpenComponent<AdsFormPopup>(0);
            builder.AddComponentParameter(1, "Visible", FormController.GetPopupVisible());
            builder.AddComponentParameter(2, "HeaderText", FormController.ShowTrad("Línia d'comanda"));
            builder.AddComponentParameter(3, "CssClass", "comanda-venta-article-popup-form");
            builder.AddComponentParameter(4, "OnClosing", EventCallback.Factory.Create<PopupClosingEventArgs>(this, args => FormController.PopupClosingAsync(args)));
            builder.AddComponentParameter(5, "OnSaving", EventCallback.Factory.Create<bool>(this, () => FormController.HandleValidSubmitAsync()));
            // The method group is cast to RenderFragment, so the edit form is built only when the
            // popup renders its child content, not here.
            builder.AddAttribute(6, "ChildContent", (RenderFragment)RenderEditForm);
            builder.CloseComponent();

            // The message popup is a sibling of the form popup, not nested in it. Its own
            // visibility flag lets it show on top while the form stays open. Its two buttons only
            // forward to the controller's accept and reject handlers.
            builder.OpenComponent<AdsMessagePopup>(7);
            builder.AddComponentParameter(8, "Visible", FormController.GetMessagePopupVisible());
            builder.AddComponentParameter(9, "HeaderText", FormController.ShowTrad("Tancar"));
            builder.AddComponentParameter(10, "BodyText", FormController.ShowTrad("Hi han canvis sense guardar, està segur que vol sortir?"));
            builder.AddComponentParameter(11, "PrimaryText", FormController.ShowTrad("Si"));
            builder.AddComponentParameter(12, "SecondaryText", FormController.ShowTrad("No"));
            builder.AddComponentParameter(13, "OnClickPrimary", EventCallback.Factory.Create<bool>(this, () => FormController.OnAcceptMessagePopupClickAsync()));
            builder.AddComponentParameter(14, "OnClickSecondary", EventCallback.Factory.Create<bool>(this, () => FormController.OnRejectMessagePopupClickAsync()));
            builder.CloseComponent();
        }

        private void RenderEditForm(RenderTreeBuilder builder)
        {
            // EditForm builds its EditContext from Model. Because of that,
            // FluentValidationValidator and every ValueExpression below refer to this same
            // EditModel instance.
            builder.OpenComponent<EditForm>(0);
            builder.AddComponentParameter(1, "name", "comanda-venta-article-form");
            builder.AddComponentParameter(2, "Model", FormController.EditModel);
            builder.AddComponentParameter(3, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => FormController.HandleValidSubmitAsync()));
            builder.AddComponentParameter(4, "OnInvalidSubmit", EventCallback.Factory.Create<EditContext>(this, () => FormController.HandleInvalidSubmitAsync()));
            builder.AddComponentParameter(5, "class", "ads-popup-form");
            // The lambda ignores the EditContext it receives and returns the RenderFormLayout
            // method group. The layout therefore reads everything from FormController instead of
            // from editFormContext.
            builder.AddAttribute(6, "ChildContent", (RenderFragment<EditContext>)(editFormContext => RenderFormLayout));
            builder.CloseComponent();
        }

        private void RenderFormLayout(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxFormLayout>(0);
            builder.AddComponentParameter(1, "CaptionPosition", CaptionPosition.Vertical);
            builder.AddComponentParameter(2, "CssClass", "w-100");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)RenderFormLayoutContent);
            builder.CloseComponent();
        }

        private void RenderFormLayoutContent(RenderTreeBuilder builder)
        {
            // The validator takes the cascading EditContext, so it must stay inside the EditForm
            // for OnValidSubmit and OnInvalidSubmit to reflect the validation result.
            builder.OpenComponent<FluentValidationValidator>(0);
            builder.CloseComponent();

            builder.OpenComponent<DxFormLayoutTabPages>(1);
            // In OnDemand mode only the active tab's content is rendered. ActiveTabIndex is kept
            // on the controller through the changed callback, so the selected tab survives
            // re-renders.
            builder.AddComponentParameter(2, "RenderMode", TabsRenderMode.OnDemand);
            builder.AddComponentParameter(3, "ActiveTabIndex", FormController.ActiveTabIndex);
            builder.AddComponentParameter(4, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, value => FormController.ActiveTabIndex = value));
            builder.AddAttribute(5, "ChildContent", (RenderFragment)RenderTabPages);
            builder.CloseComponent();

            // The button bar takes its save state from GetCanSave and sends cancel clicks to
            // OnCancelFormClickAsync, so the controller decides whether closing needs
            // confirmation.
            builder.OpenComponent<AdsEditFormButtons>(6);
            builder.AddComponentParameter(7, "IsPageForm", false);
            builder.AddComponentParameter(8, "CanSave", FormController.GetCanSave());
            builder.AddComponentParameter(9, "GuardarText", FormController.ShowTrad("Guardar"));
            builder.AddComponentParameter(10, "CancelarText", FormController.ShowTrad("Cancel·lar"));
            builder.AddComponentParameter(11, "OnClickTancar", EventCallback.Factory.Create<bool>(this, () => FormController.OnCancelFormClickAsync()));
            builder.CloseComponent();
        }

        private void RenderTabPages(RenderTreeBuilder builder)
        {
            // The layout has a single tab page, and all fields live in RenderGeneralTab.
            builder.OpenComponent<DxFormLayoutTabPage>(0);
            builder.AddComponentParameter(1, "Caption", FormController.ShowTrad("General"));
            builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderGeneralTab);
            builder.CloseComponent();
        }

        private void RenderGeneralTab(RenderTreeBuilder builder)
        {
            // Each call uses a distinct sequence number, which AddLayoutItem turns into a region.
            // The caption is translated there, and the span goes out as ColSpanMd. Required items
            // get a caption CSS class only; the rules themselves come from the validator.
            AddLayoutItem(builder, 0, "Linia", 1, false, RenderLiniaSpinEdit);
            AddLayoutItem(builder, 1, "Artícle", 4, true, RenderArticleComboBox);
            AddLayoutItem(builder, 2, "Unit.", 2, false, RenderTipusUnitatTextBox);
            AddLayoutItem(builder, 3, "Descripció", 3, true, RenderDescripcioTextBox);

            // When TipusSerial is Cap, a blank item of the same span 2 takes the lot field's
            // place, so the items after it keep their columns. The two branches use different
            // sequence numbers, 4 and 5, so the diff replaces one with the other instead of
            // patching a spacer into a combo box.
            if (FormController.EditModel.TipusSerial == TipusSerialEnum.Cap)
                AddLayoutItem(builder, 4, null, 2);
            else
                AddLayoutItem(builder, 5, "Lot/Nº sèrie", 2, false, RenderSerieLotComboBox);

            // Each DecimalSpinEdit call passes a mask getter, a getter, a setter and an expression
            // for the same property. The expression lets EditContext identify the field, and both
            // the validator and validation messages need that.
            AddLayoutItem(builder, 6, "Caixes", 2, false,
                DecimalSpinEdit(() => "n2",
                    () => FormController.EditModel.Quantitat1,
                    value => FormController.EditModel.Quantitat1 = value,
                    () => FormController.EditModel.Quantitat1));

            AddLayoutItem(builder, 7, "Unitats", 2, true,
                DecimalSpinEdit(() => "n2",
                    () => FormController.EditModel.Quantitat2,
                    value => FormController.EditModel.Quantitat2 = value,
                    () => FormController.EditModel.Quantitat2));

            // Price and unit discount use the controller's DecimalsPreuMask. The mask getter runs
            // when the fragment renders, so a mask changed on the controller shows on the next
            // render.
            AddLayoutItem(builder, 8, "Preu (EUR)", 2, false,
                DecimalSpinEdit(() => FormController.DecimalsPreuMask,
                    () => FormController.EditModel.PreuDivisa,
                    value => FormController.EditModel.PreuDivisa = value,
                    () => FormController.EditModel.PreuDivisa));

            AddLayoutItem(builder, 9, "Dte. unit", 2, false,
                DecimalSpinEdit(() => FormController.DecimalsPreuMask,
                    () => FormController.EditModel.DescompteUnitat,
                    value => FormController.EditModel.DescompteUnitat = value,
                    () => FormController.EditModel.DescompteUnitat));

            AddLayoutItem(builder, 10, "% dte. 1", 2, false,
                DecimalSpinEdit(() => "n2",
                    () => FormController.EditModel.PercentDescompte1,
                    value => FormController.EditModel.PercentDescompte1 = value,
                    () => FormController.EditModel.PercentDescompte1));

            AddLayoutItem(builder, 11, "% dte. 2", 2, false,
                DecimalSpinEdit(() => "n2",
                    () => FormController.EditModel.PercentDescompte2,
                    value => FormController.EditModel.PercentDescompte2 = value,
                    () => FormController.EditModel.PercentDescompte2));

            AddLayoutItem(builder, 12, "% com", 2, false,
                DecimalSpinEdit(() => "n2",
                    () => FormController.EditModel.PercentComissio,
                    value => FormController.EditModel.PercentComissio = value,
                    () => FormController.EditModel.PercentComissio));

            // This item has no caption and no content, so it only fills two columns before the IVA
            // row.
            AddLayoutItem(builder, 13, null, 2);

            AddLayoutItem(builder, 14, "IVA", 4, true, RenderTipusIvaComboBox);

            // locked disables the editor and hides its spin buttons. The value stays bound, so
            // only code that writes EditModel.PercentIva can change it, not the user.
            AddLayoutItem(builder, 15, "% IVA", 2, false,
                DecimalSpinEdit(() => "n2",
                    () => FormController.EditModel.PercentIva,
                    value => FormController.EditModel.PercentIva = value,
                    () => FormController.EditModel.PercentIva,
                    locked: true));

            // Locked the same way as % IVA: shown and bound, but not editable by the user.
            AddLayoutItem(builder, 16, "% Rec.", 2, false,
                DecimalSpinEdit(() => "n2",
                    () => FormController.EditModel.PercentRecarrec,
                    value => FormController.EditModel.PercentRecarrec = value,
                    () => FormController.EditModel.PercentRecarrec,
                    locked: true));

            // A span of 12 gives the notes memo a full row of its own at the end of the tab.
            AddLayoutItem(builder, 17, "Observacions", 12, false, RenderObservacioMemo);
        }

        /// <summary>
        /// OpenRegion(sequence) gives the frames inside their own sequence space, so every item can
        /// reuse numbers 0 to 4 without clashing. Optional parts are simply left out: a null
        /// caption gives no caption, and a null content gives an empty spacer item. ChildContent is
        /// typed RenderFragment&lt;object&gt;, and its context is ignored.
        /// </summary>
        private void AddLayoutItem(RenderTreeBuilder builder, int sequence, string caption, int colSpanMd, bool required = false, RenderFragment content = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<AdsFormLayoutItem>(0);
            if (caption != null)
                builder.AddComponentParameter(1, "Caption", FormController.ShowTrad(caption));
            builder.AddComponentParameter(2, "ColSpanMd", colSpanMd);
            if (required)
                builder.AddComponentParameter(3, "CaptionCssClass", "required-caption");
            if (content != null)
                builder.AddAttribute(4, "ChildContent", (RenderFragment<object>)(context => content));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// The returned fragment calls getMask and getValue each time it renders, not when
        /// DecimalSpinEdit is called, so it always shows the model's current values. Sequences 2
        /// and 3 are written only when locked. Frames that are left out at fixed sequence numbers
        /// still diff correctly.
        /// </summary>
        private RenderFragment DecimalSpinEdit(Func<string> getMask, Func<decimal> getValue, Action<decimal> setValue, Expression<Func<decimal>> valueExpression, bool locked = false) => builder =>
        {
            builder.OpenComponent<AdsSpinEdit<decimal>>(0);
            builder.AddComponentParameter(1, "Mask", getMask());
            if (locked)
            {
                builder.AddComponentParameter(2, "ShowSpinButtons", false);
                builder.AddComponentParameter(3, "Enabled", false);
            }
            // ReadOnly comes from GetIsReadOnly for every spin edit, locked or not, so a read-only
            // form freezes all numeric fields.
            builder.AddComponentParameter(4, "ReadOnly", FormController.GetIsReadOnly());
            builder.AddComponentParameter(5, "Value", getValue());
            // The EventCallback is created with this as its receiver. After setValue writes the
            // model, this component re-renders, and fields that depend on the value refresh.
            builder.AddComponentParameter(6, "ValueChanged", EventCallback.Factory.Create<decimal>(this, setValue));
            builder.AddComponentParameter(7, "ValueExpression", valueExpression);
            builder.CloseComponent();
        };

        /// <summary>
        /// The line number field is disabled and has no spin buttons, so it only displays
        /// EditModel.Linia. Its binding still lets EditContext track the field.
        /// </summary>
        private void RenderLiniaSpinEdit(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxSpinEdit<int>>(0);
            builder.AddComponentParameter(1, "CssClass", "linia-spin-edit");
            builder.AddComponentParameter(2, "ShowSpinButtons", false);
            builder.AddComponentParameter(3, "Enabled", false);
            builder.AddComponentParameter(4, "ReadOnly", FormController.GetIsReadOnly());
            builder.AddComponentParameter(5, "Value", FormController.EditModel.Linia);
            builder.AddComponentParameter(6, "ValueChanged", EventCallback.Factory.Create<int>(this, value => FormController.EditModel.Linia = value));
            builder.AddComponentParameter(7, "ValueExpression", (Expression<Func<int>>)(() => FormController.EditModel.Linia));
            builder.CloseComponent();
        }

        /// <summary>
        /// The article combo has two callbacks. ValueChanged writes only the code string into
        /// EditModel. SelectedItemChangedAsync gives the whole ArticleMinimalRes to the controller
        /// for any further work. Its list is scoped to RootModel.CodiEmpresa.
        /// </summary>
        private void RenderArticleComboBox(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AdsArticleComboBox>(0);
            builder.AddComponentParameter(1, "CodiEmpresa", FormController.RootModel.CodiEmpresa);
            builder.AddComponentParameter(2, "SelectedItemChangedAsync", EventCallback.Factory.Create<ArticleMinimalRes>(this, article => FormController.OnSelectedArticleEventHandlerAsync(article)));
            builder.AddComponentParameter(3, "ReadOnly", FormController.GetIsReadOnly());
            builder.AddComponentParameter(4, "Value", FormController.EditModel.CodiArticle);
            builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<string>(this, value => FormController.EditModel.CodiArticle = value));
            builder.AddComponentParameter(6, "ValueExpression", (Expression<Func<string>>)(() => FormController.EditModel.CodiArticle));
            builder.CloseComponent();
        }

        /// <summary>
        /// The unit text box is disabled, so TipusUnitat is displayed and bound but set only by
        /// code.
        /// </summary>
        private void RenderTipusUnitatTextBox(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AdsTextBox>(0);
            builder.AddComponentParameter(1, "Enabled", false);
            builder.AddComponentParameter(2, "ReadOnly", FormController.GetIsReadOnly());
            builder.AddComponentParameter(3, "Text", FormController.EditModel.TipusUnitat);
            builder.AddComponentParameter(4, "TextChanged", EventCallback.Factory.Create<string>(this, value => FormController.EditModel.TipusUnitat = value));
            builder.AddComponentParameter(5, "TextExpression", (Expression<Func<string>>)(() => FormController.EditModel.TipusUnitat));
            builder.CloseComponent();
        }

        private void RenderDescripcioTextBox(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AdsTextBox>(0);
            builder.AddComponentParameter(1, "ReadOnly", FormController.GetIsReadOnly());
            builder.AddComponentParameter(2, "Text", FormController.EditModel.Descripcio);
            builder.AddComponentParameter(3, "TextChanged", EventCallback.Factory.Create<string>(this, value => FormController.EditModel.Descripcio = value));
            builder.AddComponentParameter(4, "TextExpression", (Expression<Func<string>>)(() => FormController.EditModel.Descripcio));
            builder.CloseComponent();
        }

        /// <summary>
        /// The serial/lot combo is filtered by company, warehouse and the current article code, and
        /// is enabled only while GetArticleTeNSerieLot is true. It is rendered only when
        /// TipusSerial is not Cap.
        /// </summary>
        private void RenderSerieLotComboBox(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AdsSerieLotComboBox>(0);
            builder.AddComponentParameter(1, "CodiEmpresa", FormController.RootModel.CodiEmpresa);
            builder.AddComponentParameter(2, "CodiMagatzem", FormController.EditModel.CodiMagatzem);
            builder.AddComponentParameter(3, "CodiArticle", FormController.EditModel.CodiArticle);
            builder.AddComponentParameter(4, "Enabled", FormController.GetArticleTeNSerieLot());
            builder.AddComponentParameter(5, "ReadOnly", FormController.GetIsReadOnly());
            builder.AddComponentParameter(6, "Value", FormController.EditModel.NumSerieLot);
            builder.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create<string>(this, value => FormController.EditModel.NumSerieLot = value));
            builder.AddComponentParameter(8, "ValueExpression", (Expression<Func<string>>)(() => FormController.EditModel.NumSerieLot));
            builder.CloseComponent();
        }

        /// <summary>
        /// The VAT type combo binds the integer CodiTipusIva. The selected TipusIvaMinimalRes goes
        /// to OnSelectedTipusIvaEventHandler through an EventCallback, which also re-renders this
        /// component afterwards.
        /// </summary>
        private void RenderTipusIvaComboBox(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AdsTipusIvaComboBox>(0);
            builder.AddComponentParameter(1, "SelectedItemChangedAsync", EventCallback.Factory.Create<TipusIvaMinimalRes>(this, tipusIva => FormController.OnSelectedTipusIvaEventHandler(tipusIva)));
            builder.AddComponentParameter(2, "ReadOnly", FormController.GetIsReadOnly());
            builder.AddComponentParameter(3, "Value", FormController.EditModel.CodiTipusIva);
            builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<int>(this, value => FormController.EditModel.CodiTipusIva = value));
            builder.AddComponentParameter(5, "ValueExpression", (Expression<Func<int>>)(() => FormController.EditModel.CodiTipusIva));
            builder.CloseComponent();
        }

        /// <summary>
        /// The notes memo has a fixed height of 4 rows with resizing turned off, so the popup
        /// layout keeps its size.
        /// </summary>
        private void RenderObservacioMemo(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AdsMemo>(0);
            builder.AddComponentParameter(1, "ResizeMode", MemoResizeMode.Disabled);
            builder.AddComponentParameter(2, "Rows", 4);
            builder.AddComponentParameter(3, "ReadOnly", FormController.GetIsReadOnly());
            builder.AddComponentParameter(4, "Text", FormController.EditModel.Observacio);
            builder.AddComponentParameter(5, "TextChanged", EventCallback.Factory.Create<string>(this, value => FormController.EditModel.Observacio = value));
            builder.AddComponentParameter(6, "TextExpression", (Expression<Func<string>>)(() => FormController.EditModel.Observacio));
            builder.CloseComponent();
        }
    }
}
