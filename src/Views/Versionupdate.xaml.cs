/*
 * Page whose button opens the address stored at login in Global.UserLoginDetails.u_app_url, taken
 * from the tenth entry of the values list.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NavigationMasterDetail.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Versionupdate : ContentPage
    {
        public Versionupdate()
        {
            InitializeComponent();
        }
        public void OnEditClicked2(object sender, EventArgs args)
        {
            Device.OpenUri(new System.Uri(Global.UserLoginDetails.u_app_url));
        }
    }
}
