// Part of a stand-in for Telerik UI for Blazor: service registration and the browser helper module.
using Microsoft.JSInterop;
using Telerik.Blazor.Components;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class TelerikServiceCollectionExtensions
    {
        /// <summary>Registers the services the stand-in components inject.</summary>
        public static IServiceCollection AddTelerikBlazor(this IServiceCollection services) =>
            services.AddScoped<TelerikJs>();
    }
}

namespace Telerik.Blazor.Components
{
    /// <summary>Loads wwwroot/telerik-stand-in.js once and calls its functions.</summary>
    internal sealed class TelerikJs(IJSRuntime js)
    {
        private Task<IJSObjectReference>? _module;

        private Task<IJSObjectReference> Module() => _module ??=
            js.InvokeAsync<IJSObjectReference>("import", "./_content/Telerik.UI.for.Blazor/telerik-stand-in.js").AsTask();

        public async Task Call(string name, params object?[] args) => await (await Module()).InvokeVoidAsync(name, args);

        public async Task<IJSObjectReference> Get(string name, params object?[] args) =>
            await (await Module()).InvokeAsync<IJSObjectReference>(name, args);

        /// <summary>Offers the bytes to the user as a download.</summary>
        public Task Save(string fileName, string mime, byte[] bytes) => Call("save", fileName, mime, bytes);
    }
}

namespace Telerik.Blazor.Components
{
    /// <summary>The .NET side of the browser helpers' callbacks.</summary>
    internal sealed class JsCallback
    {
        public Func<string?, Task>? OnChanged { get; init; }
        public Func<Dictionary<string, string>, string, double, double, double, double, Task>? OnShow { get; init; }
        public Func<Task>? OnHide { get; init; }

        [JSInvokable] public Task Changed(string? value) => OnChanged!(value);
        [JSInvokable] public Task Show(Dictionary<string, string> data, string title, double left, double top, double right, double bottom) =>
            OnShow!(data, title, left, top, right, bottom);
        [JSInvokable] public Task Hide() => OnHide!();
    }
}
