// A stand-in for Visual Studio: starts it on the file named on the command line.
using System;
using System.Windows.Forms;

namespace VisualStudio
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new Host(args[0]).Editor);
        }
    }
}
