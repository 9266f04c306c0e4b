/*
 * Shows the coverages of one claim-set product in a Telerik grid and lets an examiner switch each
 * coverage on or off and set its reference number. OnInitializedAsync creates an authorized
 * HttpClient and hashes the claim set id, then calls LoadData. LoadData fetches the rows into
 * GridData and reports upward through OnChange whether any row is enabled. Saving a row in the
 * grid reaches UpdateItem, which PUTs an existing row or POSTs a new one, then reloads through
 * LoadData. An embedded CpExaminerAddCoverage popup, opened by the "Add Policy" button, gets
 * LoadData as its OnClick callback so that it can refresh the grid after it adds a coverage.
 */
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Utilities;
using Jaldalia.Business.Utilities.Extensions;
using System.Net.Http;
using Telerik.Blazor.Components;
using Telerik.SvgIcons;
using Telerik.Blazor;
using Telerik.FontIcons;
using Jaldalia.Business.Global.Enumerators;
using HashidsNet;
using Jaldalia.Business.Global.RazorComponents.ClaimSet;

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet;

/// <summary>
/// Component whose markup is built in BuildRenderTree and whose state lives in the fields below;
/// the parent supplies ClaimSet, ClaimSetProductId and ProductName, and is told of changes through
/// OnChange.
/// </summary>
public class ExaminerManageCoverages : ComponentBase 
{
    /// <summary>
    /// Each integer passed to the builder is a Blazor sequence number, which the renderer uses to
    /// match frames between renders, so each one must stay a fixed literal and be unique within
    /// this method. The repeated "b-ezkvtkwcxg" attribute ties each element to this component's
    /// scoped stylesheet.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "main-margin");
        __builder.AddAttribute(2, "b-ezkvtkwcxg");
        // The add-coverage child gets LoadData as its OnClick callback, so whenever it raises that
        // callback this grid refetches its rows. It also receives the same ClaimSetProductId and
        // ClaimSet this component holds.
        __builder.OpenComponent<CpExaminerAddCoverage>(3);
        __builder.AddComponentParameter(4, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, new Func<Task>(LoadData))));
        __builder.AddComponentParameter(5, "ClaimSetProductId", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(ClaimSetProductId));
        __builder.AddComponentParameter(6, "ClaimSet", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Jaldalia.Business.Models.BusinessModels.ClaimSetModels.ClaimSet>(this.ClaimSet));
        // Stores the rendered child instance in _addCoverageComponent. The field stays null until
        // this first render has run, which is why ShowAddCoverage calls it with a
        // null-conditional.
        __builder.AddComponentReferenceCapture(7, (__value) => {
#nullable restore
#line 41 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                     _addCoverageComponent = (CpExaminerAddCoverage)__value;

#line default
#line hidden
#nullable disable
        }
        );
        __builder.CloseComponent();
        __builder.AddMarkupContent(8, "\r\n    ");
        __builder.OpenElement(9, "div");
        __builder.AddAttribute(10, "class", "add-bene");
        __builder.AddAttribute(11, "b-ezkvtkwcxg");
        __builder.OpenElement(12, "span");
        __builder.AddAttribute(13, "class", "btn-primary");
        // Clicking the "Add Policy" span opens the child's popup through ShowAddCoverage rather
        // than adding a row to the grid directly.
        __builder.AddAttribute(14, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 43 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                 ShowAddCoverage

#line default
#line hidden
#nullable disable
        ));
        __builder.AddAttribute(15, "b-ezkvtkwcxg");
        __builder.AddContent(16, " Add Policy");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(17, "\r\n    \r\n    ");
        // The grid is bound to GridData and edits in-cell; UpdateItem is its update callback, so
        // saving an edited row goes through that method. The fragments that follow supply, in
        // order, the product header, the validation settings, the columns and the content shown
        // when there are no rows.
        global::__Blazor.Jaldalia.Business.Global.RazorComponents.ClaimSet.ExaminerManageCoverages.TypeInference.CreateTelerikGrid_0(__builder, 18, 19, 
#nullable restore
#line 46 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                GridData

#line default
#line hidden
#nullable disable
        , 20, 
#nullable restore
#line 47 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                  false

#line default
#line hidden
#nullable disable
        , 21, 
#nullable restore
#line 48 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                               GridEditMode.Incell

#line default
#line hidden
#nullable disable
        , 22, 
#nullable restore
#line 49 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                  true

#line default
#line hidden
#nullable disable
        , 23, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Telerik.Blazor.Components.GridCommandEventArgs>(this, 
#nullable restore
#line 50 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                      UpdateItem

#line default
#line hidden
#nullable disable
        ), 24, (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenElement(25, "div");
            __builder2.AddAttribute(26, "class", "grid-Toolbar-Header");
            __builder2.AddAttribute(27, "b-ezkvtkwcxg");
            __builder2.OpenElement(28, "b");
            __builder2.AddAttribute(29, "b-ezkvtkwcxg");
            __builder2.AddContent(30, "Product: ");
            // Shows the ProductName parameter as given; when it is null only the "Product: " label
            // renders.
            __builder2.AddContent(31, 
#nullable restore
#line 53 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                 ProductName

#line default
#line hidden
#nullable disable
            );
            __builder2.CloseElement();
            __builder2.CloseElement();
        }
        ), 32, (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<Telerik.Blazor.Components.GridValidationSettings>(33);
            // Turns on the grid's validation for edited rows.
            __builder2.AddComponentParameter(34, "Enabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(
#nullable restore
#line 55 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                             true

#line default
#line hidden
#nullable disable
            ));
            __builder2.CloseComponent();
        }
        ), 35, (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<Telerik.Blazor.Components.GridColumn>(36);
            __builder2.AddComponentParameter(37, "Field", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(
#nullable restore
#line 57 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                             "Enabled"

#line default
#line hidden
#nullable disable
            ));
            __builder2.AddComponentParameter(38, "Title", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(
#nullable restore
#line 57 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                                   "Enabled"

#line default
#line hidden
#nullable disable
            ));
            __builder2.AddComponentParameter(39, "Width", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(
#nullable restore
#line 57 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                                                     "80px"

#line default
#line hidden
#nullable disable
            ));
            __builder2.AddComponentParameter(40, "TextAlign", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Telerik.Blazor.ColumnTextAlign?>(
#nullable restore
#line 57 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                                                                            ColumnTextAlign.Center

#line default
#line hidden
#nullable disable
            ));
            // Renders the Enabled value as an icon instead of text: a green check when true, a red
            // X when false.
            __builder2.AddAttribute(41, "Template", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder3) => {
                // The cast succeeds for every non-null row because GridData only holds
                // ClaimSetProductCoverage items.
                if ((context as ClaimSetProductCoverage).Enabled)
                {
                    __builder3.OpenElement(42, "span");
                    __builder3.AddAttribute(43, "class", "isEnabled-green");
                    __builder3.AddAttribute(44, "b-ezkvtkwcxg");
                    __builder3.OpenComponent<Telerik.Blazor.Components.TelerikSvgIcon>(45);
                    __builder3.AddComponentParameter(46, "Icon", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Telerik.SvgIcons.ISvgIcon>(
#nullable restore
#line 59 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                                                                Telerik.SvgIcons.SvgIcon.Check

#line default
#line hidden
#nullable disable
                    ));
                    __builder3.AddComponentParameter(47, "Size", "md");
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                }
                else
                {
                    __builder3.OpenElement(48, "span");
                    __builder3.AddAttribute(49, "class", "isEnbabled-red");
                    __builder3.AddAttribute(50, "b-ezkvtkwcxg");
                    __builder3.OpenComponent<Telerik.Blazor.Components.TelerikSvgIcon>(51);
                    __builder3.AddComponentParameter(52, "Icon", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Telerik.SvgIcons.ISvgIcon>(
#nullable restore
#line 62 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                                                              Telerik.SvgIcons.SvgIcon.X

#line default
#line hidden
#nullable disable
                    ));
                    __builder3.AddComponentParameter(53, "Size", "md");
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                }
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(54, "\r\n            ");
            __builder2.OpenComponent<Telerik.Blazor.Components.GridColumn>(55);
            __builder2.AddComponentParameter(56, "Field", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(
#nullable restore
#line 67 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                             "CoverageName"

#line default
#line hidden
#nullable disable
            ));
            __builder2.AddComponentParameter(57, "Title", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(
#nullable restore
#line 67 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                                    "Coverage Name"

#line default
#line hidden
#nullable disable
            ));
            // Keeps the coverage name read-only in the grid; it comes from the server on each
            // LoadData.
            __builder2.AddComponentParameter(58, "Editable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(
#nullable restore
#line 67 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                                                          false

#line default
#line hidden
#nullable disable
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(59, "\r\n            ");
            __builder2.OpenComponent<Telerik.Blazor.Components.GridColumn>(60);
            __builder2.AddComponentParameter(61, "Field", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(
#nullable restore
#line 68 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                             "ReferenceNumber"

#line default
#line hidden
#nullable disable
            ));
            __builder2.AddComponentParameter(62, "Title", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(
#nullable restore
#line 68 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                                          "Policy/Coverage #"

#line default
#line hidden
#nullable disable
            ));
            __builder2.AddComponentParameter(63, "Width", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(
#nullable restore
#line 68 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                                                                       "150px"

#line default
#line hidden
#nullable disable
            ));
            // Displays the reference number through a template; the null-conditional means a
            // missing value renders an empty div.
            __builder2.AddAttribute(64, "Template", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder3) => {
                var item = 
#nullable restore
#line 69 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                   (context as ClaimSetProductCoverage)?.ReferenceNumber;

#line default
#line hidden
#nullable disable
                __builder3.OpenElement(65, "div");
                __builder3.AddAttribute(66, "b-ezkvtkwcxg");
                __builder3.AddContent(67, 
#nullable restore
#line 70 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                           item

#line default
#line hidden
#nullable disable
                );
                __builder3.CloseElement();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(68, "\r\n            ");
            __builder2.OpenComponent<Telerik.Blazor.Components.GridCommandColumn>(69);
            __builder2.AddComponentParameter(70, "Width", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(
#nullable restore
#line 73 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                 "200px"

#line default
#line hidden
#nullable disable
            ));
            // Edit shows outside edit mode, while Save (labelled "Update") and Cancel show only
            // while a row is being edited. Save raises the grid's update command, which calls
            // UpdateItem.
            __builder2.AddAttribute(71, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder3) => {
                __builder3.OpenElement(72, "div");
                __builder3.AddAttribute(73, "class", "edit-button-wrap");
                __builder3.AddAttribute(74, "b-ezkvtkwcxg");
                __builder3.OpenComponent<Telerik.Blazor.Components.GridCommandButton>(75);
                __builder3.AddComponentParameter(76, "Command", "Edit");
                __builder3.AddComponentParameter(77, "Icon", (object)(
#nullable restore
#line 76 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                       FontIcon.Edit

#line default
#line hidden
#nullable disable
                ));
                __builder3.AddComponentParameter(78, "ThemeColor", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(
#nullable restore
#line 76 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                               "primary"

#line default
#line hidden
#nullable disable
                ));
                __builder3.AddAttribute(79, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.AddContent(80, "Edit");
                }
                ));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(81, "\r\n                ");
                __builder3.OpenComponent<Telerik.Blazor.Components.GridCommandButton>(82);
                __builder3.AddComponentParameter(83, "Command", "Save");
                __builder3.AddComponentParameter(84, "Icon", (object)(
#nullable restore
#line 77 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                       FontIcon.Save

#line default
#line hidden
#nullable disable
                ));
                __builder3.AddComponentParameter(85, "ShowInEdit", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(
#nullable restore
#line 77 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                                               true

#line default
#line hidden
#nullable disable
                ));
                __builder3.AddComponentParameter(86, "ThemeColor", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(
#nullable restore
#line 77 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                                               "primary"

#line default
#line hidden
#nullable disable
                ));
                __builder3.AddAttribute(87, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.AddContent(88, "Update");
                }
                ));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(89, "\r\n                ");
                __builder3.OpenComponent<Telerik.Blazor.Components.GridCommandButton>(90);
                __builder3.AddComponentParameter(91, "Command", "Cancel");
                __builder3.AddComponentParameter(92, "Icon", (object)(
#nullable restore
#line 78 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                       FontIcon.Cancel

#line default
#line hidden
#nullable disable
                ));
                __builder3.AddComponentParameter(93, "ShowInEdit", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(
#nullable restore
#line 78 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
                                                                 true

#line default
#line hidden
#nullable disable
                ));
                __builder3.AddAttribute(94, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.AddContent(95, "Cancel");
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ), 96, (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            // This content appears only when GridData has no rows. Which message shows depends on
            // _isLoading.
            if (_isLoading)
            {
                __builder2.AddMarkupContent(97, "<div class=\"center-children\" b-ezkvtkwcxg><b b-ezkvtkwcxg>Loading...</b></div>");
            }
            else
            {
                __builder2.AddMarkupContent(98, "<div class=\"center-children\" b-ezkvtkwcxg><b b-ezkvtkwcxg>No Coverages Available for this Product.</b></div>");
            }
        }
        ));
        __builder.CloseElement();
    }
    #pragma warning restore 1998
    #nullable restore
