/*
 * Launcher activity; its static fields hold the latest badge and push id.
 */
using Android.App;

namespace HockeyCourtCRM
{
    [Activity(MainLauncher = true)]
    public class MainActivity : Activity
    {
        public static int currentBadgeNumber;
        public static int currentPushId;
    }
}
