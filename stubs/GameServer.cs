// Stand-in for the game server: prints each request and answers it from server.json (or $GAME_SERVER_DATA), and sends an entry unasked on push(name); it holds no game rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GameServer : Mediator
{
    public new const string NAME = "GameServer";
    private static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
    private Dictionary<string, JsonElement> replies;

    public GameServer()
        : base(NAME, null)
    {
        string path = Environment.GetEnvironmentVariable("GAME_SERVER_DATA");
        if (string.IsNullOrEmpty(path))
            path = Path.Combine(AppContext.BaseDirectory, "server.json");
        replies = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path));
    }

    public override void HandleNotification(INotification notification)
    {
        object body = notification.Body;
        Console.WriteLine("server <- " + notification.Name + (body == null ? "" : " " + JsonSerializer.Serialize(body, options)));
        JsonElement reply;
        if (notification.Name == "sHeart")
            AppFacade.getInstance().SendNotification("rHeart", DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        else if (replies.TryGetValue(notification.Name, out reply))
            send(reply);
    }

    public static void push(string name)
    {
        GameServer server = AppFacade.getInstance().RetrieveMediator(NAME) as GameServer;
        JsonElement entry;
        if (!server.replies.TryGetValue(name, out entry))
            throw new ArgumentException("no entry " + name);
        server.send(entry);
    }

    private void send(JsonElement entry)
    {
        if (entry.ValueKind == JsonValueKind.Array)
            foreach (JsonElement reply in entry.EnumerateArray())
                send(reply);
        else
            AppFacade.getInstance().SendNotification(entry.GetProperty("reply").GetString(), replyBody(entry));
    }

    private object replyBody(JsonElement reply)
    {
        JsonElement typeName;
        if (!reply.TryGetProperty("type", out typeName))
            return null;
        Type type = typeof(GameServer).Assembly.GetType(typeName.GetString()) ?? Type.GetType(typeName.GetString());
        return reply.GetProperty("body").Deserialize(type, options);
    }
}
