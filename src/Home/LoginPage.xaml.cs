/*
 * Signs a user in. Before calling the login service, it makes sure one app settings row exists in
 * local storage, either creating it or giving it a new random number, and copies that row into
 * Global.myAppDetails. The access token that comes back is used to fetch a values list, whose
 * entries fill the user details and menu fields in Global by position. After that the main page
 * opens modally, and failures show up as alerts. The same three navigation buttons as on the home
 * pages are handled here too.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using NavigationMasterDetail.ViewModels;
using NavigationMasterDetail.Models;
using NavigationMasterDetail.Home;
using NavigationMasterDetail.Services;

namespace NavigationMasterDetail.Home
{
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();
        }

        async void Handle_Clicked(object sender, System.EventArgs e)
        {
            // A refused sign-in shows the invalid username or password alert; any other failure in
            // this block, from storage, the network or the values list, shows its own message.
            try
            {

                // On first run the row is created with version 2 and an app id ending in a
                // six-digit random number, then read back into Global.
                if (App.DAUtil.myTableExist() == false)
                {
                    AppTable dataTable = new AppTable
                    {
                        id = 1,
                        appver = 2,
                        appid = "WelsatorApp" + GetRndNumber(),
                        mynum = GetRndNumber().ToString()
                    };

                    App.DAUtil.SaveAppTable(dataTable);
                    GetData();
                }
                else
                {

                    // This must run before the edit below, which copies appver and appid from
                    // Global so the stored row keeps them and only mynum changes.
                    GetData();

                    var mynum = GetRndNumber().ToString();

                    AppTable dataTable = new AppTable
                    {
                        id = 1,
                        appver = Global.myAppDetails.item_appver,
                        appid = Global.myAppDetails.item_appid,
                        mynum = mynum
                    };

                    App.DAUtil.EditAppTable(dataTable);

                    Global.myAppDetails.item_mynum = mynum;
                }


                LoginService _loginService = new LoginService();
                Global.UserLoginDetails._accessToken = await _loginService.Login(username.Text, password.Text);

                ValuesService _selectValues = new ValuesService();
                IEnumerable<string> valuesList = await _selectValues.GetValuesStart(Global.UserLoginDetails._accessToken, "values/1");
                // Indexes 0 to 9 are read below, so the list needs at least ten entries; a shorter
                // list throws, and the general catch shows that message.
                List<string> itemlist = valuesList.ToList();

                Global.UserLoginDetails.u_Userid = Global.UserLoginDetails._accessToken.Username.ToString();
                Global.UserLoginDetails.u_Usertype = itemlist[0];
                Global.UserLoginDetails.u_Name = itemlist[1];
                Global.UserLoginDetails.u_Dept = itemlist[2];
                Global.UserLoginDetails.u_Email = itemlist[3];
                Global.UserLoginDetails.u_app_name = itemlist[7];
                Global.UserLoginDetails.u_curr_version = itemlist[8];
                Global.UserLoginDetails.u_app_url = itemlist[9];

                Global.myAppMenu.mnu_main = itemlist[4];
                Global.myAppMenu.mnu_sub = itemlist[5];
                Global.myAppMenu.mnu_status = itemlist[6];


                // MainPage is pushed without a NavigationPage wrapper, unlike in the button
                // handlers.
                await Navigation.PushModalAsync(new MainPage());



            }
            catch (UnauthorizedAccessException)
            {

                await this.DisplayAlert(Global.AppName, "Invalid Username or Password", "OK");

            }
            catch (Exception ex)
            {
                await this.DisplayAlert(Global.AppName, ex.Message, "OK");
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

        // One generator for every call: new ones made in quick succession can share a time seed.
        static readonly Random rndNum = new Random();

        private int GetRndNumber()
        {

            // The upper bound is exclusive, so results run from 100000 to 999998 and always have
            // six digits.
            return rndNum.Next(100000, 999999);

        }

        private void GetData()
        {
            // Every row is copied over the same Global fields, so the last row returned wins; with
            // no rows, Global keeps its previous values.
            foreach (var item in App.DAUtil.GetAllAppTable())
            {

                Global.myAppDetails.item_id = item.id;
                Global.myAppDetails.item_appver = item.appver;
                Global.myAppDetails.item_appid = item.appid;
                Global.myAppDetails.item_mynum = item.mynum;


            }
        }
    }
}
