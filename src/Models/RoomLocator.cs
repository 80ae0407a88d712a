/*
 * Names the room the device is in by matching the best Wi-Fi scan result's BSSID against a fixed
 * table of access points.
 */
using System;
using System.Linq;
using Plugin.WifiInfo.Abstractions;

namespace NavigationMasterDetail.Models
{
    public class RoomLocator
    {
        // The site's access points and the rooms they stand in.
        static readonly AccessPoint[] AccessPoints =
        {
            new AccessPoint { Mac = "02:1A:2B:00:00:01", RoomName = "Lecture Hall A" },
            new AccessPoint { Mac = "02:1A:2B:00:00:02", RoomName = "Library" },
            new AccessPoint { Mac = "02:1A:2B:00:00:03", RoomName = "Room 101" }
        };

        public AccessPoint GetMyAccessPointDetails(ScanResult best)
        {
            // The match ignores case, so "02:1a:2b:00:00:02" still gives Library; a null scan
            // result or an unknown BSSID gives null.
            return AccessPoints.FirstOrDefault(a => a.Mac.Equals(best?.Bssid, StringComparison.OrdinalIgnoreCase));
        }
    }
}
