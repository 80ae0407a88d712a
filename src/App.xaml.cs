/*
 * Starts the app on a login page inside a navigation stack, exposes one lazily created DataAccess
 * shared by all callers, and on start subscribes to Wi-Fi signal strength changes. Each change
 * looks up the strongest signal through RoomLocator and, if an access point matches, shows its
 * room name in an alert.
 */
using System;

using Plugin.WifiInfo;
using Plugin.WifiInfo.Abstractions;
using Xamarin.Forms;
using NavigationMasterDetail.Models;
using NavigationMasterDetail.Home;

namespace NavigationMasterDetail
{
    public partial class App : Application
    {
        /// <summary>
        /// Backing field for DAUtil; it stays null until the property is first read.
        /// </summary>
        static DataAccess dbUtils;

        public App()
        {
            InitializeComponent();

			MainPage = new NavigationPage(new LoginPage());
        }
        //Method to get the access to the database
        public static DataAccess DAUtil
        {
            get
            {
                // Created on the first read only, so every later read returns the same instance.
                if (dbUtils == null)
                {
                    dbUtils = new DataAccess();
                }

                return dbUtils;
            }
        }
       

        protected override void OnStart()
        {
			// Handle when your app starts
			try
			{
				// The catch only covers attaching the handler; code inside the handler runs later,
				// outside this try.
				CrossWifiInfo.Current.SignalStrengthChanged += (sender, args) =>
				{
					AccessPoint SelectedAccessPoint = new RoomLocator().GetMyAccessPointDetails(CrossWifiInfo.Current.BestSignal);

					// When no access point matches the best signal, nothing is shown.
					if (SelectedAccessPoint != null)
					{
						MainPage.DisplayAlert("My Location", "Currently in " + SelectedAccessPoint.RoomName, "OK");
					}
				};
			}
			catch (Exception ex)
			{
				MainPage.DisplayAlert("My Location", ex.Message, "OK");
			}

        }
        protected override void OnSleep()
        {
			// Handle when your app sleeps
        }

        protected override void OnResume()
        {
			// Handle when your app resumes
        }

    }
}
