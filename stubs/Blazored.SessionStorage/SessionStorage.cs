// Stands in for Blazored.SessionStorage: a service keeping JSON values in the browser's sessionStorage.
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;

namespace Blazored.SessionStorage;

/// <summary>Reads, writes and removes JSON-serialized values in the browser's sessionStorage.</summary>
public interface ISessionStorageService
{
    /// <summary>
    /// The real Blazored ISessionStorageService also offers clearing, key lookup, length, raw
    /// string get and set, and change events, while this stub declares only these three methods.
    /// </summary>
    ValueTask<T?> GetItemAsync<T>(string key, CancellationToken cancellationToken = default);
    ValueTask SetItemAsync<T>(string key, T data, CancellationToken cancellationToken = default);
    ValueTask RemoveItemAsync(string key, CancellationToken cancellationToken = default);
}

internal sealed class SessionStorageService(IJSRuntime js) : ISessionStorageService
{
    public async ValueTask<T?> GetItemAsync<T>(string key, CancellationToken cancellationToken = default) =>
        await js.InvokeAsync<string?>("sessionStorage.getItem", cancellationToken, key) is { } json ? JsonSerializer.Deserialize<T>(json) : default;

    public ValueTask SetItemAsync<T>(string key, T data, CancellationToken cancellationToken = default) =>
        js.InvokeVoidAsync("sessionStorage.setItem", cancellationToken, key, JsonSerializer.Serialize(data));

    public ValueTask RemoveItemAsync(string key, CancellationToken cancellationToken = default) =>
        js.InvokeVoidAsync("sessionStorage.removeItem", cancellationToken, key);
}

public static class BlazoredSessionStorageExtensions
{
    /// <summary>Registers ISessionStorageService.</summary>
    public static IServiceCollection AddBlazoredSessionStorage(this IServiceCollection services) =>
        services.AddScoped<ISessionStorageService, SessionStorageService>();
}
