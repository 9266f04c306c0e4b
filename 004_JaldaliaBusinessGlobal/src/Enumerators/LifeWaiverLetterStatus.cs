/*
 * Lists letter statuses as SmartEnum instances numbered 1 to 8, so no entry has value 0 and
 * FromValue(0) throws.
 */
using Ardalis.SmartEnum;

namespace Jaldalia.Business.Global.Enumerators;

public sealed class LifeWaiverLetterStatus : SmartEnum<LifeWaiverLetterStatus>
{
    public LifeWaiverLetterStatus(string name, int value) : base(name, value)
    {

    }

    public static LifeWaiverLetterStatus Draft = new LifeWaiverLetterStatus("Draft", 1);
    public static LifeWaiverLetterStatus Confirmed = new LifeWaiverLetterStatus("Confirmed", 2);
    public static LifeWaiverLetterStatus Deleted = new LifeWaiverLetterStatus("Deleted", 3);
    public static LifeWaiverLetterStatus Preview = new LifeWaiverLetterStatus("Preview", 4);
    /// <summary>
    /// The name string contains spaces, unlike the field, so FromName needs "Pending Management
    /// Review"; the same holds for the next two entries.
    /// </summary>
    public static LifeWaiverLetterStatus PendingManagementReview = new LifeWaiverLetterStatus("Pending Management Review", 5);
    public static LifeWaiverLetterStatus PendingLegalReview = new LifeWaiverLetterStatus("Pending Legal Review", 6);
    public static LifeWaiverLetterStatus FinalPrint = new LifeWaiverLetterStatus("Final Print", 7);
    public static LifeWaiverLetterStatus Copy = new LifeWaiverLetterStatus("Copy", 8);
}
