/*
 * Runs the main dialog in a message loop until that dialog closes.
 */
namespace BarcodeSwitch_Ini_Generator
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainDialog());
        }
    }
}
