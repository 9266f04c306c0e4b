/*
 * Shows a modal prompt with two buttons and up to three optional dropdown filters, whose selected
 * values are passed to the button callbacks. Every Show overload funnels into the three-type
 * version, filling unused type slots with bool and unused dropdowns with null. That version stores
 * a PromptDetails object and the window text, then raises OnChange. The view calls
 * InternalButton1Clicked or InternalButton2Clicked, which close the window and invoke the stored
 * callback with the current filter values. Show must run before either button method, because
 * PromptDetails starts out null.
 */
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.Client.ViewModels
{
    public class FtPromptViewModel : IFtPrompt, IViewModel
    {
        public string PromptTitle;
        public string Message;
        public string Button1Label = "Yes";
        public string Button2Label = "No";
        public bool WindowVisible;

        /// <summary>
        /// No dropdowns: all three filter dictionaries are null, so HasFiltering is false.
        /// button1Clicked is not null-checked, so a null delegate fails only when button 1 is
        /// clicked. A null button2Clicked yields a completed task.
        /// </summary>
        public void Show(string promptTitle, string message,
            Func<Task> button1Clicked, Func<Task> button2Clicked = null,
            string button1Label = null, string button2Label = null)
            => Show<bool, bool, bool>(promptTitle, message,
                (_, _, _) => button1Clicked(), null,
                null,
                null,
                (_, _, _) => button2Clicked?.Invoke() ?? Task.CompletedTask,
                button1Label, button2Label);

        /// <summary>
        /// One dropdown keyed by TValue. The second and third slots use bool placeholders, which
        /// pass the value-type check in PromptDetails.
        /// </summary>
        public void Show<TValue>(string promptTitle, string message,
            Func<TValue, Task> button1Clicked,
            Dictionary<TValue, string> dropdownFilter1,

            Func<TValue, Task> button2Clicked = null,
            string button1Label = null, string button2Label = null, TValue filter1InitialValue = default)

            => Show<TValue, bool, bool>(promptTitle, message, (x, _, _) => button1Clicked(x),
                dropdownFilter1, null, null,
                (x, _, _) => button2Clicked?.Invoke(x) ?? Task.CompletedTask,
                button1Label, button2Label, filter1InitialValue);

        /// <summary>
        /// Allows one or two values to filter buttons 1 and 2. These buttons have two input parameters (TValue and TValue2)
        /// </summary>
        public void Show<TValue, TValue2>(string promptTitle, string message,
            Func<TValue, TValue2, Task> button1Clicked,
            Dictionary<TValue, string> dropdownFilter1,
            Dictionary<TValue2, string> dropdownFilter2,

            Func<TValue, TValue2, Task> button2Clicked = null,
            string button1Label = null, string button2Label = null,
            TValue filter1InitialValue = default, TValue2 filter2InitialValue = default)

            => Show<TValue, TValue2, bool>(promptTitle, message, (x, y, _) => button1Clicked(x, y),
                dropdownFilter1, dropdownFilter2, null,
                (x, y, _) => button2Clicked?.Invoke(x, y) ?? Task.CompletedTask,
                button1Label, button2Label, filter1InitialValue, filter2InitialValue);


        /// <summary>
        /// Replaced on every Show and left in place by CloseWindow, so the button methods can still
        /// reach the callbacks after the window has closed.
        /// </summary>
        public IPromptDetails PromptDetails { get; internal set; }

        public void Show<TValue, TValue2, TValue3>(string promptTitle, string message,
            Func<TValue, TValue2, TValue3, Task> button1Clicked,
            Dictionary<TValue, string> dropdownFilter1, 
            Dictionary<TValue2, string> dropdownFilter2,
            Dictionary<TValue3, string> dropdownFilter3,

            Func<TValue, TValue2, TValue3, Task> button2Clicked = null,
            string button1Label = null, string button2Label = null, 
            TValue filter1InitialValue = default, TValue2 filter2InitialValue = default, TValue3 filter3InitialValue = default)
        {
            // The constructor rejects type arguments that are neither value types nor string. It
            // runs before any field below is set, so a rejected call throws and leaves the title,
            // labels, visibility and previous PromptDetails unchanged.
            PromptDetails = new PromptDetails<TValue, TValue2, TValue3>(dropdownFilter1, dropdownFilter2, dropdownFilter3,
                button1Clicked, button2Clicked)
            {
                Filter1 = filter1InitialValue,
                Filter2 = filter2InitialValue,
                Filter3 = filter3InitialValue
            };

            PromptTitle = promptTitle;
            Message = message;
            // A null label keeps the current value, not the default. For example, after a Show
            // with button 1 labelled "Save", a later Show without labels still shows "Save" unless
            // CloseWindow ran in between.
            Button1Label = button1Label ?? Button1Label;
            Button2Label = button2Label ?? Button2Label;
            WindowVisible = true;

            OnChange?.Invoke();
        }

        public void CloseWindow()
        {
            PromptTitle = null;
            Message = null;
            Button1Label = "Yes";
            Button2Label = "No";

            WindowVisible = false;

            OnChange?.Invoke();
        }

        /// <summary>
        /// Closing first matters when the callback opens another prompt: its Show runs after
        /// CloseWindow, so the new prompt stays visible. In the reverse order the close would hide
        /// it.
        /// </summary>
        public Task InternalButton1Clicked()
        {
            CloseWindow();
            return PromptDetails.Button1Clicked();
        }

        public Task InternalButton2Clicked()
        {
            CloseWindow();
            return PromptDetails.Button2Clicked();
        }

        public Action OnChange { get; set; }
        public bool IsLoaded => true;
        public bool IsLoading => false;
        /// <summary>
        /// Takes the lowercased first letter of the label, so "Yes" gives "y-click". An empty label
        /// makes this throw IndexOutOfRangeException when it is read.
        /// </summary>
        public string Button1KeyboardShortcutClass => $"{char.ToLower(Button1Label[0])}-click";
        public string Button2KeyboardShortcutClass => $"{char.ToLower(Button2Label[0])}-click";
    }

    /// <summary>
    /// Keeps the typed dropdowns, selections and callbacks for one prompt behind the non-generic
    /// IPromptDetails, so the view model and view work only with object values.
    /// </summary>
    public class PromptDetails<TValue, TValue2, TValue3> : IPromptDetails
    {
        private readonly Dictionary<TValue, string> _dropdownFilter1;
        private readonly Dictionary<TValue2, string> _dropdownFilter2;
        private readonly Dictionary<TValue3, string> _dropdownFilter3;
        private TValue _filter1;
        private TValue2 _filter2;
        private TValue3 _filter3;
        private readonly Func<TValue, TValue2, TValue3, Task> _button1Clicked;
        private readonly Func<TValue, TValue2, TValue3, Task> _button2Clicked;

        public PromptDetails(
            Dictionary<TValue, string> dropdownFilter1,
            Dictionary<TValue2, string> dropdownFilter2,
            Dictionary<TValue3, string> dropdownFilter3,
            Func<TValue, TValue2, TValue3, Task> button1Clicked,
            Func<TValue, TValue2, TValue3, Task> button2Clicked)
        {
            _dropdownFilter1 = dropdownFilter1;
            _dropdownFilter2 = dropdownFilter2;
            _dropdownFilter3 = dropdownFilter3;
            _button1Clicked = button1Clicked;
            _button2Clicked = button2Clicked;

            CheckType<TValue>();
            CheckType<TValue2>();
            CheckType<TValue3>();
        }

        /// <summary>
        /// False only when all three dictionaries are null, as in the overload with no dropdowns.
        /// </summary>
        public bool HasFiltering => _dropdownFilter1 is not null || _dropdownFilter2 is not null || _dropdownFilter3 is not null;

        /// <summary>
        /// Exposes the typed dropdown as an object-keyed dictionary through the CastTo extension,
        /// which is called again on every read.
        /// </summary>
        public Dictionary<object, string> DropdownFilter1
            => _dropdownFilter1.CastTo<TValue, string, object, string>(null);
        public Dictionary<object, string> DropdownFilter2
            => _dropdownFilter2.CastTo<TValue2, string, object, string>(null);
        public Dictionary<object, string> DropdownFilter3
            => _dropdownFilter3.CastTo<TValue3, string, object, string>(null);

        public object Filter1
        {
            get => _filter1;
            // Converts the object coming from the view back to TValue with CastTo, passing
            // default(TValue) as its second argument.
            set => _filter1 = value.CastTo(default(TValue));
        }
        public object Filter2
        {
            get => _filter2;
            set => _filter2 = value.CastTo(default(TValue2));
        }
        public object Filter3
        {
            get => _filter3;
            set => _filter3 = value.CastTo(default(TValue3));
        }
        /// <summary>
        /// For example, int, bool, an enum or string pass, while any class or array type throws
        /// InvalidOperationException.
        /// </summary>
        private static void CheckType<T>()
        {
            if (!typeof(T).IsValueType && typeof(T) != typeof(string))
            {
                throw new InvalidOperationException($"Type {typeof(T).Name} is not valid. Only value types and string are allowed.");
            }
        }

        /// <summary>
        /// Callbacks receive the filter values as they stand at click time. A null callback yields
        /// a completed task.
        /// </summary>
        public Task Button1Clicked() => _button1Clicked?.Invoke(_filter1, _filter2, _filter3) ?? Task.CompletedTask;
        public Task Button2Clicked() => _button2Clicked?.Invoke(_filter1, _filter2, _filter3) ?? Task.CompletedTask;
    }
}
