/*
 * Contract for a document checkbox: an identifier and optional X and Y positions.
 */
namespace Jaldalia.Business.Models.BusinessModels.Document;

public interface ICheckBox
{
    double? XPosition { get; set; }
    double? YPosition { get; set; }

    string Identifier { get; set; }
}
