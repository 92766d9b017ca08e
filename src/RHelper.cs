/*
 * Maps a fractional star rating to a sprite name by rounding down to the nearest half star, except
 * that 4.75 and above already counts as five stars.
 */
using UnityEngine;

public class RHelper
{
    public static string GetStarsSpriteName(float Stars)
    {
        // For example, 2.7 fails each earlier test and matches the 2.5 to 3.0 range, which gives
        // "stars_25".
        if (Stars < 1.0f)
            return "stars_00";
        else if (Stars >= 1.0f && Stars < 1.5f)
            return "stars_10";
        else if (Stars >= 1.5f && Stars < 2.0f)
            return "stars_15";
        else if (Stars >= 2.0f && Stars < 2.5f)
            return "stars_20";
        else if (Stars >= 2.5f && Stars < 3.0f)
            return "stars_25";
        else if (Stars >= 3.0f && Stars < 3.5f)
            return "stars_30";
        else if (Stars >= 3.5f && Stars < 4.0f)
            return "stars_35";
        else if (Stars >= 4.0f && Stars < 4.5f)
            return "stars_40";
        else if (Stars >= 4.5f && Stars < 4.75f)
            return "stars_45";
        else if (Stars >= 4.75f)
            return "stars_50";
        // Reached only for NaN, because every comparison with NaN is false.
        return "stars_00";
    }
}
