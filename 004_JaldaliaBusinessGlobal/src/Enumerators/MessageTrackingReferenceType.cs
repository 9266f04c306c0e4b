/*
 * Three reference kinds numbered 1 to 3; a default value 0 matches none of them.
 */
using System.Diagnostics.CodeAnalysis;

namespace Jaldalia.Business.Global.Enumerators;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public enum MessageTrackingReferenceType
{
    DocumentRequest = 1,
    AutoFollowUp = 2,
    LifeWaiverLetter = 3
}
