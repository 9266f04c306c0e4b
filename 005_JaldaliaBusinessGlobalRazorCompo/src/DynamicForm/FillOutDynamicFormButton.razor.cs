/*
 * Opens a dynamic form through the cascaded wizard renderer. When the form is submitted, it runs
 * the caller's OnSuccess or, if none was given, shows a default success notification.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using System;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Jaldalia.Business.Global.RazorComponents.DynamicForm;

public partial class FillOutDynamicFormButton : ComponentBase
{
    [CascadingParameter]
    public DynamicFormWizardRender DynamicFormWizardRender { get; set; }
    [Parameter]
    public int DynamicFormId { get; set; }

    [Parameter]
    public int? DocumentKeyId { get; set; }

    [Parameter]
    public Func<Task> OnSuccess { get; set; }

    [Inject]
    private IFtNotification Notification { get; set; }

    public async Task Show()
    {
        // Requires a cascading DynamicFormWizardRender and hands it OnLocalSuccess as the
        // completion callback.
        await DynamicFormWizardRender.RenderDynamicForm(DynamicFormId, DocumentKeyId, null, OnLocalSuccess);
    }

    private async Task OnLocalSuccess()
    {
        // A caller-supplied OnSuccess replaces the default "Form submitted." notification instead
        // of adding to it.
        if (OnSuccess != null)
        {
            await OnSuccess.Invoke();
        }
        else
        {
            Notification.Show("Form submitted.", "success");
        }
    }
}
