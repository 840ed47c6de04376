using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace lorvimex.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: reaches their private controls and handlers, and
    /// answers the modal dialogs and message boxes a call opens.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        /// <summary>Runs a control's event handler, with the named control as sender.</summary>
        public static void Click(object form, string handler, string sender = null)
        {
            Call(form, handler, sender == null ? null : form.GetType().GetField(sender, Any).GetValue(form), null);
        }

        /// <summary>A user setting of the program as its next start reads it: from what was saved.</summary>
        public static object Setting(string name)
        {
            object settings = Activator.CreateInstance(typeof(MainForm).Assembly.GetType("lorvimex.Properties.Settings"), true);
            return ((System.Configuration.SettingsBase)settings)[name];
        }

        public static void Set(object form, string control, string text)
        {
            Get<Control>(form, control).Text = text;
        }

        /// <summary>
        /// Runs act while a timer answers what it opens modally: a message box gets answer and is
        /// recorded as "caption: text"; any other dialog goes to onForm, which fills it and presses
        /// its buttons, and is cancelled when onForm leaves it open (or there is no onForm). A dialog
        /// already open when Run starts (an outer Run's) is left alone. Returns the message boxes seen.
        /// </summary>
        public static List<string> Run(Action act, DialogResult answer = DialogResult.OK, Action<Form> onForm = null)
        {
            List<string> seen = new List<string>();
            List<Form> busy = new List<Form>();
            foreach (Form f in Application.OpenForms) if (f.Modal && f.Visible) busy.Add(f);
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += delegate
            {
                Form top = null;
                foreach (Form f in Application.OpenForms)
                    if (f.Modal && f.Visible && !busy.Contains(f)) top = f;
                if (top == null) return;
                busy.Add(top);
                FieldInfo text = top.GetType().GetField("msgbox_text", Any);
                if (text != null)
                {
                    seen.Add(top.Text + ": " + text.GetValue(top));
                    top.DialogResult = answer;
                }
                else
                {
                    if (onForm != null) onForm(top);
                    if (top.DialogResult == DialogResult.None) top.DialogResult = DialogResult.Cancel;
                }
            };
            t.Start();
            try { act(); }
            finally { t.Stop(); t.Dispose(); }
            return seen;
        }
    }
}
