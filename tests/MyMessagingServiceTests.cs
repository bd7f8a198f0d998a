/*
 * Tests the app's messaging service against the stubs. A data push must become a shown
 * notification with its title, text and badge number, and a badge that is not a number gives 0. A
 * new token must reach the CRM server, and it must be kept in preferences under "dt" when the
 * upload fails.
 */
using System.Collections.Generic;
using Android.App;
using Android.Preferences;
using Firebase.Messaging;
using HockeyCourtCRM;
using Xunit;

public class MyMessagingServiceTests
{
    [Theory]
    [InlineData("3", 3)]
    [InlineData("x", 0)]
    public void PushIsShownWithItsBadge(string badge, int number)
    {
        new MyMessagingService().OnMessageReceived(new RemoteMessage(new Dictionary<string, string> { ["mtitle"] = "Ice time", ["mmess"] = "Court 2", ["badge"] = badge }));
        // Shown is static, so this relies on the service having set currentPushId to the id it
        // posted under.
        var notification = NotificationManager.Shown[MainActivity.currentPushId];
        Assert.Equal(("Ice time", "Court 2", number), (notification.Title, notification.Text, notification.Number));
    }

    [Fact]
    public void TokenIsSentAndKeptWhenTheUploadFails()
    {
        var crm = new CrmServer("http://127.0.0.1:5081");
        var prefs = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
        prefs.Edit().PutString("user_id", "42").PutString("server", "http://127.0.0.1:5081").Apply();
        var service = new MyMessagingService();
        service.OnNewToken("a");
        // This is checked right after the call, so the upload must finish before OnNewToken
        // returns.
        Assert.Equal("a", crm.Tokens["42"]);
        // Points the service at a port where no CrmServer listens, so the next upload fails.
        prefs.Edit().PutString("server", "http://127.0.0.1:9").Apply();
        service.OnNewToken("b");
        Assert.Equal("b", prefs.GetString("dt", ""));
    }
}
