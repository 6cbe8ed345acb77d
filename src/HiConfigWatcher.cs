using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace HiConfig.Client;

internal sealed class HiConfigWatcher(HiConfigClientOptions options, HiConfigCache cache,
    IHttpClientFactory clients, ILogger<HiConfigWatcher> logger) : BackgroundService
{
    protected override async Task ExecuteAsync(CancellationToken ct)
    {
        using var timer = new PeriodicTimer(options.PollInterval);
        while (await timer.WaitForNextTickAsync(ct))
        {
            try
            {
                await cache.PullAsync(clients.CreateClient(ClientNames.HTTP_CLIENT), ct);
            }
            catch (Exception ex) when (!ct.IsCancellationRequested)
            {
                logger.LogWarning(ex, ClientNames.LOG_TEMPLATE, ex.GetType().Name);
            }
        }
    }
}
