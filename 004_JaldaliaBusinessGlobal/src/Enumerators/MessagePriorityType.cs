/*
 * Two message priority kinds at 1 and 2; the default value 0 is unnamed.
 */
using System.Diagnostics.CodeAnalysis;

namespace Jaldalia.Business.Global.Enumerators;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public enum MessagePriorityType
{
    GeneralMessage = 1,
    Account = 2
}
