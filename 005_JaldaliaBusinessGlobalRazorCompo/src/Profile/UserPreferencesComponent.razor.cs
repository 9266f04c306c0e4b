/*
 * Renders the body of a profile preferences edit form as a render fragment. It reads and writes
 * `ViewModel.ProfilePreferences` directly, in three parts. A communication-channel radio group
 * appears only when more than one channel exists. A grid has one row per notification type and one
 * column per channel, with a checkbox in each cell. Cancel and Save buttons appear only while
 * editing. `IsEnabled` decides both whether inputs accept changes and whether the buttons exist.
 * Cancel raises `WindowCloseEvent`, while Save is a submit-type button whose handling belongs to
 * the form hosting this fragment.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Client.ViewModels.Profile;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;


namespace Jaldalia.Business.Global.RazorComponents.Profile;

public class UserPreferencesComponent : ComponentViewModelBase<ProfileViewModel>
{
    /// <summary>
    /// Defaults to read-only. When false, the radio fieldset and every checkbox are disabled and
    /// the button row is not rendered at all.
    /// </summary>
    [Parameter]
    public bool IsEnabled { get; set; } = false;

    /// <summary>
    /// Raised only by the Cancel button. The fragment does not await the returned task.
    /// </summary>
    [Parameter]
    public EventCallback WindowCloseEvent { get; set; }

    public override void OnViewModelChange()
    {

    }

    /// <summary>
    /// Each nested `RenderFragment` gets its own builder, so sequence numbers restart at 0 inside
    /// it. Numbers must stay constant per source position, not per iteration, so that diffing can
    /// match frames between renders.
    /// </summary>
    private RenderFragment PreferencesFormContent(EditContext context) => __builder =>
    {
        // The validator and summary go first so that data-annotation messages for the model appear
        // above the inputs. `DataAnnotationsValidator` depends on an `EditContext` cascaded from
        // the hosting form.
        __builder.OpenComponent<DataAnnotationsValidator>(0);
        __builder.CloseComponent();
        __builder.OpenComponent<ValidationSummary>(1);
        __builder.CloseComponent();
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "profile");
        // With zero or one channel the section is skipped entirely, so `CommPrefSelected` keeps
        // whatever value it already had.
        if (ViewModel.ProfilePreferences.CommunicationPreferences.Count > 1)
        {
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "checkbox-wrap comm-wrap");
            __builder.OpenElement(6, "h4");
            __builder.AddAttribute(7, "class", "label profile-header");
            __builder.AddContent(8, "Communication Preferences");
            __builder.CloseElement();
            __builder.OpenElement(9, "div");
            __builder.AddAttribute(10, "class", "inputs-comm-wrap");
            __builder.OpenElement(11, "fieldset");
            // Blazor emits a boolean attribute only when its value is true. `disabled` on the
            // fieldset disables every radio inside it at once, instead of setting each input
            // separately.
            __builder.AddAttribute(12, "disabled", !IsEnabled);
            // The group is `int?` so a null selection shows no radio checked, while each
            // `InputRadio` carries a plain `int` channel id. `ValueExpression` identifies the
            // bound field so validation messages can attach to it.
            __builder.OpenComponent<InputRadioGroup<int?>>(13);
            __builder.AddAttribute(14, "Name", "comm-pref");
            __builder.AddAttribute(15, "Value", ViewModel.ProfilePreferences.CommPrefSelected);
            __builder.AddAttribute(16, "ValueChanged", EventCallback.Factory.Create<int?>(this, __value => ViewModel.ProfilePreferences.CommPrefSelected = __value));
            __builder.AddAttribute(17, "ValueExpression", (Expression<Func<int?>>)(() => ViewModel.ProfilePreferences.CommPrefSelected));
            __builder.AddAttribute(18, "ChildContent", (RenderFragment)(radioBuilder =>
            {
                foreach (var pref in ViewModel.ProfilePreferences.CommunicationPreferences)
                {
                    radioBuilder.OpenElement(0, "div");
                    radioBuilder.AddAttribute(1, "class", "inputs-comm");
                    radioBuilder.OpenComponent<InputRadio<int>>(2);
                    radioBuilder.AddAttribute(3, "Name", "comm-pref");
                    radioBuilder.AddAttribute(4, "Value", pref.CommunicationChannelId);
                    radioBuilder.CloseComponent();
                    radioBuilder.OpenElement(5, "label");
                    radioBuilder.AddAttribute(6, "for", pref.CommunicationChannelLabel);
                    radioBuilder.AddContent(7, pref.CommunicationChannelLabel);
                    radioBuilder.CloseElement();
                    radioBuilder.CloseElement();
                }
            }));
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.OpenElement(19, "div");
        __builder.AddAttribute(20, "class", "checkbox-wrap notification-wrap");
        __builder.OpenElement(21, "h4");
        __builder.AddAttribute(22, "class", "label profile-header");
        __builder.AddContent(23, "Notification Preferences");
        __builder.CloseElement();
        if (ViewModel.ProfilePreferences.NotificationPreferences != null)
        {
            __builder.OpenElement(24, "div");
            __builder.AddAttribute(25, "class", "notification-types");
            // These are distinct channel (Id, Label) pairs sorted by Id. Anonymous types compare
            // by value, so `Distinct` merges repeats across notification types. For example, rows
            // (1,Email), (2,SMS) and (1,Email) yield two headers. The same Id with two different
            // labels would yield two columns.
            var channelHeaders = ViewModel.ProfilePreferences.NotificationPreferences
                .OrderBy(o => o.NotificationChannelId)
                .Select(s => new { Id = s.NotificationChannelId, Label = s.NotificationChannelLabel })
                .Distinct()
                .ToList();
            // The layout has one 60px column per channel plus an auto-width description column.
            // Items fill the grid in order, so the header row and each type row must emit exactly
            // `channelHeaders.Count + 1` items to stay aligned.
            __builder.OpenComponent<TelerikGridLayout>(26);
            __builder.AddAttribute(27, "GridLayoutColumns", (RenderFragment)(columnsBuilder =>
            {
                foreach (var _ in channelHeaders)
                {
                    columnsBuilder.OpenComponent<GridLayoutColumn>(0);
                    columnsBuilder.AddAttribute(1, "Width", "60px");
                    columnsBuilder.CloseComponent();
                }
                columnsBuilder.OpenComponent<GridLayoutColumn>(2);
                columnsBuilder.AddAttribute(3, "Width", "auto");
                columnsBuilder.CloseComponent();
            }));
            __builder.AddAttribute(28, "GridLayoutItems", (RenderFragment)(itemsBuilder =>
            {
                // The header row holds the channel labels in `channelHeaders` order, followed by
                // the "Description" heading.
                foreach (var channel in channelHeaders)
                {
                    itemsBuilder.OpenComponent<GridLayoutItem>(0);
                    itemsBuilder.AddAttribute(1, "Class", "center-text");
                    itemsBuilder.AddAttribute(2, "ChildContent", (RenderFragment)(labelBuilder =>
                    {
                        labelBuilder.AddContent(0, channel.Label);
                    }));
                    itemsBuilder.CloseComponent();
                }
                itemsBuilder.OpenComponent<GridLayoutItem>(3);
                itemsBuilder.AddAttribute(4, "ChildContent", (RenderFragment)(descriptionBuilder =>
                {
                    descriptionBuilder.AddContent(0, "Description");
                }));
                itemsBuilder.CloseComponent();
                // There is one row per distinct type label. Rows appear in the order each label
                // first occurs in `NotificationPreferences`, not sorted.
                foreach (var notifyTypeGroup in ViewModel.ProfilePreferences.NotificationPreferences.GroupBy(g => g.NotificationTypeLabel))
                {
                    foreach (var channel in channelHeaders)
                    {
                        // When a type has no entry for this channel, `notifType` is null and an
                        // empty cell is still emitted to keep the columns aligned. If several
                        // entries match, only the first is bound.
                        var notifType = notifyTypeGroup.Where(w => w.NotificationChannelId == channel.Id).FirstOrDefault();

                        // The grid item is rendered for every channel whether or not a checkbox
                        // goes inside it.
                        itemsBuilder.OpenComponent<GridLayoutItem>(5);
                        itemsBuilder.AddAttribute(6, "Class", "center-text");
                        itemsBuilder.AddAttribute(7, "ChildContent", (RenderFragment)(checkBuilder =>
                        {
                            if (notifType != null)
                            {
                                checkBuilder.OpenComponent<TelerikCheckBox<bool>>(0);
                                checkBuilder.AddAttribute(1, "Enabled", IsEnabled);
                                checkBuilder.AddAttribute(2, "Value", notifType.Enabled);
                                // `notifType` is declared inside the loop, so each closure
                                // captures its own entry. Toggling a box writes `Enabled` straight
                                // onto that preference object.
                                checkBuilder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<bool>(this, __value => notifType.Enabled = __value));
                                checkBuilder.AddAttribute(4, "ValueExpression", (Expression<Func<bool>>)(() => notifType.Enabled));
                                checkBuilder.CloseComponent();
                            }
                        }));
                        itemsBuilder.CloseComponent();
                    }
                    // The final cell of each row puts the type label under the Description column.
                    itemsBuilder.OpenComponent<GridLayoutItem>(8);
                    itemsBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(keyBuilder =>
                    {
                        keyBuilder.OpenElement(0, "span");
                        keyBuilder.AddContent(1, notifyTypeGroup.Key);
                        keyBuilder.CloseElement();
                    }));
                    itemsBuilder.CloseComponent();
                }
            }));
            __builder.CloseComponent();

            // The spacer sits inside the notification-types block, after the grid. Like the grid,
            // it is omitted when `NotificationPreferences` is null.
            __builder.OpenComponent<Spacer>(29);
            __builder.AddAttribute(30, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Small);
            __builder.CloseComponent();
            __builder.CloseElement();
        }
        // These calls close the notification-wrap div and then the outer profile div, so the
        // buttons render outside both.
        __builder.CloseElement();
        __builder.CloseElement();
        if (IsEnabled)
        {
            __builder.OpenComponent<TelerikStackLayout>(31);
            __builder.AddAttribute(32, "Orientation", StackLayoutOrientation.Horizontal);
            __builder.AddAttribute(33, "HorizontalAlign", StackLayoutHorizontalAlign.Right);
            __builder.AddAttribute(34, "Spacing", "10px;");
            __builder.AddAttribute(35, "Class", "buttonGroupMargin");
            __builder.AddAttribute(36, "ChildContent", (RenderFragment)(buttonsBuilder =>
            {
                buttonsBuilder.OpenComponent<TelerikButton>(0);
                buttonsBuilder.AddAttribute(1, "Class", "buttonSize");
                buttonsBuilder.AddAttribute(2, "Icon", (object)FontIcon.Close);
                buttonsBuilder.AddAttribute(3, "FillMode", "solid");
                buttonsBuilder.AddAttribute(4, "Rounded", "md");
                buttonsBuilder.AddAttribute(5, "Size", "sm");
                buttonsBuilder.AddAttribute(6, "ButtonType", ButtonType.Button);
                // `ButtonType.Button` keeps Cancel from submitting the form. The lambda starts the
                // close callback and drops its task.
                buttonsBuilder.AddAttribute(7, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { WindowCloseEvent.InvokeAsync(); }));
                buttonsBuilder.AddAttribute(8, "ChildContent", (RenderFragment)(cancelBuilder =>
                {
                    cancelBuilder.AddContent(0, "Cancel");
                }));
                buttonsBuilder.CloseComponent();
                buttonsBuilder.OpenComponent<TelerikButton>(9);
                buttonsBuilder.AddAttribute(10, "Class", "buttonSize");
                buttonsBuilder.AddAttribute(11, "Icon", (object)FontIcon.Save);
                buttonsBuilder.AddAttribute(12, "FillMode", "solid");
                buttonsBuilder.AddAttribute(13, "Rounded", "md");
                buttonsBuilder.AddAttribute(14, "Size", "sm");
                buttonsBuilder.AddAttribute(15, "ThemeColor", "primary");
                // Submit type makes Save trigger the hosting form's submission, and with it
                // data-annotation validation. No click handler is attached here.
                buttonsBuilder.AddAttribute(16, "ButtonType", ButtonType.Submit);
                buttonsBuilder.AddAttribute(17, "ChildContent", (RenderFragment)(saveBuilder =>
                {
                    saveBuilder.AddContent(0, "Save");
                }));
                buttonsBuilder.CloseComponent();
            }));
            __builder.CloseComponent();
        }
    };
}
