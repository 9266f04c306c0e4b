/*
 * Pairs an optional file name with an optional stream of content.
 */
namespace Jaldalia.Business.Services.Models;
public class DeliveryFile
{
    public string? FileName { get; set; }
    public Stream? Stream { get; set; }
}
