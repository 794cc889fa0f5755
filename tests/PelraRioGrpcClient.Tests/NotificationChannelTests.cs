/*
 * Drives the notification channel of ClientBase without a network by replacing its generated gRPC
 * client with one built on a local CallInvoker. Each duplex call gets a new unbounded in-memory
 * channel, added to Streams in call order. The request writer feeds that channel, and the response
 * reader drains it, so the test decides how each call ends by completing the channel's writer. A
 * plain completion and a completion with an RpcException are checked for the close reason they
 * report. The test also checks that opening again succeeds after each.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Channels;
using Channel = System.Threading.Channels.Channel;
using System.Threading.Tasks;
using Grpc.Core;
using PelraRio.Grpc.Client;
using PelraRio.Grpc.Common.Model.V1;
using Xunit;

namespace PelraRioGrpcClient.Tests
{
    // The notification channel's life over calls whose end the test decides: each call answers the open request with
    // ChannelOpened and then reads what the test writes to its stream.
    public class NotificationChannelTests
    {
        [Fact]
        public async Task ChannelOpensAgainAfterItsStreamEnds()
        {
            var client = new StreamClient();

            // This first open makes the first duplex call, so its stream is Streams[0].
            Assert.True(await client.OpenNotificationChannel("token"));
            var closed = new TaskCompletionSource<NotificationChannelClosedEventArgs.CloseReason>();
            client.NotificationChannelClosed += (s, e) => closed.TrySetResult(e.Reason);
            // Completing without an error makes Reader.MoveNext return false, so the response
            // stream ends normally.
            client.Streams[0].Writer.Complete();
            Assert.Equal(NotificationChannelClosedEventArgs.CloseReason.Gracefully, await closed.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            // Reopening makes a second call, whose stream is Streams[1].
            Assert.True(await client.OpenNotificationChannel("token"));

            // The old channel ends in error after it was closed and another opened: the new one stays open.
            client.CloseNotificationChannel();
            // This third call gets Streams[2], while the failure below is injected into the
            // already closed Streams[1].
            Assert.True(await client.OpenNotificationChannel("token"));
            var failed = new TaskCompletionSource<NotificationChannelClosedEventArgs.CloseReason>();
            // The earlier handler stays subscribed, but its source is already set, so only this
            // handler records the new reason.
            client.NotificationChannelClosed += (s, e) => failed.TrySetResult(e.Reason);
            // The completion exception is rethrown by WaitToReadAsync inside Reader.MoveNext, so
            // the old call's read loop sees an RpcException instead of a clean end.
            client.Streams[1].Writer.Complete(new RpcException(new Status(StatusCode.Cancelled, "closed")));
            Assert.Equal(NotificationChannelClosedEventArgs.CloseReason.Error, await failed.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            await Task.Delay(100); // the closed event comes first, then the old channel's clean-up
            // Closes the channel opened on Streams[2].
            client.CloseNotificationChannel();
        }

        private class StreamClient : PelraRio.Grpc.Client.ClientBase
        {
            /// <summary>
            /// Holds one entry per duplex call, in the order the calls are made; the test addresses
            /// calls by this index.
            /// </summary>
            public readonly List<Channel<PlantStatusResponse>> Streams = new List<Channel<PlantStatusResponse>>();

            public StreamClient() : base(Guid.NewGuid(), "SyteRel/Android", 1, "1.0", "Vendor/Model/14")
            {
            }

            /// <summary>
            /// Builds a new PelraRioClient on every access, each with an Invoker bound to this
            /// instance, so every duplex call records its stream here.
            /// </summary>
            protected override PelraRio.Grpc.Common.Model.V1.PelraRio.PelraRioClient Client => new PelraRio.Grpc.Common.Model.V1.PelraRio.PelraRioClient(new Invoker(this));

            private class Invoker : CallInvoker
            {
                private readonly StreamClient client;

                public Invoker(StreamClient client) => this.client = client;

                /// <summary>
                /// The casts go through object because TRequest and TResponse are generic. They
                /// hold only for a method taking OpenNotificationChannelRequest and returning
                /// PlantStatusResponse; any other duplex method fails with InvalidCastException.
                /// Headers and trailers are empty, the status is always success, and dispose does
                /// nothing.
                /// </summary>
                public override AsyncDuplexStreamingCall<TRequest, TResponse> AsyncDuplexStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options)
                {
                    var stream = Channel.CreateUnbounded<PlantStatusResponse>();
                    client.Streams.Add(stream);
                    return new AsyncDuplexStreamingCall<TRequest, TResponse>(
                        (IClientStreamWriter<TRequest>)(object)new Writer(stream.Writer), (IAsyncStreamReader<TResponse>)(object)new Reader(stream.Reader),
                        Task.FromResult(new Metadata()), () => Status.DefaultSuccess, () => new Metadata(), () => { });
                }

                /// <summary>
                /// Every non-duplex call kind throws NotSupportedException, so the code under test
                /// may only use duplex streaming here.
                /// </summary>
                public override TResponse BlockingUnaryCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request) => throw new NotSupportedException();

                public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request) => throw new NotSupportedException();

                public override AsyncServerStreamingCall<TResponse> AsyncServerStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request) => throw new NotSupportedException();

                public override AsyncClientStreamingCall<TRequest, TResponse> AsyncClientStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options) => throw new NotSupportedException();
            }

            private class Writer : IClientStreamWriter<OpenNotificationChannelRequest>
            {
                private readonly ChannelWriter<PlantStatusResponse> responses;

                public Writer(ChannelWriter<PlantStatusResponse> responses) => this.responses = responses;

                public WriteOptions WriteOptions { get; set; }

                public Task WriteAsync(OpenNotificationChannelRequest message)
                {
                    // Only an OpenChannel request produces a reply; other request types are
                    // accepted and dropped. TryWrite on an unbounded channel fails, silently
                    // returning false, only once the channel is completed.
                    if (message.RequestType == NotificationRequestType.OpenChannel)
                    {
                        responses.TryWrite(new PlantStatusResponse { ResponseType = NotificationResponseType.ChannelOpened });
                    }

                    return Task.CompletedTask;
                }

                /// <summary>
                /// Ending the request side does nothing, so only the test's completion of the
                /// channel ends the call.
                /// </summary>
                public Task CompleteAsync() => Task.CompletedTask;
            }

            private class Reader : IAsyncStreamReader<PlantStatusResponse>
            {
                private readonly ChannelReader<PlantStatusResponse> responses;

                public Reader(ChannelReader<PlantStatusResponse> responses) => this.responses = responses;

                public PlantStatusResponse Current { get; private set; }

                /// <summary>
                /// WaitToReadAsync returns false once the channel is completed and empty, which
                /// ends the stream. It rethrows a completion exception, and it throws
                /// OperationCanceledException if the token is cancelled.
                /// </summary>
                public async Task<bool> MoveNext(CancellationToken cancellationToken)
                {
                    if (!await responses.WaitToReadAsync(cancellationToken))
                    {
                        return false;
                    }

                    // Current changes only when a message was actually read.
                    Current = await responses.ReadAsync(cancellationToken);
                    return true;
                }
            }
        }
    }
}
