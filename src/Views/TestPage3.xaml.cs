/*
 * Handles taps on a content page, either pushing TestPage1 onto the navigation stack or opening a
 * fixed web document.
 */
using System;
using Xamarin.Forms;

namespace NavigationMasterDetail.Views
{
	public partial class TestPage3 : ContentPage
	{
		public TestPage3 ()
		{
			InitializeComponent();
		}

		void OnImageNameTapped(object sender, EventArgs args)
		{
			try
			{
				Navigation.PushAsync(new TestPage1());
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		void OnImageNameTapped2(object sender, EventArgs args)
		{
			try
			{
				// Device.OpenUri hands the address to the platform, which opens it outside the
				// app.
				Device.OpenUri(new Uri("http://www.university.example/download/conference-ebook.pdf"));
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
