/*
 * Holds the application's saved settings as public string fields with built-in defaults. They are
 * read from and written to an INI-style text file in Shift_JIS. If the file exists, the
 * constructor reads it and asks Get_param for each field by section header and key prefix, keeping
 * the default when nothing matches. Callers change the fields and call save, which rewrites every
 * section and key. Values stay as raw text, and nothing here parses or range-checks them.
 */
using System;

namespace EPMonForVOSv201
{
    class InitialFile
    {
        /// <summary>
        /// The name is relative, so the file is read and written in the process's current working
        /// directory.
        /// </summary>
        const string ini_fileName = "EPMon_VOS.INI";
        const string ss_MainForm = "[MainForm]";
        const string ss_CommForm = "[CommForm]";
        const string ss_TempForm = "[TempForm]";
        const string ss_VcumForm = "[VcumForm]";
        const string ss_CyncForm = "[CyncForm]";
        const string ss_RecForm = "[RecForm]";
        const string ss_GraphicForm = "[GraphicForm]";
        /// <summary>
        /// Key prefixes include the '=' and several are shared by more than one section. Get_param
        /// tells them apart only by searching after the section header.
        /// </summary>
        const string ss_WW = "Width=";
        const string ss_HH = "Height=";
        const string ss_Xpos = "Xpos=";
        const string ss_Ypos = "Ypos=";
        const string ss_Option = "Option=";
        const string ss_TempOfs = "TempOfs=";
        const string ss_VcumOfs = "VcumOfs=";
        const string ss_TempScale = "TempScale=";
        const string ss_VcumScale = "VcumScale=";
        const string ss_TimeScale = "TimeScale=";
        const string ss_Port = "Port=";
        const string ss_TempSV = "TempSV=";
        const string ss_VcumSV = "VcumSV=";
        const string ss_TempProgram = "TempProgram=";
        const string ss_VcumProgram = "VcumProgram=";
        const string ss_TempFileName = "TempFileName=";
        const string ss_VcumFileName = "VcumFileName=";
        const string ss_CyncFileName = "CyncFileName=";
        const string ss_RecIntervol = "Intervol=";
        const string ss_RecFile = "FileName=";
        /// <summary>
        /// These defaults apply when the file is absent or a key is not found. All are text, so
        /// whoever uses them must parse them.
        /// </summary>
        public string MainForm_WW = "340";
        public string MainForm_HH = "740";
        public string MainForm_Xpos = "310";
        public string MainForm_Ypos = "10";
        public string Option = "false";
        public string TempOfs = "0";
        public string VcumOfs = "0";
        public string TempScale = "1";
        public string VcumScale = "2";
        public string TimeScale = "0";
        public string Port = "COM1";
        public string TempSV = "40.00";
        public string VcumSV = "0";
        public string TempProgram = "false";
        public string VcumProgram = "false";
        public string GraphForm_WW = "1000";
        public string GraphForm_HH = "700";
        public string GraphForm_Xpos = "330";
        public string GraphForm_Ypos = "10";
        public string TempFile = "";
        public string VcumFile = "";
        public string CyncFile = "";
        public string RecIntervol = "1";
        public string RecFile = "VosHis.TXT";
        /// <summary>
        /// Get_param ends a value at this sequence, which matches the line ending that WriteLine
        /// emits in save.
        /// </summary>
        string ss_NewLine = Environment.NewLine;
        public InitialFile()
        {
            string buff = string.Empty;
            // Without a file every field keeps its default, and no file is created until save is
            // called.
            if (System.IO.File.Exists(ini_fileName))
            {   //INIFILEを読む
                System.IO.StreamReader sr = new System.IO.StreamReader(ini_fileName,
                                                                       System.Text.Encoding.GetEncoding("Shift_JIS"));
                buff = sr.ReadToEnd();
                sr.Close();
                // Each call passes the field's current value as the fallback, so a missing key
                // leaves the default in place.
                MainForm_WW = Get_param(buff, ss_MainForm, ss_WW, MainForm_WW);
                MainForm_HH = Get_param(buff, ss_MainForm, ss_HH, MainForm_HH);
                MainForm_Xpos = Get_param(buff, ss_MainForm, ss_Xpos, MainForm_Xpos);
                MainForm_Ypos = Get_param(buff, ss_MainForm, ss_Ypos, MainForm_Ypos);
                Option = Get_param(buff, ss_MainForm, ss_Option, Option);
                TempOfs = Get_param(buff, ss_MainForm, ss_TempOfs, TempOfs);
                VcumOfs = Get_param(buff, ss_MainForm, ss_VcumOfs, VcumOfs);
                TempScale = Get_param(buff, ss_MainForm, ss_TempScale, TempScale);
                VcumScale = Get_param(buff, ss_MainForm, ss_VcumScale, VcumScale);
                TimeScale = Get_param(buff, ss_MainForm, ss_TimeScale, TimeScale);

                Port = Get_param(buff, ss_CommForm, ss_Port, Port);

                GraphForm_WW = Get_param(buff, ss_GraphicForm, ss_WW, GraphForm_WW);
                GraphForm_HH = Get_param(buff, ss_GraphicForm, ss_HH, GraphForm_HH);
                GraphForm_Xpos = Get_param(buff, ss_GraphicForm, ss_Xpos, GraphForm_Xpos);
                GraphForm_Ypos = Get_param(buff, ss_GraphicForm, ss_Ypos, GraphForm_Ypos);

                TempSV = Get_param(buff, ss_TempForm, ss_TempSV, TempSV);
                TempProgram = Get_param(buff, ss_TempForm, ss_TempProgram, TempProgram);
                TempFile = Get_param(buff, ss_TempForm, ss_TempFileName, TempFile);

                VcumSV = Get_param(buff, ss_VcumForm, ss_VcumSV, VcumSV);
                VcumProgram = Get_param(buff, ss_VcumForm, ss_VcumProgram, VcumProgram);
                VcumFile = Get_param(buff, ss_VcumForm, ss_VcumFileName, VcumFile);

                CyncFile = Get_param(buff, ss_CyncForm, ss_CyncFileName, CyncFile);

                RecIntervol = Get_param(buff, ss_RecForm, ss_RecIntervol, RecIntervol);
                RecFile = Get_param(buff, ss_RecForm, ss_RecFile, RecFile);
            }
        }

