/*
 * One report's entry: a fixed id, title, row count and error flag, with editable position, enabled
 * and dashboard flags.
 */
namespace Jaldalia.Business.Global.Client.ViewModels;

public interface IWorkLoadReportDetails
{
	int Id { get; }

	int? RowCount { get; }
	
	int Position { get; set; }

	string Title { get; }

	bool Enabled { get; set; }

	bool IsDashboardReport { get; set; }

	bool Error { get; }
}
