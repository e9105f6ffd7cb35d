// Stand-in for UnitySocketIO's SocketIOComponent: the object the scripts talk to the game's server through.
// It hands on to the SocketIOClient package (a Socket.IO 4 client). Events that arrive on the client's threads
// are queued and handed to the handlers in Update, on the game's thread; an Emit made before the connection is
// up goes out once it is; a connection failure is logged and never thrown into the game.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using UnityEngine;

namespace SocketIO
{
    public class SocketIOComponent : MonoBehaviour
    {
        // The server's Socket.IO address (ws:// and wss:// are taken as http:// and https://).
        public string url = "http://127.0.0.1:3000";

        readonly Dictionary<string, List<Action<SocketIOEvent>>> handlers = new Dictionary<string, List<Action<SocketIOEvent>>>();
        // Work for the game's thread: received events and log lines from the client's threads.
        readonly ConcurrentQueue<Action> mainThread = new ConcurrentQueue<Action>();
        readonly object sendLock = new object();
        readonly List<KeyValuePair<string, JSONObject>> pending = new List<KeyValuePair<string, JSONObject>>();
        SocketIOClient.SocketIO client;
        bool connected;
        Task sending = Task.CompletedTask;

        void Start()
        {
            try
            {
                // WebSocket only, as UnitySocketIO: one channel from the start (an emit made while the client
                // upgrades from HTTP polling was seen to get no answer).
                client = new SocketIOClient.SocketIO(ServerUri(url), new SocketIOClient.SocketIOOptions { Transport = SocketIOClient.Common.TransportProtocol.WebSocket });
                client.OnAny((name, ctx) =>
                {
                    SocketIOEvent e = new SocketIOEvent(name, Data(ctx.RawText));
                    mainThread.Enqueue(() => Dispatch(e));
                    return Task.CompletedTask;
                });
                client.OnConnected += (s, a) =>
                {
                    Log("[SocketIO] connected to " + url);
                    lock (sendLock)
                    {
                        connected = true;
                        foreach (KeyValuePair<string, JSONObject> p in pending)
                            Send(p.Key, p.Value);
                        pending.Clear();
                    }
                };
                client.OnDisconnected += (s, reason) =>
                {
                    lock (sendLock) connected = false;
                    Log("[SocketIO] disconnected: " + reason);
                };
                client.OnError += (s, error) => Log("[SocketIO] error: " + error);
                SocketIOClient.SocketIO c = client;
                Task.Run(async () =>
                {
                    try { await c.ConnectAsync(); }
                    catch (Exception ex) { Log("[SocketIO] could not connect to " + url + ": " + ex.Message); }
                });
            }
            catch (Exception ex)
            {
                Debug.Log("[SocketIO] could not connect to " + url + ": " + ex.Message);
            }
        }

        void Update()
        {
            while (mainThread.TryDequeue(out Action work))
                work();
        }

        // What was emitted still goes out (an emit made just before a scene change): the connection closes once
        // the pending emits are sent (waiting up to 5 s for the connection), the sends are done and a moment has
        // passed (a Socket.IO server ignores an event whose disconnect arrives in the same read).
        void OnDestroy()
        {
            SocketIOClient.SocketIO c = client;
            if (c == null)
                return;
            Task.Run(async () =>
            {
                for (int i = 0; i < 500; i++)
                {
                    lock (sendLock) if (pending.Count == 0) break;
                    await Task.Delay(10);
                }
                Task sent;
                lock (sendLock) { client = null; connected = false; pending.Clear(); sent = sending; }
                try { await sent; await Task.Delay(200); } catch (Exception) { }
                try { await c.DisconnectAsync(); } catch (Exception) { }
                try { c.Dispose(); } catch (Exception) { }
            });
        }

        public void On(string ev, Action<SocketIOEvent> callback)
        {
            if (!handlers.TryGetValue(ev, out List<Action<SocketIOEvent>> list))
                handlers[ev] = list = new List<Action<SocketIOEvent>>();
            list.Add(callback);
        }

        public void Off(string ev, Action<SocketIOEvent> callback)
        {
            if (handlers.TryGetValue(ev, out List<Action<SocketIOEvent>> list))
                list.Remove(callback);
        }

        public void Emit(string ev)
        {
            Emit(ev, null);
        }

        public void Emit(string ev, JSONObject data)
        {
            lock (sendLock)
            {
                if (connected)
                    Send(ev, data);
                else
                    pending.Add(new KeyValuePair<string, JSONObject>(ev, data));
            }
        }

        // Sends in the order of the calls (under sendLock); a failure is logged.
        void Send(string ev, JSONObject data)
        {
            SocketIOClient.SocketIO c = client;
            if (c == null)
                return;
            object[] args = data == null
                ? Array.Empty<object>()
                : new object[] { JsonSerializer.SerializeToElement(data.Node) };
            sending = sending.ContinueWith(async _ =>
            {
                try { await c.EmitAsync(ev, args); }
                catch (Exception ex) { Log("[SocketIO] could not send " + ev + ": " + ex.Message); }
            }).Unwrap();
        }

        void Dispatch(SocketIOEvent e)
        {
            if (!handlers.TryGetValue(e.name, out List<Action<SocketIOEvent>> list))
                return;
            foreach (Action<SocketIOEvent> handler in list.ToArray())
            {
                try { handler(e); }
                catch (Exception ex) { Debug.LogError(ex.ToString()); }
            }
        }

        void Log(string message)
        {
            mainThread.Enqueue(() => Debug.Log(message));
        }

        // The event's first argument: RawText is ["name", arg, ...].
        static JSONObject Data(string rawText)
        {
            try
            {
                if (JsonNode.Parse(rawText) is JsonArray arr && arr.Count > 1)
                    return new JSONObject(arr[1]);
            }
            catch (JsonException)
            {
            }
            return null;
        }

        static Uri ServerUri(string address)
        {
            UriBuilder b = new UriBuilder(address);
            if (b.Scheme == "ws") b.Scheme = "http";
            if (b.Scheme == "wss") b.Scheme = "https";
            return new Uri(b.Scheme + "://" + b.Host + ":" + b.Port);
        }
    }
}
