/*
 * Renders a developer guide page at /docs: fixed headings and text, then four input components,
 * each shown working beside an HTML-encoded sample of how it is written in markup. OnInitialized
 * fills the sample strings and their encoded MarkupString copies once. BuildRenderTree then reads
 * those copies on every render, so it relies on initialization having run first. The live
 * components write edits back into private fields (dummyDate, the two range ends, SSN) through
 * callbacks created against this page, which makes the page re-render after each change. The
 * address component's change goes to OnAddressChanged, which only logs.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Models.BusinessModels.Account;
using Telerik.Blazor.Components;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Pages;

/// <summary>
/// Internal page that shows each shared input component live beside a sample of its markup. The
/// samples are built in OnInitialized and rendered HTML-encoded inside code elements.
/// </summary>
[Route("/docs")]
public class Documentation : ComponentBase
{
    /// <summary>
    /// Injected by the framework before OnInitialized runs; only OnAddressChanged uses it.
    /// </summary>
    [Inject] private ILogger<Documentation> Logger { get; set; }
    /// <summary>
    /// Each sample has a raw string and an encoded MarkupString copy; BuildRenderTree reads only
    /// the copies.
    /// </summary>
    private string htmlHyphensHTML { get; set; }
    private MarkupString? hhHtmlMarkupString { get; set; }
    private string cssHyphensHTML { get; set; }
    private MarkupString? csshMarkupString { get; set; }
    private string datePickerHTML { get; set; }
    private MarkupString? dpMarkupString { get; set; }
    /// <summary>
    /// Backing value for the live date picker. It starts null, so the picker starts with no date,
    /// and each pick is written back here by the ValueChanged callback.
    /// </summary>
    private DateTime? dummyDate;
    private string dateRangePickerHTML { get; set; }
    /// <summary>
    /// Start and end of the live range picker, each updated through its own callback; both start
    /// null.
    /// </summary>
    private DateTime? drpStartTime;
    private DateTime? drpEndTime;
    private MarkupString? dprMarkupString { get; set; }
    /// <summary>
    /// Receives whatever the identity-number component reports through ValueChanged, and is passed
    /// back to it as Value on the next render.
    /// </summary>
    private string SSN;
    private string ssnHTML { get; set; }
    private MarkupString? ssnMarkupString { get; set; }

    /// <summary>
    /// Created up front so the address component is never given a null address.
    /// </summary>
    private AccountAddress Address { get; set; } = new();
    private string addressHTML { get; set; }
    private MarkupString? addressMarkupString { get; set; }

    /// <summary>
    /// Sequence numbers are fixed literals, not counters, so the renderer can match frames between
    /// renders and diff only what changed; each new frame needs its own unused number. Every
    /// OpenElement or OpenComponent must be matched by a CloseElement or CloseComponent in nesting
    /// order, or the tree is malformed.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // This page-wrap div stays open until the final CloseElement at the end of the method, so
        // every section below is nested inside it.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "page-wrap");
        // Static blocks are added as markup content, so the renderer inserts them as fixed HTML
        // and does not diff inside them.
        __builder.AddMarkupContent(2, "<h2 class=\"header\">TorsaRia Front End Development</h2>\r\n\r\n    ");
        __builder.AddMarkupContent(3, "<div class=\"intro\"><p class=\"intro-header\">Torsaria leverages different frameworks and libraries to handle creating a functional and user-friendly interface for its suite of applications. The tech stack is as follows:</p>\r\n        <ul><li><strong>Framework: ASP.NET Core Blazor Web Assembly</strong> – <a href=\"https://tinyurl.com/Blazor-Docs\">Blazor Documentation</a></li>\r\n            <li><strong>Component Library: Telerik UI for Blazor</strong> – <a href=\"https://tinyurl.com/Telerik-Docs\">Telerik Documentation</a></li>\r\n            <li><strong>Build Tools: Gulp</strong> - <a href=\"https://gulpjs.com/\">Gulp Documentation</a></li></ul></div>\r\n    \r\n    ");
        __builder.AddMarkupContent(4, "<h4 class=\"section-header\">Getting up and running</h4>\r\n    ");
        __builder.AddMarkupContent(5, "<section class=\"section up-and-running\"><ol><li>Clone the repository:</li>\r\n            <code>git clone git@bitbucket.org:example-team/portal.git</code>\r\n            <li>Install Node.js</li>\r\n            <code>https://nodejs.org/en/</code>\r\n            <li>Install gulp globally</li>\r\n            <code>npm install --global gulp-cli</code>\r\n            <li>Run the project</li>\r\n            <code>cd {REPO_LOCATION}\\Jaldalia.Application.WebAssembly.{PROJECT}\\</code>\r\n            <code>dotnet watch</code>\r\n            <li>Compile SCSS to CSS</li>\r\n            <code>cd {REPO_LOCATION}\\Jaldalia.Application.WebAssembly.{PROJECT}\\npm</code>\r\n            <code>gulp</code></ol></section>\r\n    \r\n    ");
        __builder.AddMarkupContent(6, "<h4 class=\"section-header\">Naming Conventions</h4>\r\n    ");
        __builder.OpenElement(7, "section");
        __builder.AddAttribute(8, "class", "section");
        __builder.AddMarkupContent(9, "<p class=\"section-sub-head\">HTML/CSS: hyphenated</p>\r\n        ");
        __builder.OpenElement(10, "div");
        // One code element holds both naming samples, HTML first and then CSS, separated by two
        // line breaks.
        __builder.OpenElement(11, "code");
        // A MarkupString is written into the DOM as is. The samples are HTML-encoded first, so the
        // browser shows the sample tags as text. A null value renders nothing.
        __builder.AddContent(12, hhHtmlMarkupString);
        __builder.AddMarkupContent(13, " <br> <br> ");
        __builder.AddContent(14, csshMarkupString);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(15, "\r\n    \r\n    ");
        __builder.AddMarkupContent(16, "<h4 class=\"section-header\">Reusable Components</h4>\r\n    ");
        __builder.AddMarkupContent(17, "<section class=\"section\"><p class=\"section-sub-head\">Advantages of reusable components:</p>\r\n        <ol><li>Code Reusability</li>\r\n            <li>Not having to re-invent the wheel</li>\r\n            <li>Consistency in the UI</li></ol>\r\n        <p class=\"section-sub-head\">Process for writing front end code:</p>\r\n        <ul><li>Plan out your UI and ask yourself what components it will consist of</li>\r\n            <li>If you're not sure which component to use, reference this document to find a standardize component</li>\r\n            <li>When using the Telerik library don't just copy and paste boilerplate code, check to see if components you need are here first</li></ul></section>\r\n\r\n    ");
        __builder.OpenElement(18, "div");
        __builder.AddAttribute(19, "class", "component-wrap");
        __builder.AddMarkupContent(20, "<h4 class=\"component-header\">Datepicker</h4>\r\n        ");
        __builder.OpenElement(21, "div");
        __builder.AddAttribute(22, "class", "two-col");
        __builder.OpenElement(23, "div");
        __builder.AddAttribute(24, "class", "first");
        __builder.AddMarkupContent(25, "<label>Date Picker Label</label>\r\n                ");
        // The picker is bound by hand the way @bind-Value would bind it: Value supplies the
        // current date, ValueChanged stores the new one, and ValueExpression names the field so
        // form validation can identify it.
        __builder.OpenComponent<TelerikDatePicker<DateTime?>>(26);
        __builder.AddAttribute(27, "Value", dummyDate);
        // Creating the callback with this page as receiver makes the page re-render after the new
        // value is stored.
        __builder.AddAttribute(28, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, __value => dummyDate = __value));
        __builder.AddAttribute(29, "ValueExpression", (System.Linq.Expressions.Expression<Func<DateTime?>>)(() => dummyDate));
        // ChildContent carries the placeholder settings; Year, Month and Day set the text the
        // picker uses for each date part in its format placeholder.
        __builder.AddAttribute(30, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<DatePickerFormatPlaceholder>(31);
            __builder2.AddAttribute(32, "Year", "YYYY");
            __builder2.AddAttribute(33, "Month", "MM");
            __builder2.AddAttribute(34, "Day", "DD");
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(35, "\r\n            ");
        __builder.OpenElement(36, "div");
        __builder.AddAttribute(37, "class", "first");
        __builder.OpenElement(38, "code");
        __builder.AddContent(39, dpMarkupString);
        __builder.CloseElement();
        __builder.CloseElement();
        // Closes the two-col wrapper and then the component-wrap; each component section below
        // ends with the same four closes.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(40, "\r\n\r\n    ");
        __builder.OpenElement(41, "div");
        __builder.AddAttribute(42, "class", "component-wrap");
        __builder.AddMarkupContent(43, "<h4 class=\"component-header\">Date Range Picker</h4>\r\n        ");
        __builder.OpenElement(44, "div");
        __builder.AddAttribute(45, "class", "two-col");
        __builder.OpenElement(46, "div");
        __builder.AddAttribute(47, "class", "first");
        __builder.AddMarkupContent(48, "<label>Date Range Picker Label</label>\r\n                ");
        // The range picker takes separate start and end bindings, each with a value, a callback
        // and an expression, mirroring the two @bind attributes in the sample text.
        __builder.OpenComponent<TelerikDateRangePicker<DateTime?>>(49);
        // StartId sets the id of the start input to the same value written in the sample.
        __builder.AddAttribute(50, "StartId", "startDateOfDeathRange");
        // Format uses a two-digit month and day and a four-digit year, separated by slashes.
        __builder.AddAttribute(51, "Format", "MM/dd/yyyy");
        __builder.AddAttribute(52, "StartValue", drpStartTime);
        __builder.AddAttribute(53, "StartValueChanged", EventCallback.Factory.Create<DateTime?>(this, __value => drpStartTime = __value));
        __builder.AddAttribute(54, "StartValueExpression", (System.Linq.Expressions.Expression<Func<DateTime?>>)(() => drpStartTime));
        __builder.AddAttribute(55, "EndValue", drpEndTime);
        __builder.AddAttribute(56, "EndValueChanged", EventCallback.Factory.Create<DateTime?>(this, __value => drpEndTime = __value));
        __builder.AddAttribute(57, "EndValueExpression", (System.Linq.Expressions.Expression<Func<DateTime?>>)(() => drpEndTime));
        __builder.AddAttribute(58, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<DateRangePickerFormatPlaceholder>(59);
            __builder2.AddAttribute(60, "Year", "YYYY");
            __builder2.AddAttribute(61, "Month", "MM");
            __builder2.AddAttribute(62, "Day", "DD");
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(63, "\r\n            ");
        __builder.OpenElement(64, "div");
        __builder.AddAttribute(65, "class", "second");
        __builder.OpenElement(66, "code");
        __builder.AddContent(67, dprMarkupString);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(68, "\r\n    \r\n    ");
        __builder.OpenElement(69, "div");
        __builder.AddAttribute(70, "class", "component-wrap");
        __builder.AddMarkupContent(71, "<h4 class=\"component-header\">CP Identity</h4>\r\n        ");
        __builder.OpenElement(72, "div");
        __builder.AddAttribute(73, "class", "two-col");
        __builder.OpenElement(74, "div");
        __builder.AddAttribute(75, "class", "first");
        __builder.OpenElement(76, "div");
        __builder.AddAttribute(77, "class", "field ssn-wrap");
        __builder.AddMarkupContent(78, "<label for=\"ssn\">SSN:</label>\r\n                    ");
        // This component is bound by Value and ValueChanged only; no field expression is passed to
        // it.
        __builder.OpenComponent<FtIdentityNumber>(79);
        // The id matches the for attribute of the label just above.
        __builder.AddAttribute(80, "Id", "ssn");
        __builder.AddAttribute(81, "Mask", FtIdentityNumber.MaskType.Ssn);
        __builder.AddAttribute(82, "Value", SSN);
        __builder.AddAttribute(83, "ValueChanged", EventCallback.Factory.Create<string>(this, __value => SSN = __value));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(84, "\r\n            ");
        __builder.OpenElement(85, "div");
        __builder.AddAttribute(86, "class", "second");
        __builder.OpenElement(87, "code");
        __builder.AddContent(88, ssnMarkupString);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(89, "\r\n\r\n    ");
        __builder.OpenElement(90, "div");
        __builder.AddAttribute(91, "class", "component-wrap");
        __builder.AddMarkupContent(92, "<h4 class=\"component-header\">Address</h4>\r\n        ");
        __builder.OpenElement(93, "div");
        __builder.AddAttribute(94, "class", "two-col");
        __builder.OpenElement(95, "div");
        __builder.AddAttribute(96, "class", "first");
        __builder.OpenElement(97, "div");
        __builder.AddAttribute(98, "class", "field ssn-wrap");
        __builder.AddMarkupContent(99, "<label for=\"Address\">Address:</label>\r\n                    ");
        // The address component is given the Address instance created at construction and a change
        // callback.
        __builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.AddressAutoComplete<AccountAddress>>(100);
        __builder.AddAttribute(101, "Address", Address);
        // The factory overload that takes a parameterless Action is used, so the AccountAddress
        // the component passes is discarded and only the log line runs; the page still re-renders
        // afterwards.
        __builder.AddAttribute(102, "AddressChanged", EventCallback.Factory.Create<AccountAddress>(this, OnAddressChanged));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(103, "\r\n            ");
        __builder.OpenElement(104, "div");
        __builder.AddAttribute(105, "class", "second");
        __builder.OpenElement(106, "code");
        __builder.AddContent(107, addressMarkupString);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }

    /// <summary>
    /// Takes no parameter, so it cannot see the new address; it writes one debug entry and changes
    /// no state.
    /// </summary>
    private void OnAddressChanged()
    {
        Logger.LogDebug("Address Changed");
    }

    /// <summary>
    /// These strings are fixed and built once per component instance. They are HTML-encoded before
    /// the cast to MarkupString, so the samples render as readable text.
    /// </summary>
    protected override void OnInitialized()
    {
        // HtmlEncode turns each angle bracket and quote into an entity, so the browser displays
        // these characters as text instead of building elements from them.
        htmlHyphensHTML = "<div class='page-wrap'></div>";
        hhHtmlMarkupString = (MarkupString)System.Net.WebUtility.HtmlEncode(htmlHyphensHTML);
        cssHyphensHTML = ".page-wrap { }";
        csshMarkupString = (MarkupString)System.Net.WebUtility.HtmlEncode(cssHyphensHTML);

        // The @bind and @ syntax is Razor source text. Because it is encoded, the browser shows it
        // as text and does not evaluate it as Razor.
        datePickerHTML = "<TelerikDatePicker @bind-Value='@FormField.DateValue'>" +
                         "<DatePickerFormatPlaceholder Year='YYYY' Month='MM' Day='DD' />" +
                         "</TelerikDatePicker>";
        // OnInitialized runs once before the first render, so every encoded sample is ready when
        // BuildRenderTree first reads it.
        dpMarkupString = (MarkupString)System.Net.WebUtility.HtmlEncode(datePickerHTML);

        dateRangePickerHTML =
            "<TelerikDateRangePicker @bind-StartValue='@advancedSearchSubmission.StartDateOfDeathRange'" +
            "@bind-EndValue='@advancedSearchSubmission.EndDateOfDeathRange'" +
            "StartId='startDateOfDeathRange'" +
            "Format='MM/dd/yyyy'>" +
            "<DateRangePickerFormatPlaceholder Year='YYYY' Month='MM' Day='DD'/>" +
            "</TelerikDateRangePicker>";
        dprMarkupString = (MarkupString)System.Net.WebUtility.HtmlEncode(dateRangePickerHTML);

        ssnHTML = "<CpIdentityNumber Id='ssn' MaskFormat='000 - 00 - 0000' @bind-Value='@SSN' />";
        ssnMarkupString = (MarkupString)System.Net.WebUtility.HtmlEncode(ssnHTML);

        addressHTML = "<AddressAutoComplete AccountAddress='Address' OnAddressChanged='OnAddressChanged' />";
        addressMarkupString = (MarkupString)System.Net.WebUtility.HtmlEncode(addressHTML);
    }
}
