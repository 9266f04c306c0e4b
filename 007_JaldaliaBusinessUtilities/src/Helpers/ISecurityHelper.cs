/*
 * Declares allowed file types, a maximum size and a filename extension check.
 */
namespace Jaldalia.Business.Utilities.Helpers;

public interface ISecurityHelper
{
    List<string> AllowedFileTypes { get; set; }
    int MaxFileSize { get; set; }
    bool IsAcceptableFileExtension(string filename);
}
