/*
 * Hosts a control in a new form so it gets handles and layout. It finds nested controls by type
 * and predicate, and uses reflection to read private fields and to raise protected On... handlers
 * the way user input would.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>Shows a control in a form (under Xvfb) and reaches the controls inside it.</summary>
    internal static class WinFormsHelpers
    {
        /// <summary>
        /// The caller owns the returned form and disposes it. DoEvents processes pending messages
        /// so the hosted controls are created and laid out before the test reads them.
        /// </summary>
        public static Form Show(Control control)
        {
            Form form = new Form();
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Depth-first, in Controls order. A parent is tested before its children, the first match
        /// is returned, and null is returned when nothing matches.
        /// </summary>
        public static T Find<T>(Control root, Func<T, bool> match) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                T t = c as T;
                if (t != null && match(t)) return t;
                T inner = Find(c, match);
                if (inner != null) return inner;
            }
            return null;
        }

        public static T Field<T>(object owner, string name)
        {
            // GetField searches only the runtime type for a private instance field, not its base
            // classes. If the name is not found there, the result is null and the GetValue call
            // throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Raises a protected On... method, as the control does on user input.</summary>
        public static void Raise(Control control, string method, EventArgs args)
        {
            // The overload is chosen by the exact runtime type of args, so the arguments must
            // match the handler's parameter type.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });
        }
    }
}
