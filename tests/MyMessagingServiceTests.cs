using System.Collections.Generic;
using Android.App;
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
        var notification = NotificationManager.Shown[MainActivity.currentPushId];
        Assert.Equal(("Ice time", "Court 2", number), (notification.Title, notification.Text, notification.Number));
    }
}
