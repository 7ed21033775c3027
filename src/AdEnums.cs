/*
 * Declares the value sets used for ad requests and placement: targeting gender and month, banner
 * size, screen anchors, orientation and mockup style, each with an explicit integer value.
 */
using UnityEngine;

public enum AdGender
{
    UNKNOWN = 0,
    MALE = 1,
    FEMALE = 2
}

public enum AdHorizontalPosition
{
    CENTER_HORIZONTAL = 0,
    LEFT = 1,
    RIGHT = 2
}

public enum AdMockupStyle
{
    DARK = 0,
    LIGHT = 1
}

public enum AdMonth
{
    /// <summary>
    /// Months count from zero, so DECEMBER is 11.
    /// </summary>
    JANUARY = 0,
    FEBRUARY = 1,
    MARCH = 2,
    APRIL = 3,
    MAY = 4,
    JUNE = 5,
    JULY = 6,
    AUGUST = 7,
    SEPTEMBER = 8,
    OCTOBER = 9,
    NOVEMBER = 10,
    DECEMBER = 11
}

public enum AdOrientation
{
    HORIZONTAL = 0,
    VERTICAL = 1
}

public enum AdSize
{
    BANNER = 0,
    IAB_MRECT = 1,
    IAB_BANNER = 2,
    IAB_LEADERBOARD = 3,
    SMART_BANNER = 4,
}

public enum AdVerticalPosition
{
    CENTER_VERTICAL = 0,
    TOP = 1,
    BOTTOM = 2
}
