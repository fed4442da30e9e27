// Shared test helper: answers the modal windows a job opens (MessageBox, ShowDialog) so that tests do not block
// under Mono. Call Ui.Reset() at the start of a test; queue answers in Answers (message boxes, default OK) and
// actions in Dialogs (other modal forms, each fills its form and sets DialogResult; default: closed).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

static class Ui
{
    /// Texts of the message boxes shown since the last Reset, in order.
    public static readonly List<string> Messages = new List<string>();
    /// Answers for the next message boxes, in order; when empty a message box gets OK (or Yes).
    public static readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
    /// Called once for every other modal form that opens (ShowDialog); it fills the form and closes it.
    public static readonly Queue<Action<Form>> Dialogs = new Queue<Action<Form>>();
    static Timer timer;
    static readonly HashSet<Form> handled = new HashSet<Form>();

    public static void Reset()
    {
        Messages.Clear(); Answers.Clear(); Dialogs.Clear(); handled.Clear();
        if (timer == null)
        {
            timer = new Timer { Interval = 50 };
            timer.Tick += delegate { Tick(); };
        }
        timer.Start();
    }

    static void Tick()
    {
        foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
        {
            if (!f.Visible || !f.Modal || handled.Contains(f)) continue;
            handled.Add(f);
            if (f.GetType().Name == "MessageBoxForm")
            {
                Messages.Add(MessageText(f));
                f.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
            }
            else if (Dialogs.Count > 0) Dialogs.Dequeue()(f);
            else f.Close();
        }
    }

    static string MessageText(Form f)
    {
        var fi = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        return fi != null ? (string)fi.GetValue(f) : f.Text;
    }

    static IEnumerable<Form> Cast(this FormCollection c) { foreach (Form f in c) yield return f; }
}
