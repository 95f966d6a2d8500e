#region

using UnityEngine;

#endregion

/// <summary>
/// The size of a banner ad.
/// </summary>
public enum GADBannerSize {
    ///< Mobile marketing association (MMA) banner ad size (320x50).
    BANNER = 1,
    ///< Adapts the ad container to screen size (screen width x 32|50|90).
    SMART_BANNER = 2,
    ///< Interactive Advertising Bureau (IAB) full banner ad size (468x60).
    FULL_BANNER = 3,
    ///< IAB leaderboard ad size (728x90).
    LEADERBOARD = 4,
    ///< IAB medium rectangle ad size (300x250).
    MEDIUM_RECTANGLE = 5
}
