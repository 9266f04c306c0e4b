/*
 * Picks a small icon button with a tooltip for a claimant note, based on its type id. For job
 * applied notes, the icon also depends on the interview flag, and for calls on the scheduled flag.
 * Each type is tested in its own if statement rather than an else-if chain, and each test uses its
 * own block of sequence numbers. A null ClaimantNoteTypeId is treated as 0.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Enumerators;

namespace Jaldalia.Business.Global.RazorComponents.Notes;
public class CpNoteTypeIcon : ComponentBase
{
    [Parameter]
    public int? ClaimantNoteTypeId { get; set; }
    [Parameter]
    public bool? WasInterviewed { get; set; }
    [Parameter]
    public bool? IsScheduledCall { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var noteTypeId = ClaimantNoteTypeId.GetValueOrDefault();
        var wasInterviewed = WasInterviewed.GetValueOrDefault();

        // The call icon needs IsScheduledCall to be explicitly false. For a bool?, a null value
        // compared with false gives false, so a null or true flag shows no icon.
        if (noteTypeId == (int)ClaimantNoteTypeIds.Call && IsScheduledCall == false)
            AddIcon(builder, 0, "call", "This is a call");

        if (noteTypeId == (int)ClaimantNoteTypeIds.JobLead)
            AddIcon(builder, 5, "attach_money", "This is a job lead note");

        // For a job applied note, wasInterviewed picks between the money and groups icons; a null
        // WasInterviewed counts as not interviewed.
        if (noteTypeId == (int)ClaimantNoteTypeIds.JobApplied && !wasInterviewed)
            AddIcon(builder, 10, "attach_money", "This is a job applied note");

        if (noteTypeId == (int)ClaimantNoteTypeIds.JobApplied && wasInterviewed)
            AddIcon(builder, 15, "groups", "This is a job applied and interviewed note");

        if (noteTypeId == (int)ClaimantNoteTypeIds.Reference)
            AddIcon(builder, 20, "person", "This is a reference note");

        if (noteTypeId == (int)ClaimantNoteTypeIds.External)
            AddIcon(builder, 25, "note", "This is an external note");

        // Only this icon passes a colour, so AddIcon uses six sequence numbers here (30 to 35).
        // That is why the next block starts at 36, while the earlier blocks step by 5.
        if (noteTypeId == (int)ClaimantNoteTypeIds.Note)
            AddIcon(builder, 30, "note", "This is a regular note", IconButton.IconButtonColor.AngryHornet);

        if (noteTypeId == (int)ClaimantNoteTypeIds.RestrictionsAndLimitations)
            AddIcon(builder, 36, "accessibility", "This is a restrictions and limitations note");

        if (noteTypeId == (int)ClaimantNoteTypeIds.JobSearchConsiderationsIssues)
            AddIcon(builder, 41, "search", "This is a job search considerations note");

        if (noteTypeId == (int)ClaimantNoteTypeIds.ProgressNarrative)
            AddIcon(builder, 46, "note", "This is a progress narrative note");
    }

    /// <summary>
    /// Uses sequence through sequence + 4, plus sequence + 5 when a colour is given. Callers space
    /// their calls by 5, or by 6 after a coloured icon.
    /// </summary>
    private static void AddIcon(RenderTreeBuilder builder, int sequence, string icon, string toolTip, IconButton.IconButtonColor? color = null)
    {
        builder.OpenComponent<IconButton>(sequence);
        builder.AddComponentParameter(sequence + 1, "Icon", icon);
        builder.AddComponentParameter(sequence + 2, "Size", (IconButton.IconButtonSize?)IconButton.IconButtonSize.Small);
        builder.AddComponentParameter(sequence + 3, "HasBackground", false);
        builder.AddComponentParameter(sequence + 4, "ToolTip", toolTip);
        if (color.HasValue)
        {
            // With no colour passed, the Color parameter is left unset, so IconButton uses its own
            // default.
            builder.AddComponentParameter(sequence + 5, "Color", color);
        }
        builder.CloseComponent();
    }
}
