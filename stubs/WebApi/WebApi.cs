// Stand-in for the organisation's Web API: POST /Token signs a user of users.json in with a new
// random token; GET /api/values/{id} gives that token's user their ten values.
using System.Collections.Concurrent;
using System.Text.Json;

public static class WebApi
{
    record User(string password, string[] values);

    public static WebApplication Start(string url)
    {
        var users = JsonSerializer.Deserialize<Dictionary<string, User>>(
            File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "users.json")));
        var tokens = new ConcurrentDictionary<string, string>();
        var app = WebApplication.Create();
        app.Urls.Add(url);

        app.MapPost("/Token", (HttpRequest request) =>
        {
            string name = request.Form["username"], password = request.Form["password"];
            if (request.Form["grant_type"] != "password" || !users.TryGetValue(name, out var user) || user.password != password)
                return Results.Json(new { error = "invalid_grant" }, statusCode: 400);
            var token = Guid.NewGuid().ToString("N");
            tokens[token] = name;
            return Results.Json(new { access_token = token, token_type = "bearer", userName = name });
        });

        app.MapGet("/api/values/{id}", (HttpRequest request) =>
            tokens.TryGetValue(request.Headers.Authorization.ToString().Replace("Bearer ", ""), out var name)
                ? Results.Json(users[name].values)
                : Results.StatusCode(401));

        app.Start();
        return app;
    }
}
