/*
 * Plain settings holder of three string properties, with "Security" as its configuration section
 * name.
 */
namespace Jaldalia.Business.Utilities.Helpers;

public class SecurityConfiguration
{
    public const string ConfigurationName = "Security";

    public string AcceptedExtensions { get; set; }

    public string MaxFileSize { get; set; }

    public string MaxAllowedFile { get; set; }
}
