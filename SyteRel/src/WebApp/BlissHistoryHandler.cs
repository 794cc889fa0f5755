/*
 * Answers "get-history" requests by fetching daily Bliss event lists over gRPC and turning them
 * into one DailyHistory per day. HandleGetHistory asks the server for one extra day on each side
 * of the range. It uses the From and To days only as neighbours and returns an unbroken list
 * covering the days strictly between them, with empty entries for days that have no data.
 * ConvertDailyEvents links each day to its neighbours: a late event from the day before is placed
 * at second 0, and an early event from the day after is placed at second 86400. A result other
 * than Accepted is sent back as an Error message carrying the fail reason.
 */
using Velravo.WebApp.WebMessage;
using PelraRio.Grpc.Common.Model.V1;
using Grpc.Core.Utils;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using IKeyStore = GarlaVia.IKeyStore;
using System.Linq;
using System.Text.Json.Serialization;
using GarlaVia;
using Velravo.WebApp;
using Google.Protobuf.WellKnownTypes;

namespace SyteRel.WebApp
{
    public class BlissHistoryHandler : BaseGrpcHandler, IWebMessageHandler
    {

        public const string Id = "bliss-history-handler";

        readonly IServiceProvider serviceProvider;

        readonly IBluetoothServiceAccessor bluetoothServiceAccessor;

        readonly IKeyStore keyStore;

        readonly PlantDataCache plantDataCache;

        readonly IPlantStore plantStore;
        readonly IPlatformService platformService;
        private readonly ILogger<BlissHistoryHandler> logger;
        private readonly GatewayConfigurationOptions options;

        public BlissHistoryHandler(
            IOptions<GatewayConfigurationOptions> options,
            IServiceProvider serviceProvider,
            IBluetoothServiceAccessor bluetoothServiceAccessor,
            AuthenticationService authenticationService,
            GrpcService grpcService,
            PlantDataCache plantDataCache,
            IPlatformService platformService,
            IKeyStore keyStore,
            IPlantStore plantStore,
            ILogger<BlissHistoryHandler> logger
            ) : base(grpcService, authenticationService)
        {
            this.options = options.Value ?? throw new ArgumentNullException(nameof(options));
            this.serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
            this.bluetoothServiceAccessor = bluetoothServiceAccessor ?? throw new ArgumentNullException(nameof(bluetoothServiceAccessor));
            this.plantDataCache = plantDataCache ?? throw new ArgumentNullException(nameof(plantDataCache));
            this.keyStore = keyStore ?? throw new ArgumentNullException(nameof(keyStore));
            this.plantStore = plantStore ?? throw new ArgumentNullException(nameof(plantStore));
            this.platformService = platformService ?? throw new ArgumentNullException(nameof(platformService));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public async Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // This is the only action served; any other action throws.
            if (message.HandlerAction == "get-history")
            {
                await HandleGetHistory(manager, message, cancellationToken);
            }
            else
            {
                throw new ApplicationException($"Action not handled from {nameof(BlissHistoryHandler)}. Action={message.HandlerAction}");
            }
        }

        private async Task HandleGetHistory(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            var request = GetBlissEventsRequest.Parser.ParseJson(message.Payload);

            var client = await grpcService.GetClient(cancellationToken);

            var serializationOptions = new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase
            };

            // The reply uses camel-case names, and Timestamp values in it are written through
            // TimestampJsonConverter.
            serializationOptions.Converters.Add(new TimestampJsonConverter());

            // .Date cuts the time back to midnight and keeps the UTC kind that ToDateTime returns,
            // which Timestamp.FromDateTime below requires.
            var requestedFrom = request.From.ToDateTime().Date;
            var requestedTo = request.To.ToDateTime().Date;
            
            // Example: with From on day D and To on day D+4, the server is asked for D-1 through
            // D+5. The reply covers D+1 to D+3, and D and D+4 serve only as neighbours.
            request.From = Timestamp.FromDateTime(requestedFrom.AddDays(-1));
            request.To = Timestamp.FromDateTime(requestedTo.AddDays(1));

            var response = await client.GetBlissEvents(
            request, await GetToken(cancellationToken),
            cancellationToken: cancellationToken);

