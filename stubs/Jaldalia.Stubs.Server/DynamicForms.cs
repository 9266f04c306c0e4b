// Stands in for the portal back-end's dynamic form engine: forms composed from their layouts, field rules, and state modifiers.
using System.Globalization;
using System.Text.Json;
using System.Text.RegularExpressions;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;
using Jaldalia.Business.Models.BusinessModels.Document;
using Jaldalia.Business.Models.BusinessModels.Dynamic.Form;

namespace Jaldalia.Stubs.Server;

public static class DynamicForms
{
    /// <summary>A field value with this Miscellaneous is no option but a rule: its Value is a pattern the answer must match, its Label the message.</summary>
    public const string PatternRule = "pattern";

    /// <summary>A choice field whose DocumentFieldName is this offers the store's carrier products.</summary>
    public const string CarrierProductField = "CarrierProductId";

    private static readonly string[] ChoiceViews = ["_radio", "_dropdown", "_autocomplete", "_dynamic-combobox"];
    private static readonly string[] TextViews = ["_text", "_textarea", "_email", "_combo-text"];
    private static readonly string[] DateViews = ["_textdate", "_past-textdate"];

    /// <summary>The view a field renders as (Field.cs switches on PartialView); from its FieldTypeIds TypeId when it has none.</summary>
    public static string View(DynamicFormField f) => f.PartialView ?? f.TypeId switch
    {
        3 or 17 or 53 => "_dropdown", 5 or 45 => "_textdate", 6 or 44 => "_money", 9 or 77 => "_textarea",
        16 or 73 => "_ssn", 28 => "_address", 29 or 31 or 68 or 81 => "_radio", 30 => "_checkbox",
        36 or 66 => "_phonenumber", 54 => "_email", 75 => "_taxid", 80 => "_year", _ => "_text",
    };

    // ---- definitions --------------------------------------------------------------------------

    /// <summary>Checks the seeded forms hang together and fills in the ids and names each part repeats.</summary>
    public static void Prepare(Store s)
    {
        var library = s.FormFields.ToDictionary(f => f.DynamicFormFieldId);
        foreach (var f in s.FormFields)
        {
            if (f.DocumentFieldId == 0) f.DocumentFieldId = f.DynamicFormFieldId;
            foreach (var v in f.Values)
            {
                v.DynamicFormFieldId = f.DynamicFormFieldId;
                v.DocumentFieldName ??= f.DocumentFieldName;
                if (v.Miscellaneous == PatternRule) _ = new Regex(v.Value ?? "");
            }
        }
        foreach (var form in s.Forms)
        {
            var d = form.Definition;
            d.DynamicFormId = form.Id;
            d.Name ??= form.Name;
            d.InsuranceAgencyId = s.Agency.InsuranceAgencyID ?? 0;
            var groups = d.Sections.SelectMany(x => x.Groups.Select(g => (Section: x, Group: g))).ToDictionary(p => p.Group.DynamicFormFieldGroupId);
            foreach (var (section, group) in groups.Values) (group.DynamicFormId, group.DynamicFormSectionId) = (form.Id, section.DynamicFormSectionId);
            foreach (var l in form.Layouts)
            {
                l.DynamicFormId = form.Id;
                if (!library.ContainsKey(l.DynamicFormFieldId)
                    || d.Sections.All(x => x.DynamicFormSectionId != l.DynamicFormSectionId)
                    || l.DynamicFormFieldGroupId is { } g && (!groups.TryGetValue(g, out var p) || p.Section.DynamicFormSectionId != l.DynamicFormSectionId))
                    throw new InvalidDataException($"Form {form.Id}: layout {l.Id} places an unknown field, section or group.");
            }
            var layouts = form.Layouts.ToDictionary(l => l.Id);
            foreach (var m in d.StateModifiers)
            {
                if (!layouts.TryGetValue(m.SourceDynamicFormLayoutId, out var from) || !layouts.TryGetValue(m.TargetDynamicFormLayoutId, out var to)
                    || !Enum.IsDefined((StateModification)m.TargetFieldStateModificationId))
                    throw new InvalidDataException($"Form {form.Id}: state modifier {m.Id} names an unknown layout or state.");
                var (source, target) = (library[from.DynamicFormFieldId], library[to.DynamicFormFieldId]);
                m.DynamicFormId = form.Id;
                (m.SourceDynamicFormFieldName, m.SourceDocumentFieldName, m.SourceDynamicFormFieldKofaxFieldName) = (source.Name, source.DocumentFieldName, source.KofaxFieldName);
                (m.TargetDynamicFormFieldName, m.TargetDocumentFieldName, m.TargetDynamicFormFieldKofaxFieldName) = (target.Name, target.DocumentFieldName, target.KofaxFieldName);
            }
        }
    }

