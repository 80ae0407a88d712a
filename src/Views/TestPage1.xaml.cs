/*
 * Code-behind that only loads the page's XAML layout through InitializeComponent.
 */
using Xamarin.Forms;

namespace NavigationMasterDetail.Views
{
    public partial class TestPage1 : ContentPage
    {
        public TestPage1()
        {
            InitializeComponent();
        }
    }
}
