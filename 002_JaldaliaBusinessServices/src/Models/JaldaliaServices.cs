using System;

namespace Jaldalia.Business.Services.Models;

/// <summary>
/// The available services
/// </summary>
public enum JaldaliaServices
{
    /// <summary>
    /// Delivery Service, used for Email, Fax, Print, Kofax, Sms
    /// </summary>
    Delivery,
    /// <summary>
    ///Templating Service, used for Letter, Email, Manual, Stamp
    /// </summary>
    Templating,
    /// <summary>
    /// Gets Configuration Values and Connection String from API
    /// </summary>
    Configuration,
    /// <summary>
    /// Used for Attachments, Kofax, Validator, CustomCarrier (PDF) documents
    /// </summary>
    Repository
}
