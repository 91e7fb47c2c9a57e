using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ComtradeReader.Tests
{
    /// <summary>
    /// Drives the viewer's forms in the test: private members by reflection, the message loop,
    /// and modal windows (message boxes, dialogs) answered by a timer while they are open.
    /// </summary>
    static class Ui
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object o, string name, params object[] args)
        {
            // Matches by name and argument count only; with no match First throws.
            MethodInfo m = o.GetType().GetMethods(All).First(mi => mi.Name == name && mi.GetParameters().Length == args.Length);
            // Rethrows the handler's own exception so assertions and failures show it rather than
            // the reflection wrapper; rethrowing this way resets its stack trace.
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Calls an event handler with a null sender and empty arguments.</summary>
        public static void Click(object o, string handler)
        {
            Call(o, handler, null, EventArgs.Empty);
        }

        public static T Get<T>(object o, string name)
        {
            // Walks base types as well, because private members declared on a base class are not
            // returned for the derived type. Fields are tried before properties at each level.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null) return (T)f.GetValue(o);
                PropertyInfo p = t.GetProperty(name, All);
                if (p != null) return (T)p.GetValue(o, null);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static bool PumpUntil(Func<bool> done, int ms = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                // The condition is tested after each pump, and once more at the deadline. A
                // timeout returns false rather than throwing.
                if (done()) return true;
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>With SHOT set, saves a screenshot of the display to /tmp/name.png.</summary>
        public static void Shot(string name)
        {
            if (Environment.GetEnvironmentVariable("SHOT") == null) return;
            // Pumps first so the capture holds the latest paint.
            Pump(500);
            System.Diagnostics.Process.Start("sh", "-c \"xwd -root -silent | convert xwd:- /tmp/" + name + ".png\"").WaitForExit();
        }

        public static IEnumerable<Control> All_(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control g in All_(child)) yield return g;
            }
        }

        /// <summary>
        /// Runs action while a timer hands every window that opens to answer, which closes it;
        /// message boxes are recorded in Messages and closed.
        /// </summary>
        public static List<string> WithModals(Action action, Func<Form, bool> answer = null)
        {
            List<string> messages = new List<string>();
            // Windows already open before action, such as the main form, are never answered or
            // closed.
            HashSet<Form> known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // A Forms timer ticks on the UI thread, also inside the message loop of a modal
            // window, so windows opened by action are handled while action is still blocked in
            // them.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 150 };
            timer.Tick += delegate
            {
                // Copied first, because closing a form changes OpenForms while it is being walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (known.Contains(f) || !f.Visible) continue;
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // The message is the first non-empty string field that differs from the
                        // caption; it depends on the order reflection lists the fields, and is
                        // null if none matches.
                        string text = f.GetType().GetFields(All).Where(fi => fi.FieldType == typeof(string))
                            .Select(fi => fi.GetValue(f) as string).FirstOrDefault(s => !string.IsNullOrEmpty(s) && s != f.Text);
                        messages.Add(f.Text + ": " + text);
                        known.Add(f);
                        f.Close();
                    }
                    else if (answer != null && answer(f))
                    {
                        known.Add(f);
                    }
                }
            };
            timer.Start();
            // The timer is stopped even when action throws, so it cannot touch windows of later
            // tests.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return messages;
        }
    }
}
