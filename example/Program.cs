// Does the host's part, as Firebase Cloud Messaging on a phone would.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Preferences;
using Firebase.Messaging;
using HockeyCourtCRM;

var crm = new CrmServer("http://127.0.0.1:5080");
var prefs = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
// The arguments are the user id, token, title, message and badge, in that order.
prefs.Edit().PutString("user_id", args[0]).PutString("server", "http://127.0.0.1:5080").Apply();
var service = new MyMessagingService();
service.OnNewToken(args[1]);
Console.WriteLine("CRM server keeps token " + crm.Tokens.GetValueOrDefault(args[0]));
service.OnMessageReceived(new RemoteMessage(new Dictionary<string, string> { ["mtitle"] = args[2], ["mmess"] = args[3], ["badge"] = args[4] }));
// The service leaves the id it posted under in currentPushId.
var notification = NotificationManager.Shown[MainActivity.currentPushId];
Console.WriteLine($"Notification: {notification.Title} | {notification.Text} | {notification.Number}");
