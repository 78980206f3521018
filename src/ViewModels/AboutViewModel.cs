/*
 * View model of the About page. It holds fixed texts about the app and the control library, and a
 * command that opens a web page, chosen by key, on the device.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.ViewModels
{
    public class AboutViewModel : PageViewModelBase
    {
        /// <summary>
        /// The keys are the command parameters the page passes, and each key maps to the address
        /// that gets opened.
        /// </summary>
        static readonly Dictionary<string, string> WebPages = new Dictionary<string, string>
        {
            ["ProductPage"] = "https://www.telerik.com/xamarin-ui",
            ["ReleaseHistoryPage"] = "https://www.telerik.com/support/whats-new/xamarin-ui/release-history",
            ["DocumentationPage"] = "https://docs.telerik.com/devtools/xamarin/introduction",
            ["GitHubDemosPage"] = "https://github.com/telerik"
        };

        public AboutViewModel()
        {
            Title = "About";
            // A key that is not in the dictionary makes the lookup throw KeyNotFoundException.
            OpenWebCommand = new Command<string>(page => Device.OpenUri(new Uri(WebPages[page])));
        }

        public string AppName => "Art Gallery CRM";

        public string TelerikDescription => "Telerik UI for Xamarin is a library of native UI controls for Xamarin.Forms: lists, grids, forms, calendars, charts and chat.";

        public string AppDescription => "Art Gallery CRM lets a gallery's staff keep their customers, products, orders and employees, follow shipping on a calendar and ask the support bot for help.";

        public ICommand OpenWebCommand { get; }
    }
}
