/*
 * Tests the portal's client helpers in isolation, and then the full set of service registrations.
 * ClientTests uses its own fakes. Answers is both the HTTP handler and the IHttpClientFactory, so
 * every client it creates sends its requests back into the same dictionary of canned replies and
 * records each path. State and Dispatched give a Fluxor effect a fixed state and capture what it
 * dispatches, so no store or reducers run. InstallerTests instead signs in through Portal and
 * resolves types from the bUnit context's container, the same one the pages inject from.
 */
using System.Net;
using System.Security.Claims;
using System.Text.Json;
using Fluxor;
using HashidsNet;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.Store.Claims;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication.Internal;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace Jaldalia.Tests.Client;

/// <summary>
/// The client rules the portal's pages rest on: reading API answers, roles, and the claims store.
/// </summary>
public class ClientTests
{
    /// <summary>
    /// Answers each path with the status and body the test gives, and records the paths asked.
    /// </summary>
    private class Answers(Dictionary<string, (HttpStatusCode, string)> answers) : HttpMessageHandler, IHttpClientFactory
    {
        /// <summary>
        /// Every requested absolute path is kept in request order, duplicates included. The effect
        /// test counts these entries to prove that a cached load sends no request.
        /// </summary>
        public List<string> Asked { get; } = [];

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Asked.Add(request.RequestUri!.AbsolutePath);
            // The lookup uses AbsolutePath, so keys must start with a slash and query strings are
            // ignored. An unknown path gets a 404 with an empty body rather than an exception, so
            // a request the test did not plan for surfaces as a failed result.
            var (status, body) = answers.TryGetValue(request.RequestUri.AbsolutePath, out var answer) ? answer : (HttpStatusCode.NotFound, "");
            return Task.FromResult(new HttpResponseMessage(status) { Content = new StringContent(body) });
        }

        /// <summary>
        /// The handler is passed with disposeHandler false, so disposing a created client leaves
        /// this shared handler and its Asked list usable. The name is ignored, and the base address
        /// turns a relative path such as "envelope" into "/envelope".
        /// </summary>
        public HttpClient CreateClient(string name) => new(this, false) { BaseAddress = new Uri("http://api.test/") };
    }

    [Fact]
    public async Task GetFromApiAsync_ReadsEnvelopeBareBodyAndFailure()
    {
        // The three replies cover the shapes GetFromApiAsync must read: an envelope carrying its
        // own Successful flag and message, a bare JSON array, and a failing status with a body
        // that is not JSON.
        var client = new Answers(new()
        {
            ["/envelope"] = (HttpStatusCode.OK, """{"Successful":false,"Message":"No claim","Result":null}"""),
            ["/bare"] = (HttpStatusCode.OK, """[1,2]"""),
            ["/broken"] = (HttpStatusCode.InternalServerError, "boom")
        }).CreateClient("");

        var envelope = await client.GetFromApiAsync<int[]>("envelope");
        var bare = await client.GetFromApiAsync<int[]>("bare");
        var broken = await client.GetFromApiAsync<int[]>("broken");

        // The envelope's own false flag and message come through even though the HTTP status was
        // 200.
        Assert.Equal((false, "No claim"), (envelope.Successful, envelope.Message));
        Assert.True(bare.Successful);
        // The bare array has no envelope, so it is wrapped as a successful result whose Result
        // holds the parsed values.
        Assert.Equal([1, 2], bare.Result);
        Assert.False(broken.Successful);
        // The 500 with body "boom" becomes an unsuccessful result with a null Result instead of a
        // thrown exception.
        Assert.Null(broken.Result);
    }

    /// <summary>
    /// The factory's constructor needs an accessor, but creating the user here needs no token, so
    /// the provider is left null.
    /// </summary>
    private class NoTokens : IAccessTokenProviderAccessor
    {
        public IAccessTokenProvider TokenProvider => null!;
    }

    [Fact]
    public async Task RolesClaimsPrincipalFactory_SplitsRoleArray()
    {
        // The role property is a JSON array element, which is the shape the factory has to split
        // into separate role claims.
        var account = new RemoteUserAccount
        {
            AdditionalProperties = new Dictionary<string, object>
            {
                ["name"] = JsonSerializer.SerializeToElement("Ann"),
                ["role"] = JsonSerializer.SerializeToElement(new[] { "Claimant", "Beneficiary" })
            }
        };
        var options = new RemoteAuthenticationUserOptions { NameClaim = "name", RoleClaim = "role", AuthenticationType = "oidc" };

        var user = await new RolesClaimsPrincipalFactory(new NoTokens()).CreateUserAsync(account, options);

        Assert.True(user.IsInRole("Claimant"));
        Assert.True(user.IsInRole("Beneficiary"));
        // Exactly two role claims: one per array entry, with no further claim holding the raw
        // array.
        Assert.Equal(2, user.FindAll("role").Count());
    }

    /// <summary>
    /// Value never changes and StateChanged subscriptions are dropped, so the effect only ever sees
    /// the state passed in.
    /// </summary>
    private class State(ClaimsState value) : IState<ClaimsState>
    {
        public ClaimsState Value => value;
        public event EventHandler? StateChanged { add { } remove { } }
    }

    /// <summary>
    /// Dispatched actions are recorded in order and no reducer runs, so the test sees exactly what
    /// the effect dispatched and nothing it caused later.
    /// </summary>
    private class Dispatched : IDispatcher
    {
        public List<object> Actions { get; } = [];
        public void Dispatch(object action) => Actions.Add(action);
        public event EventHandler<ActionDispatchedEventArgs>? ActionDispatched { add { } remove { } }
    }

    [Fact]
    public async Task EffectReloadClaims_LoadsEnabledClaimsWithDeceasedOrServesCache()
    {
        var hashids = new Hashids("salt");
        // The deceased path is built with the same Hashids instance that the effect receives. It
        // only matches if the effect encodes claim 7 the same way.
        var answers = new Answers(new()
        {
            ["/Claimant/Claim/MyClaims"] = (HttpStatusCode.OK,
                """[{"Id":7,"Enabled":true,"CarrierProductId":17},{"Id":8,"Enabled":false},{"Id":9,"Enabled":true,"CarrierProductId":1}]"""),
            [$"/Claimant/Claim/{hashids.Encode(7)}/GetDeceased"] = (HttpStatusCode.OK, """{"FirstName":"Ed"}""")
        });
        var dispatcher = new Dispatched();

        // The state starts empty and not loaded, so this run has to fetch the claim list.
        await new EffectReloadClaims(answers, new State(new ClaimsState()), Task.FromResult<IHashids>(hashids), NullLogger<EffectReloadClaims>.Instance)
            .HandleAsync(new GetClaims(false), dispatcher);

        // A fresh load dispatches exactly one action, a SetClaims.
        var claims = Assert.IsType<SetClaims>(Assert.Single(dispatcher.Actions)).Claims.ToList();
        // The list keeps the server's order and drops claim 8, the one with Enabled false.
        Assert.Equal([7, 9], claims.Select(c => c.Id));
        Assert.Equal("Ed", claims[0].Deceased.FirstName);

        // The second run gets a state already marked loaded and holding the first run's claims.
        var cached = new ClaimsState(claims, loaded: true);
        await new EffectReloadClaims(answers, new State(cached), Task.FromResult<IHashids>(hashids), NullLogger<EffectReloadClaims>.Instance)
            .HandleAsync(new GetClaims(false), dispatcher);
        // Two requests in total, both from the first run: the claim list and claim 7's deceased
        // lookup. So the cached run sent nothing, and claim 9 never had a deceased request.
        Assert.Equal(2, answers.Asked.Count);
        // The cached path dispatches the state's own list instance rather than a rebuilt one.
        Assert.Same(cached.Claims, Assert.IsType<SetClaims>(dispatcher.Actions[1]).Claims);
    }

    [Fact]
    public void ClaimsReducers_MarkLoadingThenLoaded()
    {
        var claim = new ClaimantCarrierProduct { Id = 3 };
        // GetClaims(true) on a loaded state sets Loading but keeps Loaded and the existing claim
        // 3, so the old list stays available while the reload runs.
        var loading = Reducers.OnGetClaims(new ClaimsState([claim], loaded: true), new GetClaims(true));
        Assert.Equal((true, true, 3), (loading.Loading, loading.Loaded, loading.Claims.Single().Id));

        // An empty SetClaims clears Loading, keeps Loaded true and replaces the claims, leaving
        // zero.
        var loaded = Reducers.OnSetClaims(loading, new SetClaims([]));
        Assert.Equal((false, true, 0), (loaded.Loading, loaded.Loaded, loaded.Claims.Count));
    }
}

