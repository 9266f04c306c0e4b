/*
 * Builds a modal window in which the user picks a task type, reviews or ticks tracked document
 * items and letter recipients, and then presses a button that hands control to the view model's
 * CreateTask. The markup is built by hand with RenderTreeBuilder, and every value it shows is read
 * from ViewModel on each render. The dropdown, the window visibility and the checkboxes write
 * their changes back into the view model or into the listed items. Each list section, with its
 * label, is only emitted when its collection is non-null and has at least one element.
 */
using System.Linq;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Telerik.Blazor.Components;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

namespace Jaldalia.Business.Global.RazorComponents.ManualLetters
{
	public class CreateTaskFromManualLetter : ComponentViewModelBase<CreateTaskFromManualLetterViewModel>
	{
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Sequence numbers are fixed literals tied to each source position, so Blazor's
			// diffing can match frames between renders; the conditional blocks keep their own
			// numbers whether or not they are emitted.
			builder.OpenComponent<CpWindow>(0);
			builder.AddComponentParameter(1, "Width", "415px");
			builder.AddComponentParameter(2, "WindowTitle", "Create Task From Letter");
			builder.AddComponentParameter(3, "CanMinimize", false);
			builder.AddComponentParameter(4, "CanMaximize", false);
			builder.AddComponentParameter(5, "OnCloseClick", EventCallback.Factory.Create<MouseEventArgs>(this, ViewModel.CloseWindow));
			builder.AddComponentParameter(6, "Visible", ViewModel.Visible);
			// Two-way binding of Visible: the window reports its state through VisibleChanged, and
			// the new value is stored in the view model.
			builder.AddComponentParameter(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => ViewModel.Visible = value));
			// RenderWindowContent is passed as the window's body, so it is rendered inside
			// CpWindow and reads the same ViewModel on every render.
			builder.AddAttribute(8, "ChildContent", (RenderFragment)RenderWindowContent);
			builder.CloseComponent();
		}

		private void RenderWindowContent(RenderTreeBuilder builder)
		{
			builder.AddMarkupContent(9, "<label for=\"tasktype\">Select Task</label>\r\n    ");

			builder.OpenComponent<TelerikDropDownList<InsuranceAgencyLifeWaiverTask, int>>(10);
			builder.AddComponentParameter(11, "Id", "tasktype");
			builder.AddComponentParameter(12, "Data", ViewModel.TaskTypes);
			builder.AddComponentParameter(13, "TextField", "TaskName");
			builder.AddComponentParameter(14, "ValueField", "LifeWaiverTaskId");
			// OnChange delivers the value as object; it is unboxed to int, the type of the
			// LifeWaiverTaskId value field, before TaskIdSelected is called.
			builder.AddComponentParameter(15, "OnChange", EventCallback.Factory.Create<object>(this, v => ViewModel.TaskIdSelected((int)v)));
			builder.AddComponentParameter(16, "Value", ViewModel.TaskSelectedValue);
			builder.AddComponentParameter(17, "ValueChanged", EventCallback.Factory.Create<int>(this, value => ViewModel.TaskSelectedValue = value));
			// Telerik inputs use ValueExpression to identify the bound field, for example for form
			// validation, alongside the Value/ValueChanged pair.
			builder.AddComponentParameter(18, "ValueExpression", (System.Linq.Expressions.Expression<System.Func<int>>)(() => ViewModel.TaskSelectedValue));
			// The child content only configures the dropdown popup, capping its height at 400px.
			builder.AddComponentParameter(19, "ChildContent", (RenderFragment)(popupBuilder =>
			{
				popupBuilder.OpenComponent<DropDownListPopupSettings>(20);
				popupBuilder.AddComponentParameter(21, "Height", "400px");
				popupBuilder.CloseComponent();
			}));
			builder.CloseComponent();

			builder.AddMarkupContent(22, "\r\n\r\n    ");

			builder.OpenComponent<Spacer>(23);
			builder.AddComponentParameter(24, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Small);
			builder.CloseComponent();

			// A null collection and an empty one both give false here, so neither the label nor
			// the list is rendered; for example, zero tracking items means no "Tracked Items"
			// heading.
			if (ViewModel.TrackingItems?.Any() ?? false)
			{
				builder.AddMarkupContent(25, "<label>Tracked Items</label>\r\n        ");
				builder.OpenComponent<TelerikListView<LifeWaiverLetterTaskDocumentTracking>>(26);
				builder.AddComponentParameter(27, "Data", ViewModel.TrackingItems);
				builder.AddComponentParameter(28, "Height", "200");
				builder.AddComponentParameter(29, "Template", (RenderFragment<LifeWaiverLetterTaskDocumentTracking>)(i => itemBuilder =>
				{
					itemBuilder.OpenElement(30, "div");
					itemBuilder.OpenElement(31, "h4");
					itemBuilder.AddContent(32, i.TrackingName);
					itemBuilder.CloseElement();
					itemBuilder.CloseElement();
				}));
				builder.CloseComponent();
			}

			// Uses the same "Tracked Items" label as the block above, so if both collections have
			// items, two sections with that heading appear.
			if (ViewModel.DefaultTrackingItems?.Any() ?? false)
			{
				builder.AddMarkupContent(33, "<label>Tracked Items</label>\r\n        ");
				builder.OpenComponent<TelerikListView<InsuranceAgencyDocumentTrackingDefault>>(34);
				builder.AddComponentParameter(35, "Data", ViewModel.DefaultTrackingItems);
				builder.AddComponentParameter(36, "Height", "auto");
				builder.AddComponentParameter(37, "Template", (RenderFragment<InsuranceAgencyDocumentTrackingDefault>)(i => itemBuilder =>
				{
					itemBuilder.OpenComponent<FtCheckBox>(38);
					itemBuilder.AddComponentParameter(39, "Label", i.ShortText);
					itemBuilder.AddComponentParameter(40, "NullableValue", i.IsChecked);
					// The checkbox state is stored directly on each default item's IsChecked, so
					// the selection is held in the DefaultTrackingItems objects themselves.
					itemBuilder.AddComponentParameter(41, "NullableValueChanged", EventCallback.Factory.Create<bool?>(this, value => i.IsChecked = value));
					itemBuilder.CloseComponent();
				}));
				builder.CloseComponent();
			}

			builder.OpenComponent<Spacer>(42);
			builder.AddComponentParameter(43, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Small);
			builder.CloseComponent();

			if (ViewModel.LetterRecipients?.Any() ?? false)
			{
				builder.AddMarkupContent(44, "<label>Recipients:</label>\r\n        ");
				builder.OpenComponent<TelerikListView<ClaimSetPerson>>(45);
				builder.AddComponentParameter(46, "Data", ViewModel.LetterRecipients);
				builder.AddComponentParameter(47, "Height", "auto");
				builder.AddComponentParameter(48, "Template", (RenderFragment<ClaimSetPerson>)(i => itemBuilder =>
				{
					itemBuilder.OpenComponent<FtCheckBox>(49);
					// A recipient without a Person gets a null label, because of the
					// null-conditional access.
					itemBuilder.AddComponentParameter(50, "Label", i.Person?.Name);
					itemBuilder.AddComponentParameter(51, "NullableValue", i.IsChecked);
					// As with the tracking defaults, ticking a recipient sets IsChecked on that
					// ClaimSetPerson in LetterRecipients.
					itemBuilder.AddComponentParameter(52, "NullableValueChanged", EventCallback.Factory.Create<bool?>(this, value => i.IsChecked = value));
					itemBuilder.CloseComponent();
				}));
				builder.CloseComponent();
			}

			builder.OpenComponent<Spacer>(53);
			builder.AddComponentParameter(54, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Small);
			builder.CloseComponent();

			builder.AddMarkupContent(55, "\r\n\r\n    ");

			builder.OpenElement(56, "button");
			builder.AddAttribute(57, "class", "btn-primary micro");
			// Clicking runs the view model's CreateTask; the task type chosen above and the
			// IsChecked flags on the listed items are held in the view model and its collections.
			builder.AddAttribute(58, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ViewModel.CreateTask));
			builder.AddContent(59, "Create Task");
			builder.CloseElement();
		}

		/// <summary>
		/// Has an empty body, so this class adds no work of its own when the view model changes.
		/// </summary>
		public override void OnViewModelChange()
		{

		}

	}
}
