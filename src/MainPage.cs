/*
 * Builds a three-tab screen; only the Conference tab sits in a NavigationPage, which gives its
 * page a stack to push onto.
 */
using NavigationMasterDetail.Views;
using Xamarin.Forms;

namespace NavigationMasterDetail
{
    public class MainPage : TabbedPage
    {
        public MainPage()
        {
            Children.Add(new myMainView { Title = "Menu" });
            Children.Add(new NavigationPage(new TestPage3()) { Title = "Conference" });
            Children.Add(new Versionupdate { Title = "Version" });
        }
    }
}
