/*
 * Runs a multi-step account registration wizard. On load it fetches an intro HTML snippet and
 * awaits the client application information. Moving forward to steps 2, 3 and 4 first validates
 * that step's form, then posts to an account endpoint; any failure cancels the move and shows an
 * error notification. All steps share one page model. The step-2 verify call builds the requests
 * that steps 3 and 4 later send, so those steps depend on step 2 having succeeded. A successful
 * step-4 call shows a success notice and redirects to the login page after a delay.
 */
using System.Net.Http.Json;
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.PageModels.Claimant;
using Jaldalia.Business.Models.RequestModels.Claimant;
using Jaldalia.Business.Models.ResponseModels;
using Telerik.Blazor.Components;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Pages;

[Route("/Register")]
public partial class Register : ComponentBase
{
    [Inject]
    private ILogger<Register> Logger { get; set; } = null!;
    /// <summary>
    /// The injected task is awaited at the end of OnInitializedAsync, and its result is stored in
    /// the field below.
    /// </summary>
    [Inject]
    private Task<ClientApplicationInformation> ClientApplicationInformationTask { get; set; } = null!;
    private ClientApplicationInformation ClientApplicationInformation = null!;
    [CascadingParameter]
    public IHashids Hashids { get; set; } = null!;

    [Inject]
    private IFtNotification NotificationComponent { get; set; } = null!;
    [Inject]
    private IHttpClientFactory HttpClientFactory { get; set; } = null!;
    [Inject]
    private NavigationManager NavigationManager { get; set; } = null!;

    /// <summary>
    /// Holds the request objects for every step. Handlers read and replace them as the wizard
    /// advances.
    /// </summary>
    private readonly RegisterPageModel _registerPageModel = new();
    private bool _loading;
    /// <summary>
    /// Index of the current wizard step. The shown code changes it only in NextClick and
    /// PreviousClick.
    /// </summary>
    private int _wizardStep;
    private EditForm _infoForm = null!;
    private EditForm _registerForm = null!;
    private EditForm _verifyForm = null!;
    private TelerikWizard _wizard = null!;
    private bool ShowWizard { get; set; } = true;

    public int RatingValue { get; set; } = 10;
    public IEnumerable<int> RatingValues = Enumerable.Range(1, 10);
    private bool ModalIsVisible { get; set; } = true;
    private HtmlSnippet? IntroHtml { get; set; }
    private void OnWizardFinish()
    {
        ShowWizard = false;
    }
    /// <summary>
    /// Handles the move to step 2. It posts the account details and uses the reply to prepare the
    /// next two requests.
    /// </summary>
    private async Task OnInfoStepChange(WizardStepChangeEventArgs args)
    {
        if (!_infoForm.EditContext.Validate())
        {
            args.IsCancelled = true;
            return;
        }

        var client = HttpClientFactory.CreateClient(HttpClientNames.Unauthorized);

        _loading = true;

        var result = await client.PostToApiAsync<AccountVerifyRequest, VerificationAccountResponse>("Claimant/Account/Verify", _registerPageModel.AccountVerifyRequest);
        // The move goes through only when the call reports success. A successful reply with a null
        // result still advances, but the follow-up requests are not rebuilt.
        args.IsCancelled = !result.Successful;
        Logger.LogDebug("Response: {Response}", System.Text.Json.JsonSerializer.Serialize(result));
        if (result.Successful && result.Result != null)
        {
            // Both later requests reuse the verify request. The server-returned email address
            // feeds the initiate request, and the login feeds the email-verification request.
            _registerPageModel.AccountInitiateRequest = new AccountInitiateRequest(_registerPageModel.AccountVerifyRequest,
                result.Result.EmailAddress);
            _registerPageModel.AccountVerifyEmailRequest = new AccountVerifyEmailRequest(_registerPageModel.AccountVerifyRequest, result.Result.Login);
        }
        else
        {
            NotificationComponent?.Show(new NotificationModel { Text = "Unable to activate account! Please check your information and try again.", ThemeColor = "error" });
        }

        _loading = false;
    }