        public string Get_param(string buff, string label, string comp, string def)
        {
            // Finds the first occurrence of the section header anywhere in the text. It then finds
            // the first key prefix after it, and then the next line break after that key.
            int Lpos = buff.IndexOf(label);
            if (Lpos < 0)
            {
                return (def);
            }
            // Searching from Lpos + 1 starts just past the first character of the header.
            int Wpos = buff.IndexOf(comp, Lpos + 1);
            if (Wpos < 0)
            {
                return (def);
            }
            int Hpos = buff.IndexOf(ss_NewLine, Wpos + 1);
            // A value on the final line with no line break after it is not found, and the default
            // is returned.
            if (Hpos < 0)
            {
                return (def);
            }
            // Example with Windows line breaks: in "[MainForm]\r\nWidth=340\r\n", Wpos is 12, j is
            // 18 and Hpos is 21. That gives len 3 and the result "340". A key followed directly by
            // a line break yields an empty string.
            int j = Wpos + comp.Length;
            int len = Hpos - j;
            return (buff.Substring(j, len));
        }

        public void save()
        {
            // This is the same code page the constructor reads with, so the file is read back in
            // the encoding it was written in.
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("shift_jis");
            System.IO.StreamWriter sw;
            if (System.IO.File.Exists(ini_fileName))
            {
                // Passing false for append replaces the file's whole content rather than adding to
                // it.
                sw = new System.IO.StreamWriter(ini_fileName, false, enc);
            }
            else
            {
                sw = new System.IO.StreamWriter(ini_fileName, false, enc);
            }
            // Each header is written before its keys, because Get_param only looks for a key after
            // its header.
            sw.WriteLine(ss_MainForm);                      
            sw.WriteLine(ss_WW + MainForm_WW);              
            sw.WriteLine(ss_HH + MainForm_HH);              
            sw.WriteLine(ss_Xpos + MainForm_Xpos);            
            sw.WriteLine(ss_Ypos + MainForm_Ypos);            
            sw.WriteLine(ss_Option + Option);              
            sw.WriteLine(ss_TempOfs + TempOfs);             
            sw.WriteLine(ss_VcumOfs + VcumOfs);             
            sw.WriteLine(ss_TempScale + TempScale);           
            sw.WriteLine(ss_VcumScale + VcumScale);          
            sw.WriteLine(ss_TimeScale + TimeScale);          

            // Width=, Height=, Xpos= and Ypos= are written again here and kept apart only by the
            // header above them. Moving keys out from under their header would make the reader
            // pick up another section's values.
            sw.WriteLine(ss_GraphicForm);                  
            sw.WriteLine(ss_WW + GraphForm_WW);             
            sw.WriteLine(ss_HH + GraphForm_HH);             
            sw.WriteLine(ss_Xpos + GraphForm_Xpos);           
            sw.WriteLine(ss_Ypos + GraphForm_Ypos);           

            sw.WriteLine(ss_CommForm);                      
            sw.WriteLine(ss_Port + Port);                   

            sw.WriteLine(ss_TempForm);                      
            sw.WriteLine(ss_TempSV + TempSV);               
            sw.WriteLine(ss_TempProgram + TempProgram);            
            sw.WriteLine(ss_TempFileName + TempFile);          

            sw.WriteLine(ss_VcumForm);                      
            sw.WriteLine(ss_VcumSV + VcumSV);                     
            sw.WriteLine(ss_VcumProgram + VcumProgram);            
            sw.WriteLine(ss_VcumFileName + VcumFile);          

            sw.WriteLine(ss_CyncForm);                      
            sw.WriteLine(ss_CyncFileName + CyncFile);          

            sw.WriteLine(ss_RecForm);                       
            sw.WriteLine(ss_RecIntervol + RecIntervol);         
            sw.WriteLine(ss_RecFile + RecFile);            

            // Closing flushes the buffered writer, so the file is complete only after this call.
            sw.Close();
        }
    }
}
