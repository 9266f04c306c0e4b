/*
 * Renders one dynamic form section: an optional title with an edit button, an optional
 * signature-document preview, and the section's groups and fields interleaved by their Order
 * values. A section counts as a signature section when any field uses the "_hancock" partial view.
 * It then shows a PDF viewer fed with bytes the view model fetches. The fetch runs at
 * initialization when RenderType is positive, or from a Preview button when RenderType is 0. Zoom
 * buttons in the viewer's toolbar change a zoom field that is passed back to the viewer on each
 * render. Like Group, the section listens to the view model's layout-change event between
 * initialization and Dispose.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.BusinessModels.Dynamic.Form;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using SvgIcon = Telerik.SvgIcons.SvgIcon;

namespace Jaldalia.Business.Global.RazorComponents.DynamicForm;

public class Section : ComponentBase, IDisposable
{
    /// <summary>
    /// Added as a valueless attribute to each element this component opens.
    /// </summary>
    private const string CssScope = "b-wtdqe0qqwn";

    protected TelerikPdfViewer _pdfViewer { get; set; } = null!;
    
    /// <summary>
    /// Null counts as shown; only an explicit false hides the title block.
    /// </summary>
    [Parameter] public bool? ShowTitle { get; set; }
    
    [Parameter] public required DynamicFormSection FormSection { get; set; }
    
    [CascadingParameter] protected bool EditMode { get; set; }
    
    [CascadingParameter(Name = "RenderType")] protected int RenderType { get; set; }

    /// <summary>
    /// Set once in OnInitializedAsync from the fields present at that time. Later FormSection
    /// values do not recompute it.
    /// </summary>
    private bool IsSignatureSection { get; set; }

    [Inject] private DynamicFormViewModel ViewModel { get; set; } = null!;
    
    /// <summary>
    /// Null until a fetch completes; while it is null, the viewer is hidden.
    /// </summary>
    private byte[]? StampedDynamicDocumentBytes { get; set; }
    
    private bool IsLoading { get; set; }
    
    /// <summary>
    /// Starting zoom of 1.25; each toolbar click moves it by 0.25.
    /// </summary>
    private decimal _pdfZoom = Convert.ToDecimal(1.25);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (FormSection is null)
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "form-section-wrap");
        builder.AddAttribute(2, CssScope);

        if (ShowTitle != false)
        {
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "section-header-wrap");
            builder.AddAttribute(5, CssScope);
            builder.OpenElement(6, "h4");
            builder.AddAttribute(7, "class", "section-header");
            builder.AddAttribute(8, CssScope);
            builder.AddContent(9, FormSection.Label);
            builder.CloseElement();

            if (EditMode)
            {
                builder.OpenComponent<DynamicFormEditButton<DynamicFormSection>>(10);
                builder.AddComponentParameter(11, "Item", FormSection);
                builder.CloseComponent();
            }

            builder.CloseElement();
        }

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "form-section " + FormSection.CssClass);
        builder.AddAttribute(14, "id", FormSection.DynamicFormSectionId);
        builder.AddAttribute(15, CssScope);

        if (IsSignatureSection)
        {
            // RenderType 0 gets a manual Preview button, and positive values load at
            // initialization instead. Negative values get neither, so the viewer stays hidden
            // because no bytes ever arrive.
            if (RenderType == 0)
            {
                builder.OpenComponent<TelerikButton>(16);
                builder.AddComponentParameter(17, "ButtonType", ButtonType.Button);
                builder.AddComponentParameter(18, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, LoadStampedDynamicDocument));
                builder.AddComponentParameter(19, "ChildContent", (RenderFragment)(content => content.AddContent(0, "Preview Document")));
                builder.CloseComponent();
            }

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "column is-full");
            builder.AddAttribute(22, CssScope);
            builder.OpenElement(23, "span");
            builder.AddAttribute(24, "class", "no-font-shadow");
            builder.AddAttribute(25, CssScope);

            // The viewer stays in the render tree even while hidden. It is therefore not recreated
            // when data arrives, and its captured reference stays current.
            builder.OpenComponent<TelerikPdfViewer>(26);
            builder.AddComponentParameter(27, "Width", "100%");
            builder.AddComponentParameter(28, "Height", "400px");
            builder.AddComponentParameter(29, "Zoom", _pdfZoom);
            builder.AddComponentParameter(30, "Data", StampedDynamicDocumentBytes);
            // Hidden while loading and before any bytes exist. A fetch that returns null keeps it
            // hidden.
            builder.AddComponentParameter(31, "Class", IsLoading || StampedDynamicDocumentBytes == null ? "hidden" : null);
            builder.AddComponentParameter(32, "ChildContent", (RenderFragment)BuildPdfToolBar);
            builder.AddComponentReferenceCapture(33, viewer => _pdfViewer = (TelerikPdfViewer)viewer);
            builder.CloseComponent();

            if (IsLoading)
            {
                builder.OpenComponent<Loader>(34);
                builder.AddComponentParameter(35, "LoadingMessage", "Loading document preview, Please wait...");
                builder.CloseComponent();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "columns");
        builder.AddAttribute(38, CssScope);

        // Missing fields default to order 0, and missing groups fall back to the field bounds, so
        // the loop covers every Order in use. With fields at 2 and 5 and one group at 3, the loop
        // runs from 2 to 5: field 2, group 3, nothing at 4, field 5. With no fields and no groups,
        // it runs once at 0 and renders nothing.
        var minFieldOrder = FormSection.Fields.Any() ? FormSection.Fields.Min(f => f.Order) : 0;
        var maxFieldOrder = FormSection.Fields.Any() ? FormSection.Fields.Max(f => f.Order) : 0;
        var minGroupOrder = FormSection.Groups.Any() ? FormSection.Groups.Min(g => g.Order) : minFieldOrder;
        var maxGroupOrder = FormSection.Groups.Any() ? FormSection.Groups.Max(g => g.Order) : maxFieldOrder;
        var lastOrder = Math.Max(maxFieldOrder, maxGroupOrder);

        // Every integer between the bounds is visited, including gaps. Where a group and a field
        // share an Order, the group renders first.
        for (var order = Math.Min(minFieldOrder, minGroupOrder); order <= lastOrder; order++)
        {
            // Each query is enumerated within its own iteration, and this copy binds it to that
            // pass's value.
            var currentOrder = order;
            var groups = FormSection.Groups.Where(g => g.Order == currentOrder);
            var fields = FormSection.Fields.Where(f => f.Order == currentOrder);

            foreach (var group in groups)
            {
                builder.OpenComponent<Group>(39);
                builder.AddComponentParameter(40, "FormFieldGroup", group);
                builder.CloseComponent();
            }

            foreach (var field in fields)
            {
                builder.OpenComponent<Field>(41);
                // Lets a field rerender the whole section once its validation finishes.
                builder.AddComponentParameter(42, "OnValidationComplete", (Action)StateHasChanged);
                builder.AddComponentParameter(43, "FormField", field);
                builder.CloseComponent();
            }
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    private void BuildPdfToolBar(RenderTreeBuilder toolBarBuilder)
    {
        // The toolbar passed to the viewer holds a single custom tool, which contains the zoom
        // buttons from BuildZoomButtons.
        toolBarBuilder.OpenComponent<PdfViewerToolBar>(0);
        toolBarBuilder.AddComponentParameter(1, "ChildContent", (RenderFragment)(toolsBuilder =>
        {
            toolsBuilder.OpenComponent<PdfViewerToolBarCustomTool>(0);
            toolsBuilder.AddComponentParameter(1, "ChildContent", (RenderFragment)BuildZoomButtons);
            toolsBuilder.CloseComponent();
        }));
        toolBarBuilder.CloseComponent();
    }

    private void BuildZoomButtons(RenderTreeBuilder buttonBuilder)
    {
        buttonBuilder.OpenComponent<TelerikButton>(0);
        buttonBuilder.AddComponentParameter(1, "ButtonType", ButtonType.Button);
        buttonBuilder.AddComponentParameter(2, "Icon", SvgIcon.ZoomIn);
        buttonBuilder.AddComponentParameter(3, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ZoomIn));
        buttonBuilder.CloseComponent();
        buttonBuilder.AddMarkupContent(4, "\n");
        buttonBuilder.OpenComponent<TelerikButton>(5);
        buttonBuilder.AddComponentParameter(6, "ButtonType", ButtonType.Button);
        buttonBuilder.AddComponentParameter(7, "Icon", SvgIcon.ZoomOut);
        buttonBuilder.AddComponentParameter(8, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ZoomOut));
        buttonBuilder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        // A field whose PartialView equals "_hancock", ignoring case, marks this as a signature
        // section.
        IsSignatureSection = FormSection.Fields.Any(f => f.PartialView.Equals("_hancock", StringComparison.OrdinalIgnoreCase));

        // Only a positive RenderType loads here; with 0 the load waits for the Preview button.
        if (IsSignatureSection && RenderType > 0)
        {
            await LoadStampedDynamicDocument();
        }

        // Subscribed after any preview load finishes. It is removed in Dispose so the view model
        // stops calling this component once it is gone.
        ViewModel.NotifyLayoutStateHasChanged += LayoutHasChanged;

        await base.OnInitializedAsync();
    }

    private void LayoutHasChanged(int dynamicFormLayoutId)
    {
        if (FormSection.Fields.Any(a => a.DynamicFormLayoutId == dynamicFormLayoutId))
        {
            StateHasChanged();
        }
    }

    /// <summary>
    /// IsLoading is set before the await, so the render Blazor performs when the task first yields
    /// shows the loader. This holds both at initialization and from the button. If the fetch
    /// throws, the exception propagates and IsLoading stays true.
    /// </summary>
    private async Task LoadStampedDynamicDocument()
    {
        IsLoading = true;
        
        StampedDynamicDocumentBytes = await GetStampedDynamicDocumentBytes();
        
        IsLoading = false;

        // InvokeAsync runs the rerender on the component's dispatcher, whatever context the await
        // resumed on.
        await InvokeAsync(StateHasChanged);
    }

    private async Task<byte[]?> GetStampedDynamicDocumentBytes()
    {
        return await ViewModel.GetStampedDynamicDocumentBytes();
    }
    
    private void ZoomIn()
    {
        // One click from 1.25 gives 1.50. The callback's receiver is this component, so it
        // rerenders and hands the new Zoom to the viewer.
        _pdfZoom += 0.25M;
    }

    private void ZoomOut()
    {
        _pdfZoom -= 0.25M;
    }
    
    public void Dispose()
    {
        ViewModel.NotifyLayoutStateHasChanged -= LayoutHasChanged;
    }
}
