using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

// One test at a time: the forms share the UI thread's message loop and Common.PubFun is static.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Template_Self_Print.Tests.Harness
{
    /// <summary>
    /// Answers the modal dialogs a test opens. Create it on the test thread before the call that
    /// shows them: a WinForms timer on that thread ticks inside the dialog's modal loop, hands each
    /// new modal form to the next queued answer, and records and answers Mono's MessageBox forms.
    /// A dialog without an answer is closed after a few seconds and reported, so no test hangs.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        /// <summary>The texts of the message boxes shown, in order.</summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>The button a message box is answered with (its first button when it has none such).</summary>
        public DialogResult MessageAnswer = DialogResult.OK;

        readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        readonly HashSet<Form> seen = new HashSet<Form>();
        readonly Dictionary<Form, DateTime> waiting = new Dictionary<Form, DateTime>();
        readonly List<string> errors = new List<string>();
        readonly Timer timer = new Timer { Interval = 50 };

        public Dialogs()
        {
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>Queues the answer for the next modal form that is not a message box.</summary>
        public Dialogs Then(Action<Form> answer)
        {
            answers.Enqueue(answer);
            return this;
        }

        void Tick(object sender, EventArgs e)
        {
            var open = new List<Form>();
            foreach (Form f in Application.OpenForms) open.Add(f);
            foreach (Form f in open)
            {
                if (!f.Modal || !f.Visible || seen.Contains(f)) continue;
                try
                {
                    if (f.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                    {
                        seen.Add(f);
                        Messages.Add((string)Ui.Get(f, "msgbox_text"));
                        var buttons = (Button[])Ui.Get(f, "buttons");
                        // Mono's "No" button carries DialogResult.Cancel, so the caption is matched first.
                        Button pick = Array.Find(buttons, b => b != null && b.Text == MessageAnswer.ToString())
                            ?? Array.Find(buttons, b => b != null && b.DialogResult == MessageAnswer)
                            ?? Array.Find(buttons, b => b != null);
                        pick.PerformClick();
                    }
                    else if (answers.Count > 0)
                    {
                        seen.Add(f);
                        answers.Dequeue()(f);
                    }
                    else
                    {
                        if (!waiting.ContainsKey(f)) waiting[f] = DateTime.Now;
                        else if ((DateTime.Now - waiting[f]).TotalSeconds > 5)
                        {
                            seen.Add(f);
                            errors.Add("unanswered dialog " + f.GetType().FullName + " '" + f.Text + "'");
                            f.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    errors.Add(f.GetType().FullName + ": " + ex);
                    f.Close();
                }
            }
        }

        /// <summary>Stops answering; fails the test when a dialog went unanswered or an answer threw.</summary>
        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            if (errors.Count > 0) throw new InvalidOperationException(string.Join("\n", errors));
        }
    }

    /// <summary>Reaches the private controls and handlers of the program's forms.</summary>
    public static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Get(object owner, string field)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(field, Any | BindingFlags.DeclaredOnly);
                if (fi != null) return fi.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().FullName, field);
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)Get(owner, field);
        }

        /// <summary>Clicks the button held in the named field.</summary>
        public static void Click(object owner, string buttonField)
        {
            Get<Button>(owner, buttonField).PerformClick();
        }

        /// <summary>Calls a private method (an event handler, say) of the form.</summary>
        public static object Call(object owner, string method, params object[] args)
        {
            MethodInfo mi = owner.GetType().GetMethod(method, Any);
            if (mi == null) throw new MissingMethodException(owner.GetType().FullName, method);
            try { return mi.Invoke(owner, args); }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
