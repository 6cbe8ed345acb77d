namespace HiConfig.Client;

internal static class ClientSettings
{
    internal static void Validate(HiConfigClientOptions options)
    {
        if (options.CentralUrl is not { IsAbsoluteUri: true } || string.IsNullOrWhiteSpace(options.ApiKey)
            || string.IsNullOrWhiteSpace(options.Application)
            || options.RequestTimeout <= TimeSpan.Zero || options.PollInterval <= TimeSpan.Zero)
            throw new ArgumentException("Invalid CentralUrl, ApiKey, Application or time.", nameof(options));
    }

    // AddJsonFile would resolve a relative path elsewhere.
    internal static string CacheFile(HiConfigClientOptions options) =>
        Path.GetFullPath(Path.Combine(options.CacheDirectory, options.Application + ".json"));
}
