/*
 * Maps an access point's MAC address to the room name that RoomLocator returns.
 */
namespace NavigationMasterDetail.Models
{
    public class AccessPoint
    {
        public string Mac { get; set; }
        public string RoomName { get; set; }
    }
}
