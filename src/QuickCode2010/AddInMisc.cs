/*
 * Gives the quickcode file's path in the user's roaming application data folder: QuickCodes.xml
 * inside a "QuickCode2010" folder. The path is rebuilt on each read.
 */
using System;
using System.IO;
using Microsoft.Win32;

using EnvDTE;
using EnvDTE80;

namespace QuickCode2010
{
    public partial class AddIn
    {
        /// <summary>The quickcodes file, QuickCode2010/QuickCodes.xml in the user's application data</summary>
        public string QuickCodeFileName
        {
            get
            {
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "QuickCode2010"), "QuickCodes.xml");
            }
        }
    }
}
