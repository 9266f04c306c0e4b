/*
 * Shows the notes and documents for one claim set in a fixed-width window that cannot be minimized
 * or maximized. The claim set id comes from RegionKey in OnParametersSet. RenderAsync opens the
 * window and starts loading ViewModel. The notes view is rendered only once loading completes,
 * with Loader always placed above it. Subscribing to NotesContainer.OnSaveAction on initialization
 * makes each note save reload the same claim set, and Dispose removes that handler.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.RazorComponents.ClaimSet;
using Jaldalia.Business.Models.ComponentModels.Notes;
namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents.Zalnodex;

public class ClaimSetNotesDocsLetterComponent : SvcBtnBase<ClaimantProductNoteTaskRender, Global.Client.ViewModels.ClaimSetNotesDocsLettersViewModel>
{
    [Inject]
    private NotesContainerViewModel NotesContainer { get; set; }
    [Inject]
    private ClaimSetViewModel ClaimSetViewModel { get; set; }

    private bool WindowIsVisible { get; set; }

    private List<ClaimantProductNoteTaskRender> Notes { get; set; }


    private int ClaimSetId { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CpWindow>(0);
        builder.AddComponentParameter(1, "WindowTitle", SelectedButton.DisplayDescription);
        builder.AddComponentParameter(2, "OnCloseClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSuccess));
        builder.AddComponentParameter(3, "Width", "80vw");
        builder.AddComponentParameter(4, "CanMaximize", false);
        builder.AddComponentParameter(5, "CanMinimize", false);
        builder.AddComponentParameter(6, "Visible", WindowIsVisible);
        // Copies visibility changes reported by the window back into WindowIsVisible, so a later
        // re-render does not pass a stale true and reopen it.
        builder.AddComponentParameter(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, (bool visible) => WindowIsVisible = visible));
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<Loader>(9);
            content.AddComponentParameter(10, "ViewModel", ViewModel);
            content.CloseComponent();
            // Until both view models report loaded, only the Loader is rendered inside the window.
            if (ViewModel.IsLoaded && ClaimSetViewModel.IsLoaded)
            {
                content.OpenComponent<CpClaimSetNotesDocs>(11);
                content.AddComponentParameter(12, "Notes", ViewModel.Notes);
                content.AddComponentParameter(13, "ClaimSetId", ClaimSetId);
                content.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    protected override void OnParametersSet()
    {
        // RegionKey must parse as an int: "1234" gives ClaimSetId 1234, while null or non-numeric
        // text throws before any render.
        if(int.TryParse(RegionKey, out var claimSetId))
        {
            ClaimSetId = claimSetId;
        }
        else
        {
            throw new Exception("Region Key Missing");
        }

        base.OnParametersSet();
    }
    protected override void OnInitialized()
    {
        // This must stay paired with the removal in Dispose, or the container's event keeps a
        // delegate to this component and reloads it after disposal.
        NotesContainer.OnSaveAction += LoadViewModel;
        base.OnInitialized();
    }
    
    internal override async Task OnSuccess()
    {
        await Task.CompletedTask;


    }
    public override void OnViewModelChange() { }

    public override Task RenderAsync()
    {
        WindowIsVisible = true;
        StateHasChanged();
        // The load is started without being awaited, so the window appears at once with the Loader
        // while data arrives.
        ViewModel.LoadAsync(new IntParameter(ClaimSetId, true));
        return Task.CompletedTask;
    }

    /// <summary>
    /// Reloads with the current ClaimSetId whenever the notes container raises its save event.
    /// </summary>
    private Task LoadViewModel()
    {
        return ViewModel.LoadAsync(new IntParameter(ClaimSetId, true));
    }


    public override void Dispose()
    {
        NotesContainer.OnSaveAction -= LoadViewModel;
        base.Dispose();
    }
}
