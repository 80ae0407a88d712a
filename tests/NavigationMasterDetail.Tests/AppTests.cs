using System.Reflection;
using NavigationMasterDetail;
using NavigationMasterDetail.Home;
using NavigationMasterDetail.Models;
using NavigationMasterDetail.ViewModels;
using NavigationMasterDetail.Views;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AppTests
{
    /// <summary>
    /// Port 0 lets the system pick a free port, and the address read back after Start becomes the
    /// base; a slash is added because the services append paths straight onto it.
    /// </summary>
    static readonly string ApiUrl = WebApi.Start("http://127.0.0.1:0").Urls.First() + "/";

    // A phone with a newly started app and an empty install record store, signed in to nothing.
    static Phone NewPhone()
    {
        // A fresh HOME gives each phone its own Personal folder, so DataAccess opens a new, empty
        // database file there.
        Environment.SetEnvironmentVariable("HOME", Directory.CreateTempSubdirectory().FullName);
        // Clears App's private static dbUtils by reflection, so that a value left by an earlier
        // test does not carry over into this phone.
        typeof(App).GetField("dbUtils", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Global.WebApiUrl = ApiUrl;
        var phone = new Phone();
        // An empty command only runs the queued startup work and draws the screen; tapping by
        // number needs this first draw, because Show is what fills the element list.
        phone.Do("");
        return phone;
    }

    static Phone SignedIn() => SignIn(NewPhone(), "alice", "alice123");

    /// <summary>
    /// Assumes the login screen numbers the username entry 1, the password entry 2 and the sign-in
    /// button 3.
    /// </summary>
    static Phone SignIn(Phone phone, string user, string password)
    {
        phone.Do("1 " + user);
        phone.Do("2 " + password);
        phone.Do("3");
        return phone;
    }

    [Fact]
    public void StartShowsLoginPageInNavigationPage()
    {
        var phone = NewPhone();
        Assert.IsType<LoginPage>(((NavigationPage)phone.App.MainPage).CurrentPage);
        Assert.Contains("[1] entry Username: alice", phone.Do("1 alice"));
    }

    [Fact]
    public void SignInStoresInstallRecordFillsGlobalsAndOpensMainPage()
    {
        var phone = SignedIn();
        Assert.IsType<MainPage>(phone.App.MainPage.Navigation.ModalStack.Single());
        var record = App.DAUtil.GetAllAppTable().Single();
        Assert.Equal((1, 2), (record.id, record.appver));
        Assert.Matches("^WelsatorApp[0-9]{6}$", record.appid);
        Assert.Equal(Global.myAppDetails.item_mynum, record.mynum);
        Assert.Equal(new[] { "alice", "Staff", "Alice Jones", "Computing", "alice@university.example", "Welsator", "2" },
            new[] { Global.UserLoginDetails.u_Userid, Global.UserLoginDetails.u_Usertype, Global.UserLoginDetails.u_Name,
                Global.UserLoginDetails.u_Dept, Global.UserLoginDetails.u_Email, Global.UserLoginDetails.u_app_name,
                Global.UserLoginDetails.u_curr_version });
        Assert.Equal(("1", "1", "Active"), (Global.myAppMenu.mnu_main, Global.myAppMenu.mnu_sub, Global.myAppMenu.mnu_status));
    }

    [Fact]
    public void SecondSignInKeepsAppidAndAppverAndStoresNewMynum()
    {
        var phone = SignedIn();
        var first = App.DAUtil.GetAllAppTable().Single();
        phone.Do("4");
        SignIn(phone, "bob", "bob123");
        // Single shows that the second sign-in updated the one stored record rather than adding a
        // row.
        var second = App.DAUtil.GetAllAppTable().Single();
        Assert.Equal("bob", Global.UserLoginDetails.u_Userid);
        Assert.Equal((first.appid, first.appver), (second.appid, second.appver));
        Assert.NotEqual(first.mynum, second.mynum);
        Assert.Equal(Global.myAppDetails.item_mynum, second.mynum);
    }

    [Fact]
    public void RefusedSignInShowsAlertAndOpensNothing()
    {
        var phone = NewPhone();
        phone.Do("1 alice");
        phone.Do("2 wrong");
        Assert.Contains("ALERT Welsator: Invalid Username or Password", phone.Do("3"));
        Assert.Empty(phone.App.MainPage.Navigation.ModalStack);
    }

    [Fact]
    public void WifiScanAlertsRoomOfStrongestKnownAccessPointOnly()
    {
        var phone = NewPhone();
        // The BSSIDs are lower case yet still match, and the stronger -40 reading picks Library
        // over Lecture Hall A.
        Assert.Contains("ALERT My Location: Currently in Library", phone.Do("wifi 02:1a:2b:00:00:01 -70 02:1a:2b:00:00:02 -40"));
        // Here the strongest reading, -40, comes from an unknown access point, so no room is found
        // and no alert follows, even though the weaker reading is known.
        Assert.DoesNotContain("ALERT", phone.Do("wifi 02:1A:2B:00:00:01 -70 02:00:00:00:00:99 -40"));
    }

    [Fact]
    public void PageButtonsOpenTheirPages()
    {
        Assert.Contains("== LoginPage", NewPhone().Do("4"));
        Assert.Contains("== HomePage1", NewPhone().Do("5"));
        Assert.Contains("== HomePage2", NewPhone().Do("6"));
    }

    [Fact]
    public void MainPageTabsShowMenuConferenceAndVersion()
    {
        var phone = SignedIn();
        Assert.Contains("[1] tab Menu (current)", phone.Do("1"));
        Assert.Contains("== TestPage3", phone.Do("2"));
        Assert.Contains("== Versionupdate", phone.Do("3"));
    }

    [Fact]
    public void MenuRowOpensMainPageAndLogoutOpensFreshMenu()
    {
        var phone = SignedIn();
        phone.Do("7");
        var stack = phone.App.MainPage.Navigation.ModalStack;
        // Tapping the menu row is expected to push a second MainPage modally rather than replace
        // the first.
        Assert.Equal(2, stack.OfType<MainPage>().Count());
        var view = (myMainView)((MainPage)stack[0]).Children[0];
        // The tapped row's selection is expected to be cleared on the first MainPage's menu list.
        Assert.Null(((StackLayout)view.Content).Children.OfType<ListView>().First().SelectedItem);
        phone.Do("8");
        Assert.IsType<myMainView>(((NavigationPage)stack.Last()).CurrentPage);
    }

    [Fact]
    public void ConferenceImagesOpenEbookAndTestPage1()
    {
        var phone = SignedIn();
        phone.Do("2");
        Assert.Contains("OPEN http://www.university.example/download/conference-ebook.pdf", phone.Do("5"));
        Assert.Contains("== TestPage1", phone.Do("4"));
    }

    [Fact]
    public void UpdateVersionOpensDownloadUrlFromSignIn()
    {
        var phone = SignedIn();
        phone.Do("3");
        Assert.Contains("OPEN http://www.university.example/download/welsator.apk", phone.Do("4"));
    }

    /// <summary>
    /// Subclass used to check that SetProperty calls onChanged only when the value really changes.
    /// </summary>
    class Model : ViewModelBase
    {
        public int Changes;
        string name;
        public string Name { set { SetProperty(ref name, value, onChanged: () => Changes++); } }
    }

    [Fact]
    public void ViewModelsNotifyOncePerRealChange()
    {
        var names = new List<string>();
        var details = new DetailsViewModel();
        var model = new Model();
        details.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
        model.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
        // Each chained assignment sets the same value twice; the second set must raise no event,
        // so each name appears once in the expected list.
        details.Forename = details.Forename = "Ann";
        details.Surname = details.Surname = "Lee";
        model.Name = model.Name = "Ann";
        model.IsBusy = model.IsBusy = true;
        Assert.Equal(new[] { "Forename", "Surname", "Name", "IsBusy" }, names);
        Assert.Equal(1, model.Changes);
    }
}
