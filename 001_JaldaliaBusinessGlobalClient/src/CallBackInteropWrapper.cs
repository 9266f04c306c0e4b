/*
 * Packages a .NET async callback, with or without one argument, so it can be handed to JavaScript
 * through JS interop. The Create factories wrap the delegate in a private class whose Invoke
 * method is JS-invokable and store a DotNetObjectReference to it in CallbackRef. Script calls
 * Invoke, which awaits the wrapped delegate. The "__isCallBackWrapper" property is serialized
 * alongside the reference.
 */
using System.Text.Json.Serialization;
using Microsoft.JSInterop;

namespace Jaldalia.Business.Global.Client;

public class CallBackInteropWrapper
{
	[JsonPropertyName("__isCallBackWrapper")]
	public string IsCallBackWrapper { get; set; } = "";

	/// <summary>
	/// Private, so instances come only from the Create factories, which always set CallbackRef.
	/// </summary>
	private CallBackInteropWrapper()
	{
	}

	public static CallBackInteropWrapper Create<T>(Func<T, Task> callback)
	{
		return new CallBackInteropWrapper
		{
			CallbackRef = DotNetObjectReference.Create(new JSInteropActionWrapper<T>(callback))
		};
	}

	public static CallBackInteropWrapper Create(Func<Task> callback)
	{
		return new CallBackInteropWrapper
		{
			CallbackRef = DotNetObjectReference.Create(new JSInteropActionWrapper(callback))
		};
	}

	public object CallbackRef { get; set; }

	private class JSInteropActionWrapper
	{
		private readonly Func<Task> toDo;

		internal JSInteropActionWrapper(Func<Task> toDo)
		{
			this.toDo = toDo;
		}

		[JSInvokable]
		public async Task Invoke()
		{
			await toDo.Invoke();
		}
	}

	private class JSInteropActionWrapper<T>
	{
		private readonly Func<T, Task> toDo;

		internal JSInteropActionWrapper(Func<T, Task> toDo)
		{
			this.toDo = toDo;
		}

		[JSInvokable]
		public async Task Invoke(T arg1)
		{
			await toDo.Invoke(arg1);
		}
	}
}
