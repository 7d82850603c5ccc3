/*
 * Code-behind for the app shell; it only loads the XAML content.
 */
using SelbeNix.Views;

namespace SelbeNix
{
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            InitializeComponent();
        }
    }
}
