// Stand-in for the Facebook SDK for the engine (Facebook.Unity), which cannot be had here: login, the
// Graph API and canvas payments. The Graph server's data is the JSON file that the setting
// FACEBOOK_GRAPH names, keyed by query path; billing takes no payment and answers every one unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity;

public delegate void FacebookDelegate<T>(T result) where T : IResult;

public enum HttpMethod { GET }

public interface IResult
{
    string Error { get; }
    string RawResult { get; }
    IDictionary<string, object> ResultDictionary { get; }
    bool Cancelled { get; }
}

public interface IGraphResult : IResult { Texture2D Texture { get; } }

public interface ILoginResult : IResult { }

public interface IPayResult : IResult { }

record Result(string Error = null, string RawResult = null, IDictionary<string, object> ResultDictionary = null, bool Cancelled = false, Texture2D Texture = null)
    : IGraphResult, ILoginResult, IPayResult;

public static class FB
{
    static string graphFile;

    public static bool IsLoggedIn { get; private set; }

    public static void Init() => graphFile = Environment.GetEnvironmentVariable("FACEBOOK_GRAPH");

    // Succeeds only where the Graph data holds "me".
    public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
    {
        Result me = Ask("me");
        IsLoggedIn = me.Error == null;
        callback(me);
    }

    // A picture query answers a blank texture of the size asked; any other answers its path's data.
    public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
    {
        string[] parts = query.Split('?');
        if (!parts[0].EndsWith("/picture"))
        {
            callback(Ask(parts[0]));
            return;
        }
        Dictionary<string, int> size = parts[1].Split('&').Select(p => p.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        callback(new Result(Texture: new Texture2D(size["width"], size["height"])));
    }

    static Result Ask(string path)
    {
        object data = null;
        if (File.Exists(graphFile))
            ((Dictionary<string, object>)Read(JsonDocument.Parse(File.ReadAllText(graphFile)).RootElement)).TryGetValue(path, out data);
        return data == null ? new Result("Unknown path: " + path) : new Result(null, JsonSerializer.Serialize(data), data as IDictionary<string, object>);
    }

    static object Read(JsonElement e) => e.ValueKind switch
    {
        JsonValueKind.Object => e.EnumerateObject().ToDictionary(p => p.Name, p => Read(p.Value)),
        JsonValueKind.Array => e.EnumerateArray().Select(Read).ToList(),
        JsonValueKind.Number => e.TryGetInt64(out long n) ? n : (object)e.GetDouble(),
        JsonValueKind.String => e.GetString(),
        JsonValueKind.True => true,
        JsonValueKind.False => false,
        _ => null
    };

    public static class Canvas
    {
        // No billing here: the payment is answered unpaid (cancelled, with an error), echoing the request.
        public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null, int? quantityMax = null,
            string requestId = null, string pricepointId = null, string testCurrency = null, FacebookDelegate<IPayResult> callback = null)
        {
            var request = new Dictionary<string, object> { ["product"] = product, ["action"] = action, ["quantity"] = quantity };
            callback?.Invoke(new Result("unpaid: no billing service here", JsonSerializer.Serialize(request), request, true));
        }
    }
}
