/*
 * Receives Firebase Cloud Messaging events for the app. When a new device token arrives, it is
 * saved in shared preferences under "dt" and sent, with the stored "user_id", to a server whose
 * base URL also comes from preferences. When a data message arrives, its "mtitle", "mmess" and
 * "badge" fields are read, and the badge is stored in MainActivity.currentBadgeNumber. A
 * notification that opens MainActivity is then shown, and the screen is woken. The notification id
 * comes from MainActivity.currentPushId, so a message posted under an id already in use replaces
 * that notification.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using AndroidX.Core.App;
using Firebase.Messaging;
using System.Net;

namespace HockeyCourtCRM
{
    [Service(Exported = true)]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]

    public class MyMessagingService : FirebaseMessagingService
    {
        // Used both to create the channel and by the builder, so the two must match or the
        // notification has no channel on Android 8.0 and later.
        readonly string NOTIFICATION_CHANNEL_ID = "com.dalroro.hockey";

        public override void OnNewToken(string s)
        {
            sendTokenServer(s);
        }

        private void sendTokenServer(string refreshedToken)
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            ISharedPreferencesEditor editor = prefs.Edit();
            // The token is saved before the request, so it stays stored even if the server call
            // fails.
            editor.PutString("dt", refreshedToken);
            editor.Apply();

            try
            {
                var UserId = prefs.GetString("user_id", "");

                // With no stored user id, the query carries an empty user_id. With no "server"
                // preference, the fallback base URL is used.
                var uri = prefs.GetString("server", "https://crm-server.example") + "/Ajax/setuserandrdt?user_id=" + UserId + "&dt=" + refreshedToken;


                WebClient wc = new WebClient();

                // This is a synchronous request, and its response text is discarded.
                wc.DownloadString(uri);
            }
            catch (Exception ex)
            {

            }
        }

        public override void OnMessageReceived(RemoteMessage message)
        {
            try
            {
                string title = "";
                // When a key is missing, TryGetValue sets the out value to null, not to the "" it
                // started with.
                message.Data.TryGetValue("mtitle", out title);
                string msg = "";
                message.Data.TryGetValue("mmess", out msg);
                string mfilter = "";
                message.Data.TryGetValue("mfilter", out mfilter);
                string badgeCount = "0";
                // Reassigning is needed because a failed TryGetValue left badgeCount null.
                if (!message.Data.TryGetValue("badge", out badgeCount))
                    badgeCount = "0";


                // A non-numeric badge counts as 0, like a missing one. Example: "3" gives 3, "" gives 0.
                int.TryParse(badgeCount, out int Count);

                // Stored statically so that sendNotification can read it through SetNumber.
                MainActivity.currentBadgeNumber = Count;

                sendNotification(title, msg);
            }
            catch (Exception ex)
            {

            }
        }

        private void sendNotification(string title, string body)
        {

            var notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);

            // Notification channels exist only from API 26 (Android 8.0).
            if (Build.VERSION.SdkInt >= Build.VERSION_CODES.O)
            {
                var notificationChannel = new
                              NotificationChannel(NOTIFICATION_CHANNEL_ID, "Notification Channel", NotificationImportance.High);

                notificationChannel.Description = "АИС";

                notificationChannel.EnableLights(true);

                notificationChannel.LightColor =
                    (int)Android.Graphics.Color.Blue;

                notificationManager.CreateNotificationChannel(notificationChannel);
            }

            var builder = new NotificationCompat.Builder(this, NOTIFICATION_CHANNEL_ID);

            var intent = new Intent(this, typeof(MainActivity));

            intent.PutExtra("hockey", "hockey");

            // Starts MainActivity in a new task and clears any activities already in it.
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);


            builder.SetAutoCancel(true)
                    .SetWhen(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds())
                    .SetContentTitle(title)
                    .SetContentText(body)
                    .SetSmallIcon(Resource.Drawable.notification)
                    .SetContentIntent(PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable))
                    .SetNumber(MainActivity.currentBadgeNumber)
                    .SetContentInfo("АИС");

            notificationManager.Notify(MainActivity.currentPushId, builder.Build());

            PowerManager powerManager = (PowerManager)GetSystemService(PowerService);
            PowerManager.WakeLock wakeLock = powerManager.NewWakeLock(WakeLockFlags.Full | WakeLockFlags.AcquireCausesWakeup, "TAG");
            // The timeout releases the lock automatically after 15000 ms, which is 15 seconds.
            wakeLock.Acquire(15000);
        }
    }
}
