/*
 * Gives int codes for gender and maps free text onto them.
 */
namespace Jaldalia.Business.Global;

public static class Gender
{
    public const int MALE = 2;
    public const int FEMALE = 3;
    public const int UNKNOWN = 1;

    public static int GetGenderByString(string val)
    {
        // Lower-cases the input, so "F" or "Male" match. Null, padded text such as " male", and
        // anything else give UNKNOWN (1).
        return val?.ToLower() switch
        {
            "f" or "female" => FEMALE,
            "m" or "male" => MALE,
            _ => UNKNOWN,
        };
    }

    public static int[] GetGenders()
    {
        return [MALE, FEMALE, UNKNOWN];
    }
}