    /// <summary>
    /// Handles the move to step 3 by posting the initiate request built in step 2. Only a
    /// non-success status code cancels the move.
    /// </summary>
    private async Task OnRegisterStepChange(WizardStepChangeEventArgs args)
    {
        if (!_registerForm.EditContext.Validate())
        {
            args.IsCancelled = true;
            return;
        }

        var client = HttpClientFactory.CreateClient(HttpClientNames.Unauthorized);

        _loading = true;

        var result = await client.PostAsJsonAsync("Claimant/Account/Initiate", _registerPageModel.AccountInitiateRequest);
        if (!result.IsSuccessStatusCode)
        {
            args.IsCancelled = true;
            NotificationComponent?.Show(new NotificationModel { Text = "Your account could not be activated, please try again.", ThemeColor = "error" });
        }

        _loading = false;

        // Forces a re-render so that the cleared loading flag and any notification show after the
        // await.
        StateHasChanged();
    }
    /// <summary>
    /// Handles the move to step 4 by posting the email-verification request. A failed status is
    /// reported as a wrong code.
    /// </summary>
    private async Task OnVerifyStepChange(WizardStepChangeEventArgs args)
    {
        if (!_verifyForm.EditContext.Validate())
        {
            args.IsCancelled = true;
            return;
        }

        var client = HttpClientFactory.CreateClient(HttpClientNames.Unauthorized);

        _loading = true;

        var result = await client.PostAsJsonAsync("Claimant/Account/Activate", _registerPageModel.AccountVerifyEmailRequest);
        if (result.IsSuccessStatusCode)
        {
            NotificationComponent?.Show(new NotificationModel { Text = "Your email has been validated, you are now being redirected to log in.", ThemeColor = "success" });
            // Starts the delayed redirect to the login page while the success notice is shown.
            CompleteRegister();
        }
        else
        {
            args.IsCancelled = true;
            NotificationComponent?.Show(new NotificationModel { Text = "Please enter the correct code.", ThemeColor = "error" });
        }

        _loading = false;
    }

    private async Task CompleteRegister()
    {
        // Waits 5000 ms so the success notification is visible before navigation.
        await Task.Delay(5000);
        NavigationManager.NavigateTo("/Authentication/Login");
    }

    /// <summary>
    /// Builds step-change arguments aimed at the next index. For example, current step 1 targets 2,
    /// which routes to OnInfoStepChange. The step only advances if no handler cancelled.
    /// </summary>
    private async Task NextClick(int currentStepIndex)
    {
        var args = new WizardStepChangeEventArgs
        {
            IsCancelled = false,
            TargetIndex = currentStepIndex + 1
        };
        await OnStepChange(args);
        if (!args.IsCancelled)
        {
            _wizardStep = args.TargetIndex;
        }
    }
    /// <summary>
    /// Going back skips validation and API calls. For example, from step 3 it sets the step to 2.
    /// </summary>
    private void PreviousClick(int currentStepIndex)
    {
        _wizardStep = currentStepIndex - 1;
    }
    /// <summary>
    /// Picks the handler by target index. Any other target leaves the arguments uncancelled, so it
    /// passes without checks.
    /// </summary>
    public async Task OnStepChange(WizardStepChangeEventArgs args)
    {
        switch (args.TargetIndex)
        {
            case 2:
                await OnInfoStepChange(args);
                break;

            case 3:
                await OnRegisterStepChange(args);
                break;

            case 4:
                await OnVerifyStepChange(args);
                break;
        }
    }

    protected override async Task OnInitializedAsync()
    {
        var client = HttpClientFactory.CreateClient(HttpClientNames.Unauthorized);
        // A non-success response leaves IntroHtml null.
        var response = await client.GetAsync("/Carrier/HtmlSnippet?lookup=CP_REG");
        if (response.IsSuccessStatusCode)
        {
            IntroHtml = await response.Content.ReadFromJsonAsync<HtmlSnippet>();
        }

        ClientApplicationInformation = await ClientApplicationInformationTask;
    }

    /// <summary>
    /// Shape of the verify endpoint's result: the email address and login used to build the later
    /// requests.
    /// </summary>
    private class VerificationAccountResponse
    {
        public string EmailAddress { get; set; } = null!;
        public string Login { get; set; } = null!;
    }
}
