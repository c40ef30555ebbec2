/*
 * xUnit tests that each run in a fresh working folder and check settings loading and saving,
 * culture-driven labels, the dialog and the history window. The UI tests drive a real message loop
 * through WorkFolder.Drive, which runs one queued action per timer tick, and they assert that
 * those actions ended the loop rather than the timeout cleanup.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EPMonForVOSv201.Tests
{
    public class EPMonTests
    {
        private static readonly Encoding SJIS = Encoding.GetEncoding("Shift_JIS");

        /// <summary>
        /// Finds the dialog button whose text is the tag's label in the current culture; Single
        /// throws when none or several match, so a lookup on its own checks that the button exists.
        /// </summary>
        private static Button Find_button(Form form, Language.Tag tag)
        {
            string text = new Language().Get_label(tag);
            return form.Controls.OfType<Button>().Single(b => b.Text == text);
        }

        [Fact]
        public void Settings_are_read_with_defaults_and_saved_back()
        {
            using (new WorkFolder())
            {
                // Only three keys are given, so the other properties must come from defaults, such
                // as 740 for the height and VosHis.TXT for the record file.
                File.WriteAllText("EPMon_VOS.INI", string.Join(Environment.NewLine,
                    "[MainForm]", "Width=500", "[CommForm]", "Port=COM3", "[TempForm]", "TempFileName=温度.TXT", ""), SJIS);
                InitialFile ini = new InitialFile();
                Assert.Equal("500", ini.MainForm_WW);
                Assert.Equal("COM3", ini.Port);
                Assert.Equal("温度.TXT", ini.TempFile);
                Assert.Equal("740", ini.MainForm_HH);
                Assert.Equal("VosHis.TXT", ini.RecFile);

                // Changing one value, saving and then reloading shows that given, default and
                // changed values all survive a round trip.
                ini.RecIntervol = "5";
                ini.save();
                InitialFile again = new InitialFile();
                Assert.Equal(new[] { "500", "740", "COM3", "温度.TXT", "5", "VosHis.TXT" },
                    new[] { again.MainForm_WW, again.MainForm_HH, again.Port, again.TempFile, again.RecIntervol, again.RecFile });
            }
        }

        [Fact]
        public void Labels_follow_the_UI_culture()
        {
            // The UI culture is per thread and carries over to later tests on the same thread, so
            // it is restored in finally.
            CultureInfo old = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja-JP");
                Assert.Equal("概要", new Language().Get_label(Language.Tag.Outline));
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                Assert.Equal("Outline", new Language().Get_label(Language.Tag.Outline));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = old;
            }
        }

        [Fact]
        public void Start_runs_the_dialog_and_saves_every_section()
        {
            using (new WorkFolder())
            {
                // The single step closes the main dialog, so Main returns and then saves; Drive
                // returning true means the step, not the cleanup, ended the loop.
                Assert.True(WorkFolder.Drive(Program.Main,
                    () => Application.OpenForms.OfType<Information_Form>().Single().Close()));
                string ini = File.ReadAllText("EPMon_VOS.INI", SJIS);
                foreach (string section in new[] { "[MainForm]", "[CommForm]", "[TempForm]", "[VcumForm]", "[CyncForm]", "[RecForm]", "[GraphicForm]" })
                {
                    Assert.Contains(section, ini);
                }
            }
        }

        [Fact]
        public void Dialog_shows_labels_reports_a_missing_manual_and_closes_on_OK()
        {
            using (new WorkFolder())
            {
                Language lang = new Language();
                Information_Form form = new Information_Form("Ver 2.01", new History_Form("VosHis.TXT", lang), lang);
                Button outline = Find_button(form, Language.Tag.Outline);
                Find_button(form, Language.Tag.Histrory);
                Find_button(form, Language.Tag.Setup);
                Find_button(form, Language.Tag.Manual);
                bool boxShown = false;
                // The click is posted with BeginInvoke so that this tick returns first; whatever
                // the click opens then runs its own loop, in which the next tick finds and closes
                // any other open form.
                Assert.True(WorkFolder.Drive(() => form.ShowDialog(),
                    () => form.BeginInvoke((MethodInvoker)outline.PerformClick),
                    () =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                        boxShown = box != null;
                        box?.Close();
                    },
                    () => form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick()));
                Assert.True(boxShown);
            }
        }

        [Fact]
        public void History_shows_the_file_again_after_the_user_closes_it()
        {
            using (new WorkFolder())
            {
                File.WriteAllText("VosHis.TXT", "first\r\n二行目\r\n", SJIS);
                Language lang = new Language();
                History_Form history = new History_Form("VosHis.TXT", lang);
                Information_Form form = new Information_Form("Ver 2.01", history, lang);
                Button button = Find_button(form, Language.Tag.Histrory);
                string firstText = null, secondText = null;
                System.Drawing.Point where = System.Drawing.Point.Empty;
                WorkFolder.Drive(() => form.ShowDialog(),
                    () => button.PerformClick(),
                    () =>
                    {
                        where = history.Location;
                        firstText = history.Controls[0].Text;
                        // Close counts as a user close, so the window is only hidden; the line
                        // appended now must show up when the window is shown again.
                        history.Close();
                        File.AppendAllText("VosHis.TXT", "三行目\r\n", SJIS);
                    },
                    () => button.PerformClick(),
                    () =>
                    {
                        // This is null if the second click did not show the window, which makes
                        // the assertion below fail.
                        secondText = history.Visible ? history.Controls[0].Text : null;
                        form.Close();
                    });
                // Hiding kept the window alive past the dialog, so it is disposed by hand.
                history.Dispose();
                Assert.Equal(new System.Drawing.Point(200, 140), where);
                Assert.Equal("first\r\n二行目\r\n", firstText);
                Assert.Equal("first\r\n二行目\r\n三行目\r\n", secondText);
            }
        }
    }
}
