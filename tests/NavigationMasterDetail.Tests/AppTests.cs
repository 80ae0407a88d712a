using System.Reflection;
using NavigationMasterDetail;
using NavigationMasterDetail.Home;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AppTests
{
    static readonly string ApiUrl = WebApi.Start("http://127.0.0.1:0").Urls.First() + "/";

    // A phone with a newly started app and an empty install record store, signed in to nothing.
    static Phone NewPhone()
    {
        Environment.SetEnvironmentVariable("HOME", Directory.CreateTempSubdirectory().FullName);
        typeof(App).GetField("dbUtils", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Global.WebApiUrl = ApiUrl;
        var phone = new Phone();
        phone.Do("");
        return phone;
    }

    static Phone SignedIn()
    {
        var phone = NewPhone();
        phone.Do("1 alice");
        phone.Do("2 alice123");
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
}
