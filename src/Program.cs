using System;

namespace MiveTix
{
    static class Program
    {
        /// <summary>
        /// The program's start: the clipboard the window uses needs a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            MiveTixWindow.Run();
        }
    }
}
