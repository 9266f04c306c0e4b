/*
 * Contract for a type that returns the GridColumn array for a grid.
 */
namespace Jaldalia.Business.Models;

public interface IGridRenderDefinition
{
    GridColumn[] GetColumns();
}
