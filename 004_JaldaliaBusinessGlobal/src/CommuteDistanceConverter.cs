/*
 * Maps a commute id to a distance value through a fixed table: ids 0 to 6 give 0, 1, 5, 10, 25, 50
 * and 100.
 */
namespace Jaldalia.Business.Global;

public static class CommuteDistanceConverter
{
    public static int GetDistanceFromCommuteId(int commuteId)
    {
        // Any id outside 0 to 6, negative ones included, passes every branch untouched and returns
        // this 0.
        var distance = 0;
        if (commuteId == 0)
        {
            distance = 0;
        }
        else if (commuteId == 1)
        {
            distance = 1;
        }
        else if (commuteId == 2)
        {
            distance = 5;
        }
        else if (commuteId == 3)
        {
            distance = 10;
        }
        else if (commuteId == 4)
        {
            distance = 25;
        }
        else if (commuteId == 5)
        {
            distance = 50;
        }
        else if (commuteId == 6)
        {
            distance = 100;
        }
        return distance;
    }
}
