using Jaldalia.Business.Services.Interfaces;

namespace Jaldalia.Business.Services.Models;

/// <summary>
/// Email Priority
/// </summary>
/// <remarks>
/// Default is Normal, setting it prevents bounced emails
/// </remarks>
public enum EmailPriority
{
    /// <summary>
    /// Non-urgent priority
    /// </summary>
    NonUrgent,

    /// <summary>
    /// Normal priority
    /// </summary>
    Normal,

    /// <summary>
    /// Urgent priority
    /// </summary>
    Urgent
}

/// <summary>
/// This is a snippet to stamp HTML that will be passed in instead of the files content
/// </summary>
/// <remarks>
/// Mainly used in manual letters, but exposed here if it's needed somewhere else 
/// </remarks>
public interface IManualLetterContent
{
    /// <summary>
    /// Each property holds an HTML snippet for one section of the letter.
    /// </summary>
    string SenderAddress { get; set; }

    string InsideAddress { get; set; }

    string Reference { get; set; }

    string Salutation { get; set; }

    string BodyTop { get; set; }

    string BodyBottom { get; set; }

    string Closing { get; set; }

}
