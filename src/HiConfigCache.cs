using System.Text.Json;
using System.Text.Json.Nodes;

namespace HiConfig.Client;

internal sealed class HiConfigCache(HiConfigClientOptions options)
{
    private readonly string file = ClientSettings.CacheFile(options);

    public async Task InitializeAsync(CancellationToken ct)
    {
        Directory.CreateDirectory(options.CacheDirectory);
        try
        {
            if (File.Exists(file))
                Check(await File.ReadAllBytesAsync(file, ct));
        }
        catch (Exception ex) when (ex is JsonException or InvalidDataException)
        {
            File.Delete(file);
        }
    }

    public async Task PullAsync(HttpClient client, CancellationToken ct)
    {
        // Allowed: each client passed in is new.
        client.MaxResponseContentBufferSize = ClientNames.MAX_RESPONSE_BYTES;
        var body = await client.GetByteArrayAsync(ClientNames.ROUTE + Uri.EscapeDataString(options.Application), ct);
        Check(body);
        // Moved in whole: reloadOnChange never sees half a file.
        await File.WriteAllBytesAsync(file + ".tmp", body, ct);
        File.Move(file + ".tmp", file, overwrite: true);
    }

    private static void Check(byte[] body)
    {
        if (JsonNode.Parse(body, documentOptions: new() { MaxDepth = ClientNames.MAX_DEPTH }) is not JsonObject)
            throw new InvalidDataException("Not a JSON object.");
    }
}
