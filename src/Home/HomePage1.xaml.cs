/*
 * Page with three buttons, each opening a page modally inside a new NavigationPage: the login
 * page, a fresh copy of this page, or the second home page.
 */
using System;

using Xamarin.Forms;

namespace NavigationMasterDetail.Home
{
    public partial class HomePage1 : ContentPage
    {
        public HomePage1()
        {
            InitializeComponent();
        }

        async void Onclick(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new NavigationPage(new LoginPage()));
        }
        async void Onclick2(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new NavigationPage(new HomePage1()));

        }

        async void Onclick3(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new NavigationPage(new HomePage2()));

        }
    }
}
