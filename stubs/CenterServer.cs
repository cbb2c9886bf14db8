// Stand-in for the pay/center HTTP server (pay_callback.php): on loopback at ServerConfig.center_server, prints each request and answers unpaid, no order.
using System;
using System.Net;
using System.Text;
using AssemblyCSharp;

public class CenterServer
{
    private static HttpListener listener;

    public static void start()
    {
        if (listener != null)
            return;
        listener = new HttpListener();
        listener.Prefixes.Add("http://" + ServerConfig.center_server + "/");
        try
        {
            listener.Start();
            listener.BeginGetContext(answer, null);
        }
        catch (HttpListenerException e)
        {
            Console.WriteLine("center: " + e.Message);
        }
    }

    private static void answer(IAsyncResult result)
    {
        HttpListenerContext context = listener.EndGetContext(result);
        listener.BeginGetContext(answer, null);
        Console.WriteLine("center <- " + Uri.UnescapeDataString(context.Request.RawUrl));
        byte[] body = Encoding.UTF8.GetBytes("{\"state\":\"0\"}");
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }
}