            if (response.RequestResult == RequestResult.Accepted)
            {
                
                var allHistory = response.DailyEvents.ToList();

                // SingleOrDefault gives null when the day is missing from the response and throws
                // if the response has two entries for that day.
                var beforeFirstDayEvents = allHistory.Where(x => x.Day.ToDateTime().Date == requestedFrom.Date).SingleOrDefault();
                var afterLastDayEvents = allHistory.Where(x => x.Day.ToDateTime().Date == requestedTo.Date).SingleOrDefault();

                // Keeps only the days strictly between From and To; these are the days that appear
                // in the output.
                var historyRange = allHistory.Where(x => x.Day.ToDateTime().Date > requestedFrom && x.Day.ToDateTime().Date < requestedTo).ToArray();

                // The counter starts on the first output day and moves forward one day for each
                // entry added, so the list gets one entry per calendar day.
                var thisDayCounter = requestedFrom.AddDays(1);
                var dailyHistory = new List<DailyHistory>();
                for (int i = 0; i < historyRange.Length; i++)
                {


                    var crt = historyRange[i];
                    // The first and last days in the range take their outer neighbour from the
                    // boundary days. Every other day uses the adjacent array entry, which is not
                    // the calendar neighbour when a day is missing.
                    var prev = i == 0 ? beforeFirstDayEvents : historyRange[i - 1];
                    var next = i == (historyRange.Length - 1) ? afterLastDayEvents : historyRange[i + 1];

                    // Fills gaps. Example: counter at D+1 and the current data on D+3 gives empty
                    // entries for D+1 and D+2; then D+3 is converted and the counter moves to D+4.
                    while (thisDayCounter < crt.Day.ToDateTime().Date)
                    {
                        dailyHistory.Add(new DailyHistory { Day = thisDayCounter });
                        thisDayCounter = thisDayCounter.AddDays(1);
                    }

                    dailyHistory.Add(ConvertDailyEvents(crt, prev, next));
                    thisDayCounter = thisDayCounter.AddDays(1);
                }

                // Adds empty entries for the days after the last day with data, up to but not
                // including To.
                while (thisDayCounter < requestedTo.Date)
                {
                    dailyHistory.Add(new DailyHistory { Day = thisDayCounter });
                    thisDayCounter = thisDayCounter.AddDays(1);
                }


                var alreadyExistingResponse = new HostMessageData
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Response,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(dailyHistory, serializationOptions)
                };

                await manager.SendMessage(alreadyExistingResponse, cancellationToken);
            }
            else
            {
                // When the result is not Accepted, no history is built. The reply has Action Error
                // and the fail reason as its text payload.
                var alreadyExistingResponse = new HostMessageData
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Error,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = response.FailReason.ToString()
                };

                await manager.SendMessage(alreadyExistingResponse, cancellationToken);
            }

        }

        /// <summary>
        /// Decodes one day's events and can add one event from each neighbouring day, so the day's
        /// edges show what happened just across midnight.
        /// </summary>
        private DailyHistory ConvertDailyEvents(DailyEvent events, DailyEvent prevDayEvents, DailyEvent nextDayEvents)
        {
            var historyEvents = events.Events.Select(x => HistoryEvent.Decode(x)).ToList();

            if (prevDayEvents != null && prevDayEvents.Events.Count() > 0)
            {
                var prevEvent = HistoryEvent.Decode(prevDayEvents.Events.Last());
                // 3600 * 23 = 82800. Example: if the previous day's last event is at 83000, a
                // decoded copy is inserted first with Seconds set to 0. An event at 80000 is not
                // carried over.
                if (prevEvent.Seconds >= (3600 * 23))
                {
                    prevEvent.Seconds = 0;
                    historyEvents.Insert(0, prevEvent);
                }
            }

            if (nextDayEvents != null && nextDayEvents.Events.Count() > 0)
            {
                var nextEvent = HistoryEvent.Decode(nextDayEvents.Events.First());
                // If the next day's first event falls at or before second 3600, it is appended
                // with Seconds set to 86400, the end of this day. Example: an event at 1800
                // becomes 86400.
                if (nextEvent.Seconds <= 3600)
                {
                    nextEvent.Seconds = (3600 * 24);
                    historyEvents.Add(nextEvent);
                }
            }

            

            // Day keeps the full timestamp from the response, while the gap-filled entries use
            // midnight dates.
            return new DailyHistory
            {
                Day = events.Day.ToDateTime(),
                Events = historyEvents
            };
        }
    }
}
