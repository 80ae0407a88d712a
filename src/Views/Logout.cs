/*
 * An empty content page with no content or behaviour of its own.
 */
using Xamarin.Forms;

namespace NavigationMasterDetail.Views
{
    public class Logout : ContentPage
    {
    }
}
