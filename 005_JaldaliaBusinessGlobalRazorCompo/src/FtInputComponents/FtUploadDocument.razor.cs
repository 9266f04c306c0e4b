/*
 * Keeps the list of files picked in a Telerik file selector. A new selection is added unless a
 * file with the same name is already listed or it has an invalid extension. Removals are matched
 * by Id. After each add or remove, the whole list is passed to OnFileUpdate and a re-render is
 * requested. OnReset clears the selector through its component reference.
 */
using Microsoft.AspNetCore.Components;

using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Utilities.Helpers;

using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

public partial class FtUploadDocument : ComponentBase
{
    
    [Parameter]
    public EventCallback<List<FileSelectFileInfo>> OnFileUpdate { get; set; }
    
    [Parameter]
    public bool AllowMultipleFiles { get; set; } = true;

    [Parameter]
    public int MaxAllowedFiles { get; set; } = 6;

    [Inject]
    private IFtNotification NotificationComponent { get; set; } = null!;

    [Inject]
    private SecurityHelper Security { get; set; } = null!;
    /// <summary>
    /// AllowedFileTypes and MaxFileSize are copied from SecurityHelper once, at initialization, so
    /// later changes in the helper are not picked up.
    /// </summary>
    private List<string> AllowedFileTypes { get; set; } = new List<string>();

    private int MaxFileSize { get; set; }
    /// <summary>
    /// The same list instance is handed to OnFileUpdate on every change, so the receiver holds the
    /// live list.
    /// </summary>
    private List<FileSelectFileInfo> Files { get; } = new List<FileSelectFileInfo>();
    /// <summary>
    /// A scratch list for one batch; it is emptied after the warning so that each call counts only
    /// its own rejected files.
    /// </summary>
    private List<FileSelectFileInfo> FailedFiles { get; } = new List<FileSelectFileInfo>();
    private TelerikFileSelect? _refFileSelect;

    protected override async Task OnInitializedAsync()
    {
        AllowedFileTypes = this.Security.AllowedFileTypes;
        MaxFileSize = this.Security.MaxFileSize;
        await base.OnInitializedAsync();
    }
    
    private async Task HandleFiles(FileSelectEventArgs args)
    {
        foreach (FileSelectFileInfo file in args.Files)
        {
           // The name comparison is exact and case-sensitive. Because the duplicate check comes
           // first, a duplicate with a bad extension only triggers the duplicate error and is not
           // counted as a failed file.
           if(Files.Any(a=> a.Name.Equals(file.Name)))
           {
               NotificationComponent.Show($"File {file.Name} already exist in the List.", "error");
           }
           else if(file.InvalidExtension)
           {
               FailedFiles.Add(file);
           }
           else
           {
               Files.Add(file);
           }
        }

        if (FailedFiles.Any())
        {
            // Rejected files are reported in one summary; for example, three bad files produce a
            // single warning that begins with "3 Files".
            NotificationComponent.Show($"{FailedFiles.Count} Files do not have acceptable extensions.", "warning");
            FailedFiles.Clear();
        }
        
        await OnFileUpdate.InvokeAsync(Files);
        StateHasChanged();
    }

    private async Task HandleRemoveFiles(FileSelectEventArgs args)//Remove a file from the list of files to upload
    {
        Console.WriteLine("REMOVING FILES");
        foreach (FileSelectFileInfo file in args.Files)
        {
            Console.WriteLine("REMOVING FILE NAME: " + file.Name);
            // Files are matched by Id rather than name, and Ids not in the list are ignored.
            FileSelectFileInfo fileToRemove = Files.FirstOrDefault(a => a.Id.Equals(file.Id));
            if (fileToRemove != null)
            {
                Console.WriteLine("REMOVED FILES NAME: " + fileToRemove.Name);
                Files.Remove(fileToRemove);
            }
        }

        await OnFileUpdate.InvokeAsync(Files);
        StateHasChanged();
    }

    public void OnReset()
    {
        // The null-conditional call skips clearing when the selector reference has not been set
        // yet.
        _refFileSelect?.ClearFiles();
        StateHasChanged();
    }
}