/// <summary>
/// The installers, run as the program runs them, give the portal what its pages inject.
/// </summary>
public class InstallerTests
{
    /// <summary>
    /// Each type is resolved from the signed-in portal's container, including the services
    /// registered as Task wrappers, which resolve as the task itself.
    /// </summary>
    [Fact]
    public async Task Installers_ResolveWhatThePortalInjects()
    {
        using var portal = new Portal();
        await portal.SignInAsync();
        var services = portal.Context.Services;

        Type[] injected =
        [
            typeof(Jaldalia.Business.Global.Client.Services.DynamicFormService), typeof(Jaldalia.Business.Global.Client.Services.DocumentService),
            typeof(Jaldalia.Business.Global.Client.Services.Profile.IUserProfileService), typeof(Jaldalia.Business.Global.Client.Services.Js.IScrollInfoService),
            typeof(Jaldalia.Business.Global.Client.ViewModels.IFtNotification), typeof(Jaldalia.Business.Global.Client.ViewModels.IFtPrompt),
            typeof(Jaldalia.Business.Global.Client.ViewModels.IMessageContainer), typeof(Jaldalia.Business.Global.Client.ViewModels.ISupportingDocumentUploader),
            typeof(Jaldalia.Business.Global.Client.ViewModels.IFileSettingViewModel), typeof(Jaldalia.Business.Global.Client.ViewModels.IFtPdfViewer),
            typeof(Jaldalia.Business.Global.Client.ViewModels.ICustomCarrierDocumentViewer), typeof(Jaldalia.Business.Global.Client.ViewModels.IInvokableFunctions),
            typeof(Jaldalia.Business.Global.Client.ViewModels.DynamicFormViewModel), typeof(Jaldalia.Business.Global.Client.ViewModels.GeographyViewModel),
            typeof(Jaldalia.Business.Global.Client.ViewModels.PaymentBeneficiaryViewModel), typeof(Jaldalia.Business.Global.Client.ViewModels.AccountMessageViewModel),
            typeof(Task<HashidsNet.IHashids>), typeof(Task<Jaldalia.Business.Global.Client.Services.IFtHashids>), typeof(Task<ClientApplicationInformation>)
        ];

        Assert.All(injected, type => Assert.NotNull(services.GetService(type)));
        // The notification interface and the concrete view model resolve to one shared instance,
        // so a notification raised through either is seen through the other.
        Assert.Same(services.GetService(typeof(Jaldalia.Business.Global.Client.ViewModels.IFtNotification)),
            services.GetService(typeof(Jaldalia.Business.Global.Client.ViewModels.FtNotificationViewModel)));
    }
}
