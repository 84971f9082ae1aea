// Stand-in for the HIS main program's ZnybInterface.MainClass.LoadMenu: its docking shows a form, one per key.
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZnybInterface.MainClass
{
    public static class LoadMenu
    {
        static readonly Dictionary<string, Form> forms = new Dictionary<string, Form>();

        public static void LoadDockForm(Form frm, string key)
        {
            Form old;
            if (forms.TryGetValue(key, out old) && !old.IsDisposed)
            {
                frm.Dispose();
                old.Activate();
                return;
            }
            forms[key] = frm;
            frm.Show();
        }
    }
}
