using HiConfig.Client.Extensions.DependencyInjection;
using Xunit;

namespace HiConfig.Client.Tests;

public class HiConfigClientTests : IAsyncLifetime
{
    private readonly string cache = Directory.CreateTempSubdirectory().FullName;
    private readonly WebApplication central = WebApplication.Create(["--urls", "http://127.0.0.1:0"]);
    private string body = """{"Greeting":"hello"}""";

    public Task InitializeAsync()
    {
        central.MapGet("/api/config/app", (HttpRequest request) =>
            request.Headers["X-Api-Key"] == "key" && body != null ? Results.Text(body) : Results.Unauthorized());
        return central.StartAsync();
    }

    public Task DisposeAsync() => central.DisposeAsync().AsTask();

    private void Valid(HiConfigClientOptions options) =>
        (options.CentralUrl, options.ApiKey, options.Application, options.CacheDirectory, options.PollInterval) =
        (new(central.Urls.First()), "key", "app", cache, TimeSpan.FromMilliseconds(100));

    private string Greeting() => new ConfigurationManager().AddHiConfig(new ServiceCollection(), Valid)["Greeting"];

    public static TheoryData<string> Failures => new()
    {
        null, "{", "[]",
        "{\"a\":" + new string('[', 40) + new string(']', 40) + "}",
        new string(' ', 2 * 1024 * 1024) + "{}",
    };

    [Theory, MemberData(nameof(Failures))]
    public void FailedPullKeepsLastKnownGoodUnlessCorrupt(string failure)
    {
        Assert.Equal("hello", Greeting());
        body = failure;
        Assert.Equal("hello", Greeting());
        File.WriteAllText(Path.Combine(cache, "app.json"), "{");
        Assert.Null(Greeting());
    }

    [Fact]
    public async Task WatcherBringsChangesIntoRunningHost()
    {
        var builder = Host.CreateEmptyApplicationBuilder(new());
        using var host = (await builder.AddHiConfigAsync(Valid)).Build();
        await host.StartAsync();
        body = """{"Greeting":"changed"}""";
        for (var i = 0; i < 100 && builder.Configuration["Greeting"] != "changed"; i++)
            await Task.Delay(100);
        Assert.Equal("changed", builder.Configuration["Greeting"]);
    }

    [Fact]
    public void InvalidOptionsThrowAtRegistration() => Assert.ThrowsAny<ArgumentException>(
        () => new ConfigurationManager().AddHiConfig(new ServiceCollection(), _ => { }));
}
