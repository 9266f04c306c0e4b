/*
 * Two records: a module whose title, description, image path, URL and access string are all marked
 * required for validation, and a link from a module to a username.
 */
namespace Jaldalia.Business.Models.BusinessModels.Heartbeat;

using System.ComponentModel.DataAnnotations;

public class Module
{
    public int ModuleId { get; set; }

    [Required]
    public string Title { get; set; }

    [Required]
    public string Description { get; set; }

    [Display(Name = "Image Url")]
    [Required]
    public string ImagePath { get; set; }

    [Required]
    public string Url { get; set; }

    [Required]
    public string Access { get; set; }

    /// <summary>
    /// Users is neither required nor initialized, so it stays null until set.
    /// </summary>
    public List<User> Users { get; set; }
}

public class UserModule
{
    public int ModuleId { get; set; }

    [Required]
    public string Username { get; set; }
}
