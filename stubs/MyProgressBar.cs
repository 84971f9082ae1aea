// Stand-in for the HIS maker's ZnDatabaseConnection.ZnProgressBar.MyProgressBar: a small progress window.
using System.Windows.Forms;

namespace ZnDatabaseConnection.ZnProgressBar
{
    public class MyProgressBar : Form
    {
        readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill };

        public MyProgressBar()
        {
            Text = "请稍候…";
            Width = 360;
            Height = 80;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(bar);
            Show();
        }

        ///<summary>
        ///Sets 0..100 and repaints; 100 hides the window, a later value shows it again.
        ///</summary>
        public void PtValue(int value)
        {
            if (value >= 100)
            {
                Hide();
                return;
            }
            Show();
            bar.Value = value;
            Refresh();
        }
    }
}
