// Does the host's part, as Firebase Cloud Messaging on a phone would.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Preferences;
using Firebase.Messaging;
using HockeyCourtCRM;

var prefs = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
prefs.Edit().PutString("user_id", args[0]).Apply();
var service = new MyMessagingService();
service.OnNewToken(args[1]);
service.OnMessageReceived(new RemoteMessage(new Dictionary<string, string> { ["mtitle"] = args[2], ["mmess"] = args[3], ["badge"] = args[4] }));
var notification = NotificationManager.Shown[MainActivity.currentPushId];
Console.WriteLine($"Notification: {notification.Title} | {notification.Text} | {notification.Number}");
