/*
 * A read-only text window that shows a history file. It rereads the file from disk each time it
 * becomes visible, so lines appended since the last showing appear. A user close only hides the
 * window, so one instance can be shown again and again; its title comes from the Language labels.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace EPMonForVOSv201
{
    class History_Form : Form
    {
        private string myFileName;
        private TextBox myText;
        public History_Form(string fileName, Language myLang)
        {
            this.myFileName = fileName;
            // Manual placement lets the owner set Location before showing the window; the history
            // test expects it at 200,140.
            this.StartPosition = FormStartPosition.Manual;
            this.Size = new Size(500, 400);
            this.Text = myLang.Get_label(Language.Tag.Histrory);
            myText = new TextBox();
            myText.Multiline = true;
            myText.ReadOnly = true;
            myText.ScrollBars = ScrollBars.Both;
            myText.Dock = DockStyle.Fill;
            this.Controls.Add(myText);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            //表示のたびに履歴ファイルを読み直す
            if (Visible)
            {
                myText.Text = File.Exists(myFileName)
                    ? File.ReadAllText(myFileName, System.Text.Encoding.GetEncoding("Shift_JIS")) : "";
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            //閉じずに隠す
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
