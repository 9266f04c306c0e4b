/*
 * Drives the manual letter list and editor for a claim set. LoadAsync caches the letter list per
 * claim set. RenderAsync and EditManualLetter open the editor window and, for an existing letter,
 * fetch it and move to step index 2. A new letter goes from TemplateSelected, which fetches the
 * template and its document trackings, to PopulateLetter, which fills each section from the
 * template text, and then to SaveManualLetter, which marks the letter as a draft and sends it.
 * These calls share state through Letter, ManualLetterTemplate, TemplateId and ClaimantId, and
 * OnChange asks the view to re-render.
 */
using System.Text.RegularExpressions;
using FastTrack.Seriate.Database.Primary.Tables.Document;
using HashidsNet;
using Jaldalia.Business.Global.Client.Services.Examiner;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;
using Jaldalia.Business.Models.ParameterModels;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class ManualLetterViewModel(Task<IHashids> hashIdTask, ManualLetterService manualLetterService, IFtPdfViewer ftPdfViewer, IFtNotification notification) : IViewModel<IntParameter>
{
    /// <summary>
    /// Claim set whose letters are in Letters; it starts at 0, so a first LoadAsync for Id 0
    /// fetches nothing unless ForceReload is set.
    /// </summary>
    private int _loadedClaimSetId { get; set; }

    public Action? OnChange { get; set; }
    public bool IsLoaded { get; set; }
    public bool IsLoading { get; set; }
    public List<ClaimManualLetterResponse> Letters = null!;
    public ManualLetter Letter { get; set; } = null!;
    public int CurrentStepIndex { get; set; } = 0;
    public bool IsVisible { get; set; } = false;
    public int? ManualLetterId { get; set; }
    public int TemplateId { get; set; } = 0;
    public int? CarrierProductId;
    public string? HashedClaimantCarrierProductId { get; set; }
    public int ClaimantCarrierProductId { get; set; }
    public string? HashedClaimantId { get; set; }
    public int? ClaimantId { get; set; }
    public ManualLetterTemplate? ManualLetterTemplate { get; set; } = null!;
    public int? DefaultTaskId { get; set; } = null;

    public async Task LoadAsync(IntParameter param)
    {
        // Refetches only when the claim set changes or the caller forces it; otherwise the cached
        // Letters list is kept.
        if (param.Id != _loadedClaimSetId || param.ForceReload)
        {
            _loadedClaimSetId = param.Id;
            Letters = await manualLetterService.GetManualLettersAsync(param.Id);
        }
    }

    public async Task RenderAsync(int claimantCarrierProductId, int? claimantId, int? carrierProductId, int? manualLetterId)
    {
        // Set before any await and left true even when the fetch below is skipped or fails.
        IsVisible = true;

        await hashIdTask;

        ClaimantCarrierProductId = claimantCarrierProductId;
        ClaimantId = claimantId;
        CarrierProductId = carrierProductId;
        ManualLetterId = manualLetterId;
        CurrentStepIndex = 0;

        if (ManualLetterId.IsValidId())
        {
            // Fetching needs the claimant; this early return also skips OnChange.
            if (!ClaimantId.HasValue)
            {
                notification.Show("Unable to retrieve user information. Please try again later.", "error");
                return;
            }

            var response = await manualLetterService.GetManualLetterAsync(ClaimantId.Value, manualLetterId!.Value);

            if (response is not null)
            {
                Letter = response;
                CurrentStepIndex = 2;
            }
            else
            {
                notification.Show("Unable to get manual letter. Please try again later.", "error");
            }

            // Reached only for an id that passes IsValidId; a new letter gets no OnChange from
            // this method.
            OnChange?.Invoke();
        }
    }

    public async Task DeleteManualLetter(int letterId, int claimantId, int claimSetId)
    {
        var response = await manualLetterService.DeleteManualLetter(letterId, claimantId);

        if (response.IsSuccessStatusCode)
        {
            // The list is refetched only after a successful delete; on failure Letters keeps its
            // old contents.
            Letters = await manualLetterService.GetManualLettersAsync(claimSetId);
            notification.Show("Manual letter deleted.", "success");
        }
        else
        {
            notification.Show("Error deleting manual letter.", "error");
        }
    }

    public async Task ViewManualLetter(int letterId, int claimantId)
    {
        notification.Show("Please wait, generating letter.", "info");

        // Render gets a delegate returning PDF bytes or null, plus a title and MIME type; the
        // delegate first loads the letter into Letter and sets step 2, then asks for the PDF of
        // that letter.
        await ftPdfViewer.Render(async () =>
        {
            var letter = await manualLetterService.GetManualLetterAsync(claimantId, letterId);

            if (letter is not null)
            {
                Letter = letter;
                CurrentStepIndex = 2;
            }
            else
            {
                notification.Show("Unable to get manual letter. Please try again later.", "error");
                return null;
            }

            var pdfBytes = await manualLetterService.GetPdfBytesForManualLetter(Letter);

            if (pdfBytes is { Length: > 0 })
            {
                return pdfBytes;
            }

            // An empty or missing PDF is reported only while IsLoaded is false; either way null is
            // returned.
            if (!IsLoaded)
            {
                notification.Show("Error retrieving PDF from server.", "error");
            }

            return null;
        }, "Manual Letter", "application/pdf");
    }

    public async Task EditManualLetter(int letterId, int claimantCarrierProductId, int claimantId, int carrierProductId)
    {
        // An id that fails IsValidId loads and shows nothing, but OnChange below still fires.
        if (letterId.IsValidId())
        {
            IsVisible = true;
            ManualLetterId = letterId;
            ClaimantCarrierProductId = claimantCarrierProductId;
            ClaimantId = claimantId;
            CarrierProductId = carrierProductId;

            var letter = await manualLetterService.GetManualLetterAsync(claimantId, letterId);

            if (letter is not null)
            {
                Letter = letter;
                CurrentStepIndex = 2;
            }
            else
            {
                notification.Show("Failed to retrieve manual letter, please try again later.", "error");
            }
        }

        OnChange?.Invoke();
    }

    public async Task SaveManualLetter(int? claimantId)
    {
        // Keeps an existing creation date; only a letter without one gets the current local time.
        Letter.CreatedDate ??= DateTime.Now;

        if (!Letter.LifeWaiverLetterTemplateId.IsValidId())
        {
            Letter.LifeWaiverLetterTemplateId = TemplateId;
        }
        
        Letter.StatusId = LifeWaiverLetterStatus.Draft;
        // Keeps the template's document trackings whose default id is among the selected ones; a
        // null template or trackings list makes TrackingItems null.
        Letter.TrackingItems = ManualLetterTemplate?.DocumentTrackings?.Where(w => ManualLetterTemplate?.SelectedDocumentTrackings?.Contains(w.InsuranceAgencyDocumentTrackingDefaultId) == true).ToList();

        // A positive claimantId wins; null, 0 or a negative value falls back to ClaimantId, and
        // reading Value on a null ClaimantId throws InvalidOperationException. Example:
        // SaveManualLetter(0) with ClaimantId 42 saves for claimant 42.
        var response = await manualLetterService.SaveManualLetterAsync(claimantId is null or <= 0 ? ClaimantId!.Value : claimantId.Value, Letter);

        if (response.Successful)
        {
            notification.Show("Manual letter successfully saved.", "success");
            // CloseWindow runs before OnChange, so the re-render sees the closed, empty editor.
            CloseWindow();
            OnChange?.Invoke();
        }
        else
        {
            notification.Show("Error creating manual letter. Please try again later.", "error");
        }
    }

    public void CloseWindow()
    {
        IsVisible = false;
        // ManualLetterTemplate is not cleared, so picking the same template after closing reuses
        // it without a fetch.
        TemplateId = 0;
        CurrentStepIndex = 0;
        Letter = new ManualLetter();
    }

    public async Task TemplateSelected()
    {
        // Skips the fetch when the chosen id matches the loaded template, which keeps its fields
        // and selected trackings.
        if (TemplateId == ManualLetterTemplate?.TemplateId)
        {
            return;
        }

        IsLoading = true;

        var template = await manualLetterService.GetManualLetterTemplateAsync(ClaimantCarrierProductId, TemplateId);

        if (template is not null)
        {
            DefaultTaskId = template.DefaultTaskId;

            ManualLetterTemplate = template;

            // Trackings are keyed by the template's DefaultTaskId, so they can only be fetched
            // after the template arrives.
            ManualLetterTemplate.DocumentTrackings = await manualLetterService.GetDocumentTrackingAsync(ClaimantCarrierProductId, DefaultTaskId);
        }
        else
        {
            notification.Show("Error getting template. Please try again later.", "error");
        }

        IsLoading = false;
    }

    public void PopulateLetter()
    {
        if (ManualLetterTemplate?.TemplateFields is not null)
        {
            // Maps each field's ReplacementKey to its FormattedValue; ToDictionary throws
            // ArgumentException if two fields share a key.
            var values = ManualLetterTemplate.TemplateFields.ToDictionary(k => k.ReplacementKey, v => v.FormattedValue!);
            
            Letter = new ManualLetter
            {
                LifeWaiverLetterTemplateId = ManualLetterTemplate.TemplateId,
                BodyTop = ReplaceTags(ManualLetterTemplate.BodyTop, values),
                BodyBottom = ReplaceTags(ManualLetterTemplate.BodyBottom, values),
                Closing = ReplaceTags(ManualLetterTemplate.Closing, values),
                Salutation = ReplaceTags(ManualLetterTemplate.Salutation, values),
                Reference = ReplaceTags(ManualLetterTemplate.Reference, values),
                SenderAddress = ReplaceTags(ManualLetterTemplate.SenderAddress, values),
                InsideAddress = ReplaceTags(ManualLetterTemplate.InsideAddress, values)
            };
        }
        else
        {
            // Without template fields the sections are copied unchanged, tags included; with no
            // template at all every section is null.
            Letter = new ManualLetter
            {
                LifeWaiverLetterTemplateId = ManualLetterTemplate?.TemplateId,
                BodyTop = ManualLetterTemplate?.BodyTop,
                BodyBottom = ManualLetterTemplate?.BodyBottom,
                Closing = ManualLetterTemplate?.Closing,
                Salutation = ManualLetterTemplate?.Salutation,
                Reference = ManualLetterTemplate?.Reference,
                SenderAddress = ManualLetterTemplate?.SenderAddress,
                InsideAddress = ManualLetterTemplate?.InsideAddress
            };
        }
    }

    private static string[] GetParagraphTags(string? source)
    {
        if (!source.HasContent()) return Array.Empty<string>();

        var list = new List<string>();

        // Matches a marker such as ***[Cover|PARA_START]*** and captures Cover|PARA_START; the
        // lazy .*? stops at the first ]***, so adjacent markers are captured separately.
        const string pattern = @"\*\*\*\[(\w+?\|PARA_.*?)\]\*\*\*";
        var matches = Regex.Matches(source!, pattern);

        foreach (var match in matches.AsEnumerable())
        {
            list.Add(match.Groups[1].Value);
        }

        return list.Distinct().ToArray();
    }

    internal static string? HandleParagraphTags(string? source, Dictionary<string, string> values)
    {
        if (!source.HasContent()) return source;

        var pTags = GetParagraphTags(source);

        // The key is the text before '|'. A paragraph yields its key once per distinct marker,
        // e.g. twice for START and END, and the second pass finds nothing left to change.
        foreach (var key in pTags.Select(s => s.Split('|')[0]))
        {
            var startKey = $"***[{key}|PARA_START]***";

            // A paragraph with no START entry in values is left as it is, markers included.
            if (!values.ContainsKey(startKey, StringComparison.OrdinalIgnoreCase)) continue;
            
            // If ToBool of the START value is true, the paragraph text stays and only its markers
            // are stripped.
            if (values.First(v => string.Equals(v.Key, startKey, StringComparison.OrdinalIgnoreCase)).Value.ToBool())
            {
                // The tag must start with the key, so the key "A" does not remove the markers of a
                // paragraph named "XA".
                var removeTags = pTags.Where(w => w.StartsWith($"{key}|", StringComparison.OrdinalIgnoreCase));

                foreach (var tag in removeTags)
                {
                    source = SafeReplaceTags(source, $"***[{tag}]***", string.Empty);
                }
            }
            else
            {
                // Otherwise the span from START to the nearest END is removed, markers and text,
                // and [\s\S] lets it cross lines. Example: 'A
                // ***[Cover|PARA_START]***Hi***[Cover|PARA_END]*** B' becomes 'A  B', or 'A Hi B'
                // when the value is true.
                const string pattern = @"\*\*\*\[KEY\|PARA_START\]\*\*\*[\s\S]*?\*\*\*\[KEY\|PARA_END\]\*\*\*";
                source = Regex.Replace(source!, pattern.Replace("KEY", key), string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            }
        }

        return source;
    }

    private static string? ReplaceTags(string? source, Dictionary<string, string> values)
    {
        if (!source.HasContent()) return source;

        // Paragraphs go first because their START markers are also keys in values; plain
        // replacement first would turn a marker into its value and the block could no longer be
        // matched.
        source = HandleParagraphTags(source, values);

        // The filter reads the captured source variable lazily, so each key is checked against the
        // text as already rewritten by earlier replacements.
        foreach (var val in values.Where(v => source!.IndexOf(v.Key, StringComparison.OrdinalIgnoreCase) > -1))
        {
            source = SafeReplaceTags(source, val.Key, val.Value);
        }

        return source;
    }

    private static string? SafeReplaceTags(string? source, string oldVal, string newVal)
    {
        if (!source.HasContent()) return source;

        // Ignores case, in line with the case-insensitive key checks in ReplaceTags.
        source = source!.Replace(oldVal, newVal, StringComparison.OrdinalIgnoreCase);

        return source;
    }
}
