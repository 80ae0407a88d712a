/*
 * Page that binds to itself, offering a one-item list, a Logout menu entry and three buttons that
 * each push a new page modally inside its own navigation stack. Tapping a list item pushes
 * MainPage modally and then clears the selection. Choosing the Logout menu entry pushes a fresh
 * myMainView rather than a login page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NavigationMasterDetail.Home;
using NavigationMasterDetail.MenuItems;
using Xamarin.Forms;
using NavigationMasterDetail.Views;

namespace NavigationMasterDetail
{
    public partial class myMainView : ContentPage
    {
        public ObservableCollection<string> Items { get; set; }
        public List<MasterPageItem> menuList { get; set; }

		public myMainView()
        {
            InitializeComponent();
            Items = new ObservableCollection<string> { "Home" };
            menuList = new List<MasterPageItem> { new MasterPageItem { Title = "Logout", TargetType = typeof(Logout) } };
            // Bindings on the page resolve against its own Items and menuList properties.
            BindingContext = this;
        }

        void OnMenuItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
			
			// The cast assumes every selected item is a MasterPageItem, and any TargetType whose
			// simple name is Logout matches.
			if (((MasterPageItem)e.SelectedItem).TargetType.Name == "Logout")
			{
				Navigation.PushModalAsync(new NavigationPage(new myMainView()));
			}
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

		async void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
		{
			// Taps without an item are ignored.
			if (e.Item == null)
				return;
			await Navigation.PushModalAsync(new MainPage());


			((ListView)sender).SelectedItem = null;
		}
    }
}
