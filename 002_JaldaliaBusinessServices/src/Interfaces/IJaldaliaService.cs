/*
 * Base contract shared by the configurable services.
 */
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services.Interfaces;

public interface IJaldaliaService
{
    /// <summary>
    /// SmsService calls this from its constructor.
    /// </summary>
    void ConfigureService();
}
