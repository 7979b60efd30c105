/*
 * Starts the application by running Form1 as the main window until it closes.
 */
using System.Windows.Forms;

namespace DeviceApplication14
{
    class Program
    {
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
