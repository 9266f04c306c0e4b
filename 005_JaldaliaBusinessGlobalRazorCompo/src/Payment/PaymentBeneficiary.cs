/*
 * Loads one claim's payments each time parameters are set and renders them as a table under the
 * label, with a loader until the first load ends, a message when there are none, and the
 * last-updated time when known. Loads run under a static semaphore, so across all instances one
 * load at a time uses the view model, and each instance copies the rows and timestamp into its own
 * fields before releasing it. Rendering reads only those fields.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.Payment;

namespace Jaldalia.Business.Global.RazorComponents.Payment;

/// <summary>
/// The payments of one claim under the claim's label, loaded through the claim's region. The view
/// model is shared by every instance, so the instances load it one at a time and each keeps its own
/// copy of the payments it loaded.
/// </summary>
public class PaymentBeneficiary : ComponentViewModelBase<PaymentBeneficiaryViewModel>
{
    [Parameter, EditorRequired] public int ClaimantCarrierProductId { get; set; }

    [Parameter] public string? ClaimPaymentLabel { get; set; }

    /// <summary>
    /// Static with an initial and maximum count of one: a lock shared by every instance, held from
    /// the load through the copy.
    /// </summary>
    private static readonly SemaphoreSlim Loading = new(1, 1);
    private List<RegionPayment>? _payments;
    private DateTime? _lastUpdated;

    protected override async Task OnParametersSetAsync()
    {
        await Loading.WaitAsync();
        try
        {
            await ViewModel.LoadAsync(new RegionParameters(BusinessRegion.ClaimantCarrierProduct.Value, ClaimantCarrierProductId.ToString()));
            // A null record list becomes an empty list, which shows the no-payments message
            // instead of the loader.
            _payments = ViewModel.PaymentRecords?.ToList() ?? [];
            _lastUpdated = ViewModel.LastUpdatedDateTime;
        }
        finally
        {
            // Released in finally so a failed load does not block every other instance; the fields
            // then keep their earlier values.
            Loading.Release();
        }
    }

    /// <summary>
    /// Overridden with an empty body: a view model change does not redraw this component, which
    /// draws from its own copies.
    /// </summary>
    public override void OnViewModelChange()
    {
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "payment-beneficiary");
        builder.OpenElement(2, "h3");
        builder.AddContent(3, ClaimPaymentLabel);
        builder.CloseElement();
        if (_payments is null)
        {
            builder.OpenComponent<Loader>(4);
            builder.CloseComponent();
        }
        else if (_payments.Count == 0)
        {
            builder.OpenElement(5, "p");
            builder.AddAttribute(6, "class", "no-payments");
            builder.AddContent(7, "No payments have been made on this claim.");
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(8, "table");
            builder.AddAttribute(9, "class", "table payments");
            builder.AddMarkupContent(10, "<thead><tr><th>Reference Number</th><th>Date</th><th>Amount</th><th>Method</th><th>Status</th></tr></thead>");
            builder.OpenElement(11, "tbody");
            foreach (var payment in _payments)
            {
                builder.OpenElement(12, "tr");
                // Keyed by payment id so Blazor matches rows across renders by payment rather than
                // by position.
                builder.SetKey(payment.PaymentId);
                builder.OpenElement(14, "td");
                builder.AddContent(15, payment.ReferenceNumber);
                builder.CloseElement();
                builder.OpenElement(16, "td");
                builder.AddContent(17, payment.PaymentDate.ToShortDateString());
                builder.CloseElement();
                builder.OpenElement(18, "td");
                builder.AddContent(19, payment.Amount.ToString(Utilities.FTFormatting.Numbers.FormatCurrency));
                builder.CloseElement();
                builder.OpenElement(20, "td");
                builder.AddContent(21, payment.Method);
                builder.CloseElement();
                builder.OpenElement(22, "td");
                builder.AddContent(23, payment.Status);
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        if (_lastUpdated.HasValue)
        {
            builder.OpenElement(24, "span");
            builder.AddAttribute(25, "class", "last-updated");
            // The g format gives the short date and short time in the current culture.
            builder.AddContent(26, $"Last updated {_lastUpdated:g}");
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
