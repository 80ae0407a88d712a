/*
 * Offers the same three modal jumps as the first home page: login, the first home page, or a new
 * copy of this one, each inside its own NavigationPage.
 */
using System;

using Xamarin.Forms;

namespace NavigationMasterDetail.Home
{
    public partial class HomePage2 : ContentPage
    {
        public HomePage2()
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
            // Each press stacks another modal page on top; nothing is popped first.
            await Navigation.PushModalAsync(new NavigationPage(new HomePage2()));

        }
    }
}