    /// <summary>
    /// The form as the portal renders it: each layout's field from the field library with the layout's placement, order,
    /// required flag, CSS class and message; carrier product fields offering the store's products; values from the claim
    /// (a field whose DocumentFieldName names a claim property) and from the account's last submission for the same
    /// document key; and the state modifiers applied to those values. Call under the store's gate.
    /// </summary>
    public static DynamicForm Compose(StoredForm form, Store s, ClaimantCarrierProduct? claim = null, SubmittedDocument? earlier = null)
    {
        var d = Clone(form.Definition);
        foreach (var l in form.Layouts.OrderBy(l => l.Order))
        {
            var f = Clone(s.FormFields.First(x => x.DynamicFormFieldId == l.DynamicFormFieldId));
            (f.DynamicFormLayoutId, f.DynamicFormSectionId, f.DynamicFormFieldGroupId, f.Order) = (l.Id, l.DynamicFormSectionId, l.DynamicFormFieldGroupId, l.Order);
            (f.Required, f.CssClassOverride, f.ValidationMessage) = (l.Required, l.CssClass ?? f.CssClassOverride, l.ValidationMessage ?? f.ValidationMessage);
            f.Values.ForEach(v => v.DynamicFormId = form.Id);
            if (f.DocumentFieldName == CarrierProductField && !Options(f).Any())
                f.Values.AddRange(s.CarrierProducts.Select(p => new DynamicFormFieldValue
                {
                    DynamicFormFieldValueId = p.CarrierProductId, DynamicFormFieldId = f.DynamicFormFieldId, DynamicFormId = form.Id,
                    DocumentFieldName = f.DocumentFieldName, Value = p.CarrierProductId.ToString(CultureInfo.InvariantCulture), Label = p.CarrierProductName,
                }));
            if (claim is not null && f.DocumentFieldName is { } name && typeof(ClaimantCarrierProduct).GetProperty(name)?.GetValue(claim) is { } known)
                f.Value = known is DateTime date ? date.ToString("yyyy-MM-dd") : Convert.ToString(known, CultureInfo.InvariantCulture);
            var section = d.Sections.First(x => x.DynamicFormSectionId == l.DynamicFormSectionId);
            if (l.DynamicFormFieldGroupId is { } g)
            {
                var group = section.Groups.First(x => x.DynamicFormFieldGroupId == g);
                group.Fields = group.Fields.Append(f).ToList();
            }
            else section.Fields.Add(f);
        }
        foreach (var v in earlier?.DocumentValues ?? [])
            if (d.AllFields.FirstOrDefault(f => f.DynamicFormFieldId == v.DynamicFormFieldId) is { } f)
            {
                Answer(f, v);
                if (DateViews.Contains(View(f)) && ParseDate(f.Value) is { } date) f.Value = date.ToString("yyyy-MM-dd");
            }
        ApplyStateModifiers(d);
        return d;
    }

    /// <summary>The options a choice field offers (its values, less its pattern rules).</summary>
    public static IEnumerable<DynamicFormFieldValue> Options(DynamicFormField f) => f.Values.Where(v => v.Miscellaneous != PatternRule);

    /// <summary>Puts a submitted value back on its field, as the portal held it before mapping it for submission.</summary>
    public static void Answer(DynamicFormField f, DocumentValue v)
    {
        switch (View(f))
        {
            case "_checkbox":
                f.Value = v.Value is "1" || bool.TryParse(v.Value, out var on) && on ? "True" : "";
                break;
            case "_combo-checkbox":
                var chosen = v.Value.Split('|', StringSplitOptions.RemoveEmptyEntries);
                foreach (var option in f.Values) option.Checked = chosen.Contains(option.Label);
                f.Value = chosen.Length > 0 ? "True" : "";
                break;
            case "_address":
                f.AddressValue = v.Address ?? new();
                f.Value = v.Value;
                break;
            default:
                f.Value = v.Value;
                break;
        }
    }

