// A plain stand-in for the app's host (Android, AndroidX, Firebase), so that the app builds and runs without a phone.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class ActivityAttribute : Attribute { public bool MainLauncher { get; set; } }
    public class ServiceAttribute : Attribute { public bool Exported { get; set; } }
    public class IntentFilterAttribute(string[] actions) : Attribute;
    public class Activity : Context;
    public class Service : Context;
    public static class Application { public static Context Context = new(); }

    public class NotificationManager
    {
        public static readonly Dictionary<int, Notification> Shown = new();
        public void CreateNotificationChannel(NotificationChannel channel) { }
        /// <summary>
        /// Unlike Android, which posts the notification to the system, this stub only records it in
        /// Shown under its id and replaces any earlier one.
        /// </summary>
        public void Notify(int id, Notification notification) => Shown[id] = notification;
    }

    public class NotificationChannel(string id, string name, NotificationImportance importance)
    {
        public string Description { get; set; }
        public int LightColor { get; set; }
        public void EnableLights(bool lights) { }
    }

    public enum NotificationImportance { High }
    public class Notification { public string Title, Text; public int Number; }
    public class PendingIntent { public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => flags.HasFlag(PendingIntentFlags.Immutable) ? new() : throw new ArgumentException(); }
    public enum PendingIntentFlags { UpdateCurrent, Immutable }
}

namespace Android.Content
{
    public class Context
    {
        public const string NotificationService = "notification", PowerService = "power";
        public object GetSystemService(string name) => name == NotificationService ? new NotificationManager() : new PowerManager();
    }

    public class Intent(Context context, Type type)
    {
        /// <summary>
        /// Extras are dropped, unlike Android, which stores them in the intent.
        /// </summary>
        public Intent PutExtra(string name, string value) => this;
        public Intent AddFlags(ActivityFlags flags) => this;
    }

    public enum ActivityFlags { NewTask, ClearTask }
    public interface ISharedPreferences { string GetString(string key, string defValue); ISharedPreferencesEditor Edit(); }
    public interface ISharedPreferencesEditor { ISharedPreferencesEditor PutString(string key, string value); void Apply(); }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        static readonly SharedPreferences preferences = new();
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => preferences;
    }

    class SharedPreferences : Dictionary<string, string>, ISharedPreferences, ISharedPreferencesEditor
    {
        public string GetString(string key, string defValue) => this.GetValueOrDefault(key, defValue);
        public ISharedPreferencesEditor Edit() => this;
        /// <summary>
        /// Each PutString writes at once into the one shared map, unlike Android, whose editor
        /// holds changes until Apply or Commit.
        /// </summary>
        public ISharedPreferencesEditor PutString(string key, string value) { this[key] = value; return this; }
        public void Apply() { }
    }
}

namespace Android.Graphics
{
    public enum Color { Blue }
}

namespace Android.OS
{
    public static class Build
    {
        /// <summary>
        /// Fixed here, while Android gives the device's API level.
        /// </summary>
        public static class VERSION { public static int SdkInt = 36; }
        public static class VERSION_CODES { public const int O = 26; }
    }

    public class PowerManager
    {
        public WakeLock NewWakeLock(WakeLockFlags flags, string tag) => new();
        public class WakeLock { public void Acquire(long timeout) { } }
    }

    public enum WakeLockFlags { Full, AcquireCausesWakeup }
}

namespace AndroidX.Core.App
{
    public class NotificationCompat
    {
        public class Builder(Context context, string channelId)
        {
            readonly Notification notification = new();
            public Builder SetAutoCancel(bool autoCancel) => this;
            public Builder SetWhen(long when) => this;
            public Builder SetContentTitle(string title) { notification.Title = title; return this; }
            public Builder SetContentText(string text) { notification.Text = text; return this; }
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetContentIntent(PendingIntent intent) => this;
            public Builder SetNumber(int number) { notification.Number = number; return this; }
            public Builder SetContentInfo(string info) => this;
            public Notification Build() => notification;
        }
    }
}

namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Service
    {
        public virtual void OnNewToken(string token) { }
        public virtual void OnMessageReceived(RemoteMessage message) { }
    }

    public class RemoteMessage(IDictionary<string, string> data)
    {
        public IDictionary<string, string> Data => data;
    }
}
