// Stand-in for the Nakama Unity package's client extensions: IClient.NewSocket() and the ISocket.Dispose() of
// the older client the game was written for. It is a stand-in: the socket is the real NakamaClient socket, with
// its events (Connected, Closed, messages and so notifications) handed to the frame loop as Unity's main thread would get them.
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Nakama
{
    public static class ClientExtensions
    {
        public static ISocket NewSocket(this IClient client, bool useMainThread = true)
        {
            return Socket.From(client, new MainThreadSocketAdapter(new WebSocketStdlibAdapter()));
        }

        public static void Dispose(this ISocket socket)
        {
            socket.CloseAsync();
        }
    }

    class MainThreadSocketAdapter : ISocketAdapter
    {
        private readonly ISocketAdapter _inner;
        public event Action Connected;
        public event Action<string> Closed;
        public event Action<Exception> ReceivedError;
        public event Action<ArraySegment<byte>> Received;

        private readonly int _run = EngineLoop.run;     // a socket of a finished run of the game (tests) tells the new run nothing

        public MainThreadSocketAdapter(ISocketAdapter inner)
        {
            _inner = inner;
            _inner.Connected += () => Post(() => Connected?.Invoke());
            _inner.Closed += reason => Post(() => Closed?.Invoke(reason));
            _inner.ReceivedError += e => Post(() => ReceivedError?.Invoke(e));
            _inner.Received += bytes =>
            {
                var copy = new ArraySegment<byte>(bytes.ToArray());
                Post(() => Received?.Invoke(copy));
            };
        }

        private void Post(Action a) { EngineLoop.Post(() => { if (_run == EngineLoop.run) a(); }); }

        public bool IsConnected => _inner.IsConnected;
        public bool IsConnecting => _inner.IsConnecting;
        public Task CloseAsync() => _inner.CloseAsync();
        public Task ConnectAsync(Uri uri, int timeout) => _inner.ConnectAsync(uri, timeout);
        public Task SendAsync(ArraySegment<byte> buffer, bool reliable = true, CancellationToken canceller = default) => _inner.SendAsync(buffer, reliable, canceller);
    }
}
