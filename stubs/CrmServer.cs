// A stand-in for the CRM web server: keeps the device token that the app sends for each user.
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

public class CrmServer
{
    public readonly Dictionary<string, string> Tokens = new();

    public CrmServer(string url)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add(url + "/");
        listener.Start();
        Task.Run(() =>
        {
            while (true)
            {
                var context = listener.GetContext();
                var query = context.Request.QueryString;
                if (context.Request.Url.AbsolutePath == "/Ajax/setuserandrdt")
                    Tokens[query["user_id"]] = query["dt"];
                context.Response.Close();
            }
        });
    }
}
