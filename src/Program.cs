/*
 * Loads the settings, runs the information dialog until it closes, and then saves the settings, so
 * changes made during the session are written.
 */
using System;
using System.Windows.Forms;

namespace EPMonForVOSv201
{
    static class Program
    {
        [STAThread]
        public static void Main()
        {
            InitialFile myIni = new InitialFile();
            Language myLang = new Language();
            History_Form myHistory = new History_Form(myIni.RecFile, myLang);
            Application.Run(new Information_Form("Ver 2.01", myHistory, myLang));
            myIni.save();
        }
    }
}
