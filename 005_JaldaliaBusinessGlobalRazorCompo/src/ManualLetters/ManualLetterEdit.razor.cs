/*
 * Shows a letter's sections as rich-text editors that all share one toolbar configuration. Each of
 * the five sections gets a TelerikEditor only when HasContent is true for its current value, and
 * nothing is rendered while Letter is null. Edits are written straight back into the matching
 * property of the bound ManualLetter.
 */
using System;
using System.Linq.Expressions;
using Jaldalia.Business.Models.BusinessModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using Telerik.Blazor.Components;
using Telerik.Blazor.Components.Editor;
using Jaldalia.Business.Utilities.Extensions;


namespace Jaldalia.Business.Global.RazorComponents.ManualLetters
{
	public class ManualLetterEdit : ComponentBase
	{
		/// <summary>
		/// What gets edited
		/// </summary>
		[Parameter, EditorRequired]
		public ManualLetter Letter { get; set; }
		/// <summary>
		/// The toolbar list is built once per component instance in the constructor and passed to
		/// every editor the component renders.
		/// </summary>
		List<IEditorTool> _tools;

		public ManualLetterEdit()
		{
			_tools = new List<IEditorTool>()
			{
				new EditorButtonGroup(new Bold(), new Italic(), new Underline()),
				new EditorButtonGroup(new AlignLeft(), new AlignCenter(), new AlignRight()),
				new UnorderedList(),
				new EditorButtonGroup(new CreateLink(), new Unlink()),
				new InsertTable(),
				new EditorButtonGroup(new AddRowBefore(), new AddRowAfter(), new MergeCells(), new SplitCell()),
				new Format(),
				new FontSize(),
				new FontFamily()
			};
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			if (Letter != null)
			{
				// Each section is checked on every render, so an editor is shown only while
				// HasContent holds for that section's current text.
				if (Letter.InsideAddress.HasContent())
				{
					// Bases are spaced six apart because RenderEditor uses six consecutive
					// sequence numbers; base 0 uses 0 to 5, base 6 uses 6 to 11, and so on, so the
					// blocks never overlap.
					RenderEditor(builder, 0, "200px", Letter.InsideAddress, value => Letter.InsideAddress = value, () => Letter.InsideAddress);
				}

				if (Letter.Salutation.HasContent())
				{
					RenderEditor(builder, 6, "200px", Letter.Salutation, value => Letter.Salutation = value, () => Letter.Salutation);
				}

				if (Letter.BodyTop.HasContent())
				{
					RenderEditor(builder, 12, "600px", Letter.BodyTop, value => Letter.BodyTop = value, () => Letter.BodyTop);
				}

				if (Letter.BodyBottom.HasContent())
				{
					RenderEditor(builder, 18, "600px", Letter.BodyBottom, value => Letter.BodyBottom = value, () => Letter.BodyBottom);
				}

				if (Letter.Closing.HasContent())
				{
					RenderEditor(builder, 24, "200px", Letter.Closing, value => Letter.Closing = value, () => Letter.Closing);
				}
			}
		}

		/// <summary>
		/// Opens a TelerikEditor at the given sequence and numbers its parameters sequence+1 to
		/// sequence+5; the setter delegate becomes ValueChanged, so each change is written into the
		/// letter, and the expression identifies the bound property.
		/// </summary>
		private void RenderEditor(RenderTreeBuilder builder, int sequence, string height, string value, Action<string> setValue, Expression<Func<string>> valueExpression)
		{
			builder.OpenComponent<TelerikEditor>(sequence);
			builder.AddComponentParameter(sequence + 1, "Tools", _tools);
			builder.AddComponentParameter(sequence + 2, "Height", height);
			builder.AddComponentParameter(sequence + 3, "Value", value);
			builder.AddComponentParameter(sequence + 4, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
			builder.AddComponentParameter(sequence + 5, "ValueExpression", valueExpression);
			builder.CloseComponent();
		}
	}
}
