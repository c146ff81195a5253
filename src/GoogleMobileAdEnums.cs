/// <summary>
/// Ad banner sizes, numbered from 1, and in-app purchase resolution outcomes.
/// </summary>
public enum GADBannerSize
{
    BANNER = 1,
    SMART_BANNER = 2,
    FULL_BANNER = 3,
    LEADERBOARD = 4,
    MEDIUM_RECTANGLE = 5
}

public enum GADInAppResolution
{
    RESOLUTION_SUCCESS,
    RESOLUTION_FAILURE,
    RESOLUTION_INVALID_PRODUCT,
    RESOLUTION_CANCELLED
}
