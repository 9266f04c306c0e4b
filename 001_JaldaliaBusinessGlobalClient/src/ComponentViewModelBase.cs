/*
 * Base Blazor components bound to one, two or three injected view models. Each view model's
 * OnChange is hooked to an abstract per-model handler and to StateHasChanged, so the component
 * re-renders whenever a view model signals a change. The hooks are removed on Dispose. Each
 * derived level subscribes its own model and then calls base, so the subscriptions build up down
 * the chain. Only ViewModel has InitializeAsync awaited here.
 */
using Microsoft.AspNetCore.Components;

namespace Jaldalia.Business.Global.Client
{
	public interface IViewModel
	{
		/// <summary>
		/// The default body completes at once, so view models with no setup need not implement it.
		/// </summary>
		public Task InitializeAsync() => Task.CompletedTask;

		Action OnChange { get; set; }
		bool IsLoaded { get; }
		bool IsLoading { get; }
	}

	public abstract class ComponentViewModelBase<T> : ComponentBase, IDisposable
		where T : class, IViewModel
	{
		[Inject]
		public T ViewModel { get; set; }

		protected override void OnInitialized()
		{
			// The handler is added before StateHasChanged, so OnViewModelChange runs before the
			// re-render is queued.
			ViewModel.OnChange += OnViewModelChange;
			ViewModel.OnChange += StateHasChanged;
			base.OnInitialized();
		}

		protected override async Task OnInitializedAsync()
		{
			await ViewModel.InitializeAsync();

			await base.OnInitializedAsync();
		}

		public virtual void Dispose()
		{
			// The event is unhooked so that a view model living longer than the component stops
			// calling back into it after disposal.
			ViewModel.OnChange -= StateHasChanged;
			ViewModel.OnChange -= OnViewModelChange;
		}

		public abstract void OnViewModelChange();
	}

	public abstract class ComponentViewModelBase<T1, T2> : ComponentViewModelBase<T1>
		where T1 : class, IViewModel
		where T2 : class, IViewModel
	{
		[Inject]
		public T2 ViewModel2 { get; set; }

		protected override void OnInitialized()
		{
			ViewModel2.OnChange += OnViewModel2Change;
			ViewModel2.OnChange += base.StateHasChanged;
			base.OnInitialized();
		}

		public override void Dispose()
		{
			ViewModel2.OnChange -= OnViewModel2Change;
			ViewModel2.OnChange -= base.StateHasChanged;
			base.Dispose();
		}

		public abstract void OnViewModel2Change();
	}

	public abstract class ComponentViewModelBase<T1, T2, T3> : ComponentViewModelBase<T1, T2>
		where T1 : class, IViewModel
		where T2 : class, IViewModel
		where T3 : class, IViewModel
	{
		[Inject]
		public T3 ViewModel3 { get; set; }

		protected override void OnInitialized()
		{
			ViewModel3.OnChange += OnViewModel3Change;
			ViewModel3.OnChange += base.StateHasChanged;
			base.OnInitialized();
		}

		public override void Dispose()
		{
			ViewModel3.OnChange -= OnViewModel3Change;
			ViewModel3.OnChange -= base.StateHasChanged;
			base.Dispose();
		}

		public abstract void OnViewModel3Change();
	}
}
