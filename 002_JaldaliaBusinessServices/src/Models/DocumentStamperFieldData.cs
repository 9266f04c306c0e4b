/*
 * Carries a string value with integer X and Y positions.
 */
namespace Jaldalia.Business.Services.Models;

public class DocumentStamperFieldData
{
    public string Value { get; set; }
    public int XLocation { get; set; }
    public int YLocation { get; set; }
}
