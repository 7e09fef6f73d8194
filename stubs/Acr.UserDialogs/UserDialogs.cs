// Stand-in for the Acr.UserDialogs library (not served by NuGet here): the loading indicator only.
// The host sets Instance to its own dialogs, as the library's Init does on a phone.
namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void ShowLoading(string title = null);

        void HideLoading();
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; }
    }
}