    /// <summary>
    /// Shows, hides, requires and frees each target field as the portal does (DynamicFormViewModel.ProcessStateModifier): a
    /// target is visible when any Visible rule matches or any Hidden rule does not, required likewise; a rule matches when
    /// the source's value (an address's state) or a checked option of it is one of the rule's "||"-separated values.
    /// </summary>
    public static void ApplyStateModifiers(DynamicForm d)
    {
        var byLayout = d.AllFields.Where(f => f.DynamicFormLayoutId is not null).ToDictionary(f => f.DynamicFormLayoutId!.Value);
        foreach (var rules in d.StateModifiers.GroupBy(m => m.TargetDynamicFormLayoutId))
        {
            if (!byLayout.TryGetValue(rules.Key, out var target)) continue;
            bool visible = false, required = false, hasVisibility = false, hasRequirement = false;
            foreach (var m in rules)
            {
                if (!byLayout.TryGetValue(m.SourceDynamicFormLayoutId, out var source)) continue;
                var accepted = (m.SourceFieldValue ?? "").Split("||");
                var value = View(source) == "_address" ? source.AddressValue?.State : source.Value;
                var matches = accepted.Any(a => a.Equals(value, StringComparison.OrdinalIgnoreCase))
                              || source.Values.Any(v => v.Checked && accepted.Any(a => a.Equals(v.Value, StringComparison.OrdinalIgnoreCase)));
                switch ((StateModification)m.TargetFieldStateModificationId)
                {
                    case StateModification.Visible: visible |= matches; hasVisibility = true; break;
                    case StateModification.Hidden: visible |= !matches; hasVisibility = true; break;
                    case StateModification.Required: required |= matches; hasRequirement = true; break;
                    case StateModification.NotRequired: required |= !matches; hasRequirement = true; break;
                }
            }
            if (hasVisibility) target.Visible = visible;
            if (hasRequirement) target.Required = required;
        }
    }

    // ---- field rules --------------------------------------------------------------------------

    /// <summary>
    /// What the portal's ValidateField gets back. A hidden field is not checked and comes back not validated (with no
    /// message), so the portal checks it again once a state modifier shows it.
    /// </summary>
    public static DynamicFormFieldValidationResult Validate(DynamicFormField f) =>
        !f.Visible ? new() { IsValid = false } : Check(f) is { } error ? new() { IsValid = false, Message = error } : new() { IsValid = true };

    /// <summary>
    /// The first rule the field's value breaks, or null. The rules are the field's own: Required; its view (PartialView, or
    /// TypeId) for the kind of value; LowValue/HighValue as the length of text, the range of an amount or year, or the days
    /// from today a date may lie within; its options for a choice; its pattern rules. A layout's ValidationMessage replaces
    /// the message of any rule but Required.
    /// </summary>
    public static string? Check(DynamicFormField f)
    {
        var view = View(f);
        var label = string.IsNullOrWhiteSpace(f.Label) ? f.Name ?? "This field" : f.Label.Trim().TrimEnd(':');
        var value = view switch
        {
            "_address" => f.AddressValue is { Completed: true } ? f.AddressValue.AddressPreview : "",
            "_checkbox" => bool.TryParse(f.Value, out var on) && on ? "True" : "",
            "_combo-checkbox" => f.Values.Any(v => v.Checked) ? "True" : "",
            _ => f.Value?.Trim() ?? "",
        };
        if (value.Length == 0) return !f.Required ? null : label.EndsWith('?') ? $"Please answer \"{label}\"." : $"{label} is required.";
        var error = Rule(f, view, label, value);
        return error is null || string.IsNullOrWhiteSpace(f.ValidationMessage) ? error : f.ValidationMessage;
    }

