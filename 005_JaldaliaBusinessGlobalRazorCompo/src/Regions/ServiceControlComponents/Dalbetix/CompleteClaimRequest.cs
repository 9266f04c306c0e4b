/*
 * Checks that the name, phone, email, title and signature fields are filled and, if any are blank,
 * writes one sentence naming them to ErrorMessage. CheckValues collects the blank field names and
 * joins them into that sentence.
 */
using System.Text;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents.Dalbetix;
public class CompleteClaimRequest
{
    public string? Name { get; set; }

    public string? Phone { get; set; }

    public string? Email { get; set; }

    public string? Title { get; set; }

    public string? Signature { get; set; }

    public string? ErrorMessage { get; set; }

    public void CheckValues()
    {
        // Reset first, so a check that finds nothing missing leaves an empty message rather than
        // an earlier one.
        ErrorMessage = string.Empty;

        List<string> validationErrors = [];

        if (IsEmpty(Name))
        {
            validationErrors.Add("Name");
        }
        if (IsEmpty(Phone))
        {
            validationErrors.Add("Phone");
        }
        if (IsEmpty(Email))
        {
            validationErrors.Add("Email");
        }
        if (IsEmpty(Title))
        {
            validationErrors.Add("Title");
        }
        if (IsEmpty(Signature))
        {
            validationErrors.Add("Signature");
        }

        if (!validationErrors.Any())
        {
            return;
        }

        StringBuilder errorMessage = new();

        foreach (var error in validationErrors)
        {
            // Commas go in only when more than two fields are missing.
            if (errorMessage.Length > 0 && validationErrors.Count > 2)
            {
                errorMessage.Append(", ");
            }
            // For Name and Phone missing, this gives "Name and Phone are required."
            if (validationErrors.Count > 1 && error == validationErrors.Last())
            {
                errorMessage.Append(" and ");
            }
            errorMessage.Append(error);
        }

        var wasWere = "are";
        // One missing field takes "is"; two or more take "are".
        if (validationErrors.Count == 1)
        {
            wasWere = "is";
        }

        if (errorMessage.Length > 0)
        {
            errorMessage.Append($" {wasWere} required.");
            ErrorMessage = errorMessage.ToString();
        }
    }

    private bool IsEmpty(string? value)
    {
        return string.IsNullOrWhiteSpace(value);
    }
}
