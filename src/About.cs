/*
 * Shows the program's name and the version number read from the running assembly.
 */
namespace BarcodeSwitch_Ini_Generator
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            lblVersion.Text = "Version " + typeof(About).Assembly.GetName().Version;
        }
    }
}