    private static string? Rule(DynamicFormField f, string view, string label, string value)
    {
        var digits = new string(value.Where(char.IsDigit).ToArray());
        double? low = f.LowValue, high = f.HighValue;
        string? error = view switch
        {
            "_email" => Regex.IsMatch(value, @"^[^@\s]+@[^@\s]+\.[^@\s.]{2,}$") ? null : $"'{value}' is not a valid e-mail address.",
            "_phonenumber" => value.Any(char.IsLetter) || digits.Length != 10 && !(digits.Length == 11 && digits[0] == '1')
                ? $"{label} must be a 10-digit phone number." : null,
            "_ssn" or "_taxid" or "_bankroutingnumber" => digits.Length == 9 && !value.Any(char.IsLetter) ? null : $"{label} must be 9 digits.",
            "_year" => int.TryParse(value, out var year) && value.Length == 4 ? Range(label, year, low, high) : $"{label} must be a year such as 2024.",
            "_money" or "_whole-money" => decimal.TryParse(value, NumberStyles.Currency, CultureInfo.InvariantCulture, out var amount)
                ? Range(label, (double)amount, low, high) : $"{label} must be an amount.",
            "_textdate" or "_past-textdate" => ParseDate(value) is { } date ? DateRange(label, date, low, view == "_past-textdate" ? Math.Min(high ?? 0, 0) : high)
                : $"{label} must be a date (MM/DD/YYYY).",
            "_address" => AddressRule(f, label),
            _ when ChoiceViews.Contains(view) && Options(f).Any() && !Options(f).Any(o => o.Value == value || view == "_autocomplete" && o.Label == value)
                => $"Choose one of the answers offered for \"{label}\".",
            _ when TextViews.Contains(view) && low is { } min && value.Length < min => $"{label} must be at least {min} characters.",
            _ when TextViews.Contains(view) && high is { } max && value.Length > max => $"{label} must be at most {max} characters.",
            _ => null,
        };
        return error ?? f.Values.Where(v => v.Miscellaneous == PatternRule)
            .Where(v => !Matches(value, v.Value ?? ""))
            .Select(v => v.Label ?? $"{label} is not in the expected form.").FirstOrDefault();
    }

    private static bool Matches(string value, string pattern)
    {
        try { return Regex.IsMatch(value, pattern, RegexOptions.None, TimeSpan.FromMilliseconds(200)); }
        catch (RegexMatchTimeoutException) { return false; }
    }

    private static string? Range(string label, double n, double? low, double? high) =>
        n < low ? $"{label} must be at least {low}." : n > high ? $"{label} must be at most {high}." : null;

    private static string? DateRange(string label, DateTime date, double? low, double? high)
    {
        var today = DateTime.Today;
        if (high is { } h && date.Date > today.AddDays(h)) return h == 0 ? $"{label} cannot be in the future." : $"{label} cannot be after {today.AddDays(h):MM/dd/yyyy}.";
        if (low is { } l && date.Date < today.AddDays(l)) return $"{label} cannot be before {today.AddDays(l):MM/dd/yyyy}.";
        return null;
    }

    private static string? AddressRule(DynamicFormField f, string label)
    {
        var a = f.AddressValue;
        if (string.IsNullOrWhiteSpace(a.Address1) || string.IsNullOrWhiteSpace(a.City) || string.IsNullOrWhiteSpace(a.ZipCode)
            || !a.IsForeign && string.IsNullOrWhiteSpace(a.State))
            return $"{label} needs a street, city, state and ZIP code.";
        if (a.IsForeign) return null;
        if (!Regex.IsMatch(a.State.Trim(), "^[A-Za-z]{2}$")) return $"{label}: the state must be its two-letter code.";
        return Regex.IsMatch(a.ZipCode.Trim(), @"^\d{5}(-\d{4})?$") ? null : $"{label}: the ZIP code must be 5 digits (or ZIP+4).";
    }

    /// <summary>A date as the portal sends one: MM/dd/yyyy from a submission, DateTime.ToString() from a field, or ISO.</summary>
    public static DateTime? ParseDate(string? value) =>
        DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var d)
        || DateTime.TryParse(value, CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.AllowWhiteSpaces, out d) ? d : null;

    private static T Clone<T>(T value) => JsonSerializer.Deserialize<T>(JsonSerializer.SerializeToUtf8Bytes(value))!;
}