#line 206 "E:\source\repos\Jaldalia\Frontend\Blazor-Razor-Ssr\Jaldalia.SSR\EntryPoints\External.Examiners\Components\ClaimSet\ExaminerManageCoverages.razor"
 
    private List<IClaimSetProductCoverage> _coverages = new();

    

    [Parameter]
    public int ClaimSetProductId { get; set; }

    [Parameter]
    public int ClaimantCoverageTypeId { get; set; }

    [Parameter]
    public int ClaimSetId { get; set; }
    
    [Parameter]
    public String ProductName { get; set; }

    /// <summary>
    /// Receives true when at least one coverage in GridData is enabled. It is raised after every
    /// successful load and after every successful save.
    /// </summary>
    [Parameter]
        public EventCallback<bool> OnChange { get; set; }

    /// <summary>
    /// Awaited on each use; when it yields null, the null-conditional leaves the hashed id null and
    /// the endpoint gets an empty path segment in its place.
    /// </summary>
    [Inject]
    private Task<IHashids> HashIdsTask { get; set; }
    
    [Inject]
    private IFtNotification NotificationComponent { get; set; }

    /// <summary>
    /// Its ApplicationId picks the endpoint in GetEndpoint and PutPostEndpoint; any id other than
    /// the two examiner ids throws there.
    /// </summary>
    [Inject]
    private Task<ClientApplicationInformation> ClientApplicationInformationTask { get; set; }

    [Inject] 
    private IHttpClientFactory ClientFactory { get; set; }

    /// <summary>
    /// Must be set before initialization, because OnInitializedAsync reads ClaimSet.Id without a
    /// null check.
    /// </summary>
    [Parameter, EditorRequired]
    public global::Jaldalia.Business.Models.BusinessModels.ClaimSetModels.ClaimSet ClaimSet { get; set; }

    /// <summary>
    /// Each successful load replaces this collection with a new one rather than changing the old
    /// one in place.
    /// </summary>
    public ObservableCollection<ClaimSetProductCoverage> GridData { get; set; } = new ObservableCollection<ClaimSetProductCoverage>();

    /// <summary>
    /// Set once in OnInitializedAsync and read by both endpoint builders, so neither builder yields
    /// a usable path before initialization.
    /// </summary>
    public string HashedClaimSetId { get; set; }

    [Parameter]
    public ClaimSetProduct ClaimSetProduct { get; set; }
    private CpExaminerAddEditCoverage _examinerAddCoverageComponent;

    /// <summary>
    /// Does nothing if the child has not rendered yet, because _addCoverageComponent is still null
    /// then.
    /// </summary>
    private void ShowAddCoverage()
    {
        _addCoverageComponent?.OpenPopup();
        StateHasChanged();
    }

    /// <summary>
    /// Only asks for a re-render; the component passed in is not read.
    /// </summary>
    public void RunStateHasChanged(CpExaminerAddCoverage addCoverage)
    {
        StateHasChanged();
    } 

    private bool _isLoading;
    private HttpClient _http;
    /// <summary>
    /// Holds the add-coverage child captured during rendering; ShowAddCoverage is its only user
    /// here.
    /// </summary>
    public CpExaminerAddCoverage _addCoverageComponent;
    private bool _loading = false;
    private string _hashedClaimSetId;

    protected override async Task OnInitializedAsync()
    {
        // The named client is created once and reused by every request this component sends.
        _http = ClientFactory.CreateClient(HttpClientNames.Authorized);

        // Replaces any ClaimSetId the parent passed with the claim set's own id. Because
        // OnInitializedAsync runs only once per instance, the hash is not recomputed if ClaimSet
        // changes later.
        ClaimSetId = ClaimSet.Id;
        HashedClaimSetId = (await HashIdsTask)?.Encode(ClaimSetId);

        // The first load runs here, so the grid shows "Loading..." until the first response
        // arrives.
        await LoadData();
        
        await base.OnInitializedAsync();
    }

    /// <summary>
    /// Fetches the coverages of the current product and refreshes the grid. Both OnInitializedAsync
    /// and UpdateItem call it, and the child popup triggers it through OnClick.
    /// </summary>
    private async Task LoadData()
    {
        // _isLoading switches the grid's empty-state text. While true, an empty grid shows
        // "Loading..."; once false, it shows "No Coverages Available for this Product." It is set
        // before the request and cleared after it, whether the request succeeds or fails.
        _isLoading = true;
        // Renders before awaiting the request, so the loading text appears right away.
        StateHasChanged();

        // The endpoint is rebuilt on each call, so it always uses the current ClaimSetProductId.
        var response = await _http.GetFromApiAsync<List<ClaimSetProductCoverage>>(await GetEndpoint());

        if (response.Successful)
        {
            // The list returned by the server becomes the new grid source; any unsaved edit in the
            // old collection is dropped.
            GridData = new ObservableCollection<ClaimSetProductCoverage>(response.Result);
            // Example: rows with Enabled values {false, true, false} send true; an empty list
            // sends false.
            await OnChange.InvokeAsync(GridData.Any(a => a.Enabled));
        }
        else
        {
            // On failure GridData keeps its previous rows, and OnChange is not raised.
            NotificationComponent?.Show("No Coverages Found.", "error");
        }

        _isLoading = false;
        
        // Renders again so the grid shows the new rows, or the "No Coverages" text when there are
        // none.
        StateHasChanged();
    }

    /// <summary>
    /// Handles the grid's update command for one edited row. It checks that a reference number
    /// exists, clears it for disabled rows, sends the row to the server, then reloads all rows. On
    /// any failure it cancels the grid's update and shows an error notification instead of
    /// reloading.
    /// </summary>
    private async Task UpdateItem(GridCommandEventArgs args)
    {
        object item = args.Item;

        // Yields null if the grid item is not a ClaimSetProductCoverage, in which case nothing
        // below runs.
        var clm = item as ClaimSetProductCoverage;

        if (clm != default)
        {
            // Only null is rejected; an empty string passes this check and is sent to the server.
            if (clm.ReferenceNumber == null)
            {
                NotificationComponent?.Show("Reference Number is Required.", "error");
                // Cancelling tells the grid not to complete this update.
                args.IsCancelled = true;
                return;
            }

            // This runs after the reference-number check, so a row still needs a non-null
            // reference number to get this far; a disabled row is then sent with its reference
            // number set to null.
            if (!clm.Enabled)
            {
                clm.ReferenceNumber = null;
            }

            var endpoint = await PutPostEndpoint();

            // IsValidId on the coverage id decides between the two requests: a valid id means an
            // existing row, which is updated with PUT; otherwise the row is created with POST.
            if (clm.ClaimSetProductCoverageId.IsValidId())
            {
                var putResponse = await _http.PutToApiAsync<ClaimSetProductCoverage>(endpoint, clm);

                if (!putResponse.Successful)
                {
                    args.IsCancelled = true;
                    NotificationComponent?.Show("Unable to Update Coverage", "error");
                    return;
                }
            }
            else
            {
                // Sends the row as its base type and expects an int back; only the success flag of
                // the response is checked.
                var postResponse = await _http.PostToApiAsync<ClaimSetProductCoverageBase, int>(endpoint, clm);

                if (!postResponse.Successful)
                {
                    args.IsCancelled = true;
                    NotificationComponent?.Show("Unable to Create Coverage", "error");
                    return;
                }
            }

            // Computed from GridData before the reload, so it reflects the grid's current rows;
            // LoadData below raises OnChange again from the server's data.
            await OnChange.InvokeAsync(GridData.Any(a => a.Enabled));
            NotificationComponent?.Show("Updated Coverage", "success");
            // Refetches all rows so the grid shows the saved values, including any the server set.
            await LoadData();
            
            
            StateHasChanged();
        }
    }

    /// <summary>
    /// Builds the GET path from the hashed claim set id and the freshly hashed product id. Example:
    /// with hashed ids H and P it returns "/Examiner/ClaimSet/H/Product/P/Coverages".
    /// </summary>
    private async Task<string?> GetEndpoint()
    {
        var hashedClaimSetProductId = (await HashIdsTask)?.Encode(ClaimSetProductId);

        var clientAppInfo = await ClientApplicationInformationTask;

        // Both supported application ids map to the same path; any other id throws
        // InvalidOperationException, which fails LoadData.
        var endpoint = clientAppInfo.ApplicationId switch
        {
            ApplicationIds.GlobalExaminer => $"/Examiner/ClaimSet/{HashedClaimSetId}/Product/{hashedClaimSetProductId}/Coverages",
            ApplicationIds.GlobalExaminerAccounting => $"/Examiner/ClaimSet/{HashedClaimSetId}/Product/{hashedClaimSetProductId}/Coverages",
            _ => throw new InvalidOperationException()
        };

        return endpoint;
    }

    /// <summary>
    /// Builds the path used for both PUT and POST; it depends only on HashedClaimSetId, so the
    /// coverage itself identifies the product in the request body. Example: with hashed id H it
    /// returns "/Examiner/ClaimSet/H/CoverageMinimal".
    /// </summary>
    private async Task<string?> PutPostEndpoint()
    {
        var clientAppInfo = await ClientApplicationInformationTask;

        // The same application ids as in GetEndpoint are accepted here; any other id throws before
        // a save request is sent.
        var endpoint = clientAppInfo.ApplicationId switch
        {
            ApplicationIds.GlobalExaminer => $"/Examiner/ClaimSet/{HashedClaimSetId}/CoverageMinimal",
            ApplicationIds.GlobalExaminerAccounting => $"/Examiner/ClaimSet/{HashedClaimSetId}/CoverageMinimal",
            _ => throw new InvalidOperationException()
        };

        return endpoint;
    }
#line default
#line hidden
#nullable disable
}
