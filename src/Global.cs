/*
 * Keeps app-wide state in public static fields that any code may read or overwrite, with no
 * locking. These hold the app name, the Web API base address, and the install record, signed-in
 * user and menu values. The base address must end in a slash, because the services append their
 * paths straight onto it.
 */
using NavigationMasterDetail.Models;

namespace NavigationMasterDetail
{
    public static class Global
    {
        public static string AppName = "Welsator";

        // The organisation's Web API; the stand-in in stubs/WebApi listens here by default.
        public static string WebApiUrl = "http://localhost:5000/";

        public static class myAppDetails
        {
            public static int item_id, item_appver;
            public static string item_appid, item_mynum;
        }

        public static class UserLoginDetails
        {
            public static Token _accessToken;
            public static string u_Userid, u_Usertype, u_Name, u_Dept, u_Email, u_app_name, u_curr_version, u_app_url;
        }

        public static class myAppMenu
        {
            public static string mnu_main, mnu_sub, mnu_status;
        }
    }
}
