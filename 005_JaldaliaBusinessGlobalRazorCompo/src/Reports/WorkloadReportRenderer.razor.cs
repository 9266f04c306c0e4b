/*
 * Shows workload reports from the view model and lets the user edit them. ShowEditMode puts the
 * JsonClone of the reports into _editingDetails. SaveReportElection closes the editor, copies each
 * tile's order from the tile layout into Position, clears the dashboard flag on disabled reports
 * and passes them to the view model, reopening the editor if saving fails. RenderReport clears the
 * shown result before loading another.
 */
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Extensions;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.Reports;

public partial class WorkloadReportRenderer : Jaldalia.Business.Global.Client.ComponentViewModelBase<IReportsViewModel>
{
    [CascadingParameter]
    public IHashids Hashids { get; set; }
    [Inject] private ILogger<WorkloadReportRenderer> _logger { get; set; }
    [Inject] private IFtNotification NotificationComponent { get; set; }
    [Inject] private NavigationManager NavigationManager { get; set; }
    [Parameter] public bool IsDashboard { get; set; }
    
    private bool _showEditor;

    private TileLayoutState _savedState;

    private TelerikTileLayout _tileLayoutInstance;
    
    private Jaldalia.Business.Models.ResponseModels.WorkloadReportResult _selectedReport;
    private IEnumerable<IWorkLoadReportDetails> _editingDetails;
    private string _selectedReportTitle;
    
    public void OnChangeHandler(object value, IWorkLoadReportDetails report)
    {
        // A disabled report is never left flagged for the dashboard.
        if (!report.Enabled)
        {
            report.IsDashboardReport = false;
        }
    }
    
    private void ShowEditMode()
    {
        _showEditor = true;

        _editingDetails = ViewModel.WorkLoadReports.JsonClone();
    }

    private async Task SaveReportElection()
    {
        _showEditor = false;
        StateHasChanged();
        
        var itemStates = _tileLayoutInstance.GetState().ItemStates;

        foreach (var report in _editingDetails)
        {
            // Tiles are matched by id, so report 7 matches "report-7". A report with no matching
            // tile keeps its old Position.
            TileLayoutItemState matchingItem = itemStates.FirstOrDefault(x => x.Id == $"report-{report.Id}");

            report.Position = matchingItem?.Order ?? report.Position;

            if (!report.Enabled)
            {
                report.IsDashboardReport = false;
            }
        }
        
        // On failure, _editingDetails is kept, so the reopened editor still holds the user's
        // changes.
        if (await ViewModel.SaveWorkloadReportChanges(_editingDetails))
        {
            _editingDetails = null;
            
            NotificationComponent.Show("Changes saved.", "success");
        }
        else
        {
            _showEditor = true;
            
            NotificationComponent.Show("Error saving workload report changes, please try again later.", "error");
        }
    }

    private async Task RenderReport(int reportWorkLoadReportId, string reportTitle)
    {
        // Clearing and rerendering before the await lets the view drop the previous result while
        // the new one loads.
        _selectedReport = null;

        StateHasChanged();

        _selectedReportTitle = reportTitle;

        _selectedReport = await ViewModel.GetReportResult(reportWorkLoadReportId);
    }

    public override void OnViewModelChange()
    {
    }
}
