using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

///<summary>
///Answers the program's modal windows as a user would, and reads the stand-in databases.
///</summary>
static class Ui
{
    ///<summary>
    ///Runs job; each new modal window (message box, ShowTs, dialog) goes in turn to the next answer, and is closed
    ///when none is left. Returns the windows' texts.
    ///</summary>
    public static List<string> Run(Action job, params Action<Form>[] answers)
    {
        List<string> seen = new List<string>();
        HashSet<Form> done = new HashSet<Form>();
        // A WinForms Timer ticks on the UI thread, and the modal loops inside job keep it ticking
        // while job is blocked.
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // Takes the newest modal window that has not been answered, so a message box raised by
            // a dialog is handled before the dialog itself.
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !done.Contains(x));
            if (f == null)
            {
                return;
            }
            done.Add(f);
            // This is a private field read by reflection. When it is absent, the text is the title
            // plus its TextBoxes, for example "查询参保人信息:" while the number box is still empty.
            object text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f);
            seen.Add((string)text ?? f.Text + ":" + string.Concat(f.Controls.OfType<TextBox>().Select(t => t.Text)));
            // done already holds f, so the first window gets answers[0]. Windows past the last
            // answer are closed.
            Action<Form> answer = done.Count <= answers.Length ? answers[done.Count - 1] : x => x.Close();
            // Queued so the tick returns before the answer runs, since the answer may open further
            // modal windows.
            f.BeginInvoke(answer, f);
        };
        timer.Start();
        try
        {
            job();
        }
        finally
        {
            // Stopped even when job throws, so no later test has its windows answered.
            timer.Dispose();
        }
        return seen;
    }

    public static void Click(Control root, string text)
    {
        // Throws when no button has that text.
        Find<Button>(root).First(b => b.Text == text).PerformClick();
    }

    public static IEnumerable<T> Find<T>(Control root) where T : Control
    {
        // Searches depth-first through nested controls, not only the direct children.
        return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Find<Control>(c))).OfType<T>();
    }

    ///<summary>
    ///Runs sql on the stand-in MariaDB as the plug-in's user; returns the rows it reads as "a,b;c,d".
    ///</summary>
    public static string Sql(string sql)
    {
        // The connection string names no database, so queries must qualify tables as his. or ncms.
        using (MySqlConnection cn = new MySqlConnection("Server=127.0.0.1;User ID=sa;Password=zn123;CharSet=utf8mb4"))
        using (MySqlCommand cmd = new MySqlCommand(sql, cn))
        {
            cn.Open();
            DataTable dt = new DataTable();
            dt.Load(cmd.ExecuteReader());
            // NULL columns join as empty text; for example, "2026-12-09,,1" has a NULL between.
            return string.Join(";", dt.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)));
        }
    }
}
