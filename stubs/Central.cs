#:sdk Microsoft.NET.Sdk.Web
// A stand-in for Central: serves {DataDirectory}/{application}.json as it is now to callers with its ApiKey.
var app = WebApplication.Create(args);
app.MapGet("/api/config/{application}", (string application, HttpRequest request) =>
{
    var file = Path.Combine(app.Configuration["DataDirectory"] ?? "central", application + ".json");
    return request.Headers["X-Api-Key"] != app.Configuration["ApiKey"] ? Results.Unauthorized()
        : File.Exists(file) ? Results.Text(File.ReadAllText(file)) : Results.NotFound();
});
app.Run();
