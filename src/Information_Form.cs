using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace EPMonForVOSv201
{
    class Information_Form : Form
    {
        /// <summary>
        /// Supplies the button captions and the missing-file message. It must be non-null, because
        /// the constructor reads captions from it straight away.
        /// </summary>
        private Language myLang = null;
        private PictureBox pictureBox;
        private Button OkBtn;
        /// <summary>
        /// Indexed by role: 0 is history, 1 outline, 2 setup and 3 manual. Both the caption
        /// assignments and myBtn_Click rely on this order.
        /// </summary>
        private Button[] myBtn;
        private const string AppName = "EPMon for VOS (Lab Program Monitor)";
        private const string Co = "Example Instruments Inc.";
        private const string CopyRight = "Copyright 2022-2024";
        /// <summary>
        /// A history window created by the caller. This form only moves and shows it.
        /// </summary>
        private History_Form myHis_Form;
        public Information_Form(string version,History_Form history, Language myLang)
        {
            this.myLang = myLang;
            this.myHis_Form = history;
            this.ControlBox = false;
            this.Location = new Point(200, 320);
            this.Size = new Size(400, 280);
            this.Text = AppName;
            // The icon path is relative to the working directory. The picture box below turns this
            // same icon into a bitmap, so it has to be set first.
            this.Icon = new Icon("Graph\\EPMon.ico");
            pictureBox = new PictureBox();
            pictureBox.Image = Icon.ToBitmap();
            pictureBox.Location = new Point(10,10);
            pictureBox.Size = new Size(150, 130);
            this.Controls.Add(pictureBox);

            Font myFont = new Font("ＭＳ ゴシック", 10, FontStyle.Regular);
            Label labelVer = new Label();
            labelVer.Size = new Size(200, 20);
            labelVer.Location = new Point(170,10);
            labelVer.Font = myFont;
            labelVer.Text = version;
            this.Controls.Add(labelVer);
            Label labelCo = new Label();
            labelCo.Size = new Size(200, 20);
            labelCo.Location = new Point(170, 35);
            labelCo.Font = myFont;
            labelCo.Text = Co;
            this.Controls.Add(labelCo);
            Label labelCopyRight = new Label();
            labelCopyRight.Size = new Size(200, 20);
            labelCopyRight.Location = new Point(170, 60);
            labelCopyRight.Font = myFont;
            labelCopyRight.Text = CopyRight;
            this.Controls.Add(labelCopyRight);


            //Button
            Font myfont = new Font("ＭＳ ゴシック", 11, FontStyle.Bold);
            // The buttons are stacked 35 pixels apart starting at y=90. Their tops land at 90,
            // 125, 160 and 195, so the last row lines up with the OK button.
            myBtn = new Button[4];
            for (int i = 0; i < 4; i++)
            {
                myBtn[i] = new Button();
                myBtn[i].Size = new Size(170, 30);
                myBtn[i].Location = new Point(170, 90 + i * 35);
                myBtn[i].Font = myfont;
                myBtn[i].Click += new EventHandler(this.myBtn_Click);
                this.Controls.Add(myBtn[i]);
            }
            myBtn[0].Text = myLang.Get_label(Language.Tag.Histrory);
            myBtn[1].Text = myLang.Get_label(Language.Tag.Outline);
            myBtn[2].Text = myLang.Get_label(Language.Tag.Setup);
            myBtn[3].Text = myLang.Get_label(Language.Tag.Manual);

            OkBtn = new Button();
            OkBtn.Size = new Size(80, 30);
            OkBtn.Location = new Point(40, 195);
            OkBtn.Font = myfont;
            OkBtn.Text = "OK";
            OkBtn.Click += new EventHandler(this.OKBtn_Click);
            this.Controls.Add(OkBtn);
        }

        private void myBtn_Click(object sender,EventArgs e)
        {
            // Buttons are matched by reference against the array, so their caption text plays no
            // part in dispatch.
            if(sender == myBtn[0])
            {
                // A history window that is already visible stays where it is. A hidden one is
                // moved to a fixed spot before it is shown.
                if (!myHis_Form.Visible)
                {
                    myHis_Form.Location = new Point(200, 140);
                    myHis_Form.Show();
                }
            }
            else if(sender == myBtn[1])
            {
                string aFileName = "Doc\\VOSmon_Outline.pdf";
                // Each document path is relative to the working directory. It is checked first, so
                // a missing file gives a localized message instead of reaching Process.Start.
                if (File.Exists(aFileName))
                {
                    Process.Start(aFileName);
                }
                else
                {
                    MessageBox.Show(myLang.Get_label(Language.Tag.FileNotExits));
                }
            }
            else if(sender == myBtn[2])
            {
                string aFileName = "Doc\\VOSmon_Setup.pdf";
                if (File.Exists(aFileName))
                {
                    Process.Start(aFileName);
                }
                else
                {
                    MessageBox.Show(myLang.Get_label(Language.Tag.FileNotExits));
                }
            }
            else if (sender == myBtn[3])
            {
                string aFileName = "Doc\\VOSmon_Manual.pdf";
                if (File.Exists(aFileName))
                {
                    Process.Start(aFileName);
                }
                else
                {
                    MessageBox.Show(myLang.Get_label(Language.Tag.FileNotExits));
                }
            }
        }

        private void OKBtn_Click(object sender,EventArgs e)
        {
            // The constructor hides the control box, so this button is the form's own way to
            // close.
            Close();
        }
    }
}
