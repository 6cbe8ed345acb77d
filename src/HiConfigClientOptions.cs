namespace HiConfig.Client;

public sealed class HiConfigClientOptions
{
    public Uri? CentralUrl { get; set; }
    public string ApiKey { get; set; } = "";
    public string Application { get; set; } = "";
    public string CacheDirectory { get; set; } = Path.Combine(AppContext.BaseDirectory, "hiconfig");
    public TimeSpan RequestTimeout { get; set; } = TimeSpan.FromSeconds(10);
    public TimeSpan PollInterval { get; set; } = TimeSpan.FromMinutes(1);
    public Action<HttpClientHandler>? ConfigureHttpHandler { get; set; }
}
