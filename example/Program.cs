#:project ../src/HiConfig.Client.csproj
#:package Microsoft.Extensions.Hosting@10.0.12
using HiConfig.Client.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Primitives;

var builder = Host.CreateApplicationBuilder(args);
IConfiguration configuration = builder.Configuration;
await builder.AddHiConfigAsync(options =>
{
    configuration.Bind(options);
    options.Application = "example";
    options.PollInterval = TimeSpan.FromSeconds(3);
});
void Print() => Console.WriteLine($"Greeting: {configuration["Greeting"]}");
Print();
ChangeToken.OnChange(configuration.GetReloadToken, Print);
builder.Build().Run();
