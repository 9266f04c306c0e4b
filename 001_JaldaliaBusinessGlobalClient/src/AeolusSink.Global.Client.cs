/*
 * Buffers Serilog events at Warning level or higher and posts them as one JSON array to the HTTP
 * client's base address. Events ship when Emit fills the buffer to the batch size, and also on a
 * recurring timer. A single-slot semaphore serializes both paths, so the shared list is never read
 * and changed at once. The buffer is cleared only after a successful response, so a failed post
 * resends the same events with any later ones.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Jaldalia.Business.Global.Client
{
    public class AeolusSink : Serilog.Core.ILogEventSink, IAsyncDisposable
    {
        private readonly List<Jaldalia.Business.Models.Logging.SerilogLogEvent> _buffer = new();
        private readonly System.Net.Http.HttpClient _httpClient;
        private readonly int _batchSize;
        private readonly SemaphoreSlim _semaphore = new(1, 1);
        private readonly Timer _timer;

        public AeolusSink(System.Net.Http.IHttpClientFactory clientFactory, string clientName, int batchSize, TimeSpan shipInterval) : this(clientFactory.CreateClient(clientName), batchSize, shipInterval)
        {
        }

        public AeolusSink(System.Net.Http.HttpClient client, int batchSize, TimeSpan shipInterval)
        {
            _batchSize = batchSize;
            _httpClient = client;

            // A zero due time fires the first callback at once, then once every shipInterval.
            _timer = new Timer(ShipEventsTimerCallback, null, TimeSpan.Zero, shipInterval);
        }

        // Interval-based shipper
        private void ShipEventsTimerCallback(object? state)
        {
            // The timer's callback signature is synchronous, so the returned task is discarded
            // rather than awaited.
            _ = ShipEventsTimerCallbackAsync();
        }
        private async Task ShipEventsTimerCallbackAsync()
        {
            await _semaphore.WaitAsync();
            try
            {
                // Skipping an empty buffer avoids posting an empty array on every tick.
                if (_buffer.Count > 0)
                {
                    await ShipEvents();
                }
            }
            finally
            {
                _semaphore.Release();
            }
        }

        // Threshold-based shipper
        public async void Emit(Serilog.Events.LogEvent logEvent)
        {
            // Verbose, Debug and Information events return here before taking the semaphore.
            if (logEvent.Level < Serilog.Events.LogEventLevel.Warning)
            {
                return;
            }

            await _semaphore.WaitAsync();
            try
            {
                _buffer.Add(ConvertToSerilogLogEvent(logEvent));
                // With the default batch size of 50, adding the 50th buffered event triggers a
                // send inside this lock.
                if (_buffer.Count >= _batchSize)
                {
                    await ShipEvents();
                }
            }
            catch (Exception)
            {
                // A failed send leaves the events buffered for the next attempt.
            }
            finally
            {
                _semaphore.Release();
            }
        }

        private async Task ShipEvents()
        {
            var json = JsonSerializer.Serialize(_buffer);
            var content = new StringContent(json, Encoding.UTF8, "application/json");
            // An empty request URI resolves against the client's BaseAddress.
            using var response = await _httpClient.PostAsync(string.Empty, content);
            if (!response.IsSuccessStatusCode)
            {
                // Returning before Clear keeps the events, so the next timer tick or batch resends
                // them.
                return;
            }
            _buffer.Clear();
        }

        private Jaldalia.Business.Models.Logging.SerilogLogEvent ConvertToSerilogLogEvent(Serilog.Events.LogEvent logEvent)
        {
            var properties = new Dictionary<string, object?>();
            foreach (var property in logEvent.Properties)
            {
                // Each value is stored as its string rendering, so structured values arrive as
                // text rather than nested JSON.
                properties[property.Key] = property.Value.ToString();
            }

            // DateTimeOffset.DateTime keeps the clock time but drops the offset.
            return new Jaldalia.Business.Models.Logging.SerilogLogEvent
            {
                Timestamp = logEvent.Timestamp.DateTime,
                LogLevel = logEvent.Level.ToString(),
                MessageTemplate = logEvent.MessageTemplate.Text,
                RenderedMessage = logEvent.RenderMessage(),
                Properties = properties
            };
        }

        public async ValueTask DisposeAsync()
        {
            // Flushes whatever is still buffered under the semaphore before the client and
            // semaphore are disposed.
            await ShipEventsTimerCallbackAsync();
            _httpClient.Dispose();
            _semaphore.Dispose();
            await _timer.DisposeAsync();
        }
    }

    public static class AeolusSinkExtensions
    {
        public static Serilog.LoggerConfiguration Aeolus(
            this Serilog.Configuration.LoggerSinkConfiguration loggerSinkConfiguration,
            System.Net.Http.IHttpClientFactory clientFactory,
            string clientName,
            int? batchSize = null,
            TimeSpan? shipInterval = null)
        {
            // Omitted arguments default to batches of 50 events and a 30-second interval.
            return loggerSinkConfiguration.Sink(
                new AeolusSink(clientFactory,
                    clientName,
                    batchSize ?? 50,
                    shipInterval ?? TimeSpan.FromSeconds(30)));
        }

        public static Serilog.LoggerConfiguration Aeolus(
            this Serilog.Configuration.LoggerSinkConfiguration loggerSinkConfiguration,
            System.Net.Http.HttpClient client,            
            int? batchSize = null,
            TimeSpan? shipInterval = null)
        {
            // Same defaults as the factory overload, but this sink uses the supplied client
            // directly.
            return loggerSinkConfiguration.Sink(
                new AeolusSink(client,
                    batchSize ?? 50,
                    shipInterval ?? TimeSpan.FromSeconds(30)));
        }
    }
}
