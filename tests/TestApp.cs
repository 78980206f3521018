using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ArtGalleryCRM.Forms;
using ArtGalleryCRM.Forms.Views;
using HeadlessPlatform;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xunit;

// Xamarin.Forms keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ArtGalleryCRM.Forms.Tests
{
    /// <summary>Runs the app on the headless platform and does what a user does.</summary>
    public static class TestApp
    {
        public static App Start(string dataFolder = null)
        {
            Environment.SetEnvironmentVariable("ARTGALLERYCRM_DATA", dataFolder ?? Directory.CreateTempSubdirectory().FullName);
            Platform.Init();
            Platform.Log = TextWriter.Null;
            var app = new App();
            Platform.Start(app);
            return app;
        }

        /// <summary>Starts the app, leaves the Welcome page and chooses the menu row with this title.</summary>
        public static T Open<T>(string menuTitle) where T : Page
        {
            var app = Start();
            Find<Button>(app.MainPage).Single(b => b.Text == "Get Started").SendClicked();
            var menu = ((FlyoutPage)app.MainPage).Flyout;
            TapRow(Find<RadListView>(menu).Single(), menuTitle);
            return (T)Shown;
        }

        /// <summary>The page the user sees.</summary>
        public static Page Shown => ((FlyoutPage)Application.Current.MainPage).Detail.Navigation.NavigationStack.Last();

        public static IEnumerable<T> Find<T>(Element root) => root.Descendants().OfType<T>();

        public static IEnumerable<string> Texts(Element root) => Find<Label>(root).Select(l => l.Text).Where(t => t != null);

        public static void Tap(View view)
        {
            foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>())
                tap.SendTapped(view);
        }

        /// <summary>Taps the list's first row that shows this text.</summary>
        public static void TapRow(RadListView list, string text) => Tap(list.Rows.Cast<View>().First(row => Texts(row).Contains(text)));

        public static void Toolbar(Page page, string text) => ((IMenuItemController)page.ToolbarItems.Single(t => t.Text == text)).Activate();

        /// <summary>Types the values into the shown page's form and saves it.</summary>
        public static void FillAndSave(params (string Property, string Text)[] values)
        {
            var page = Shown;
            var form = Find<RadDataForm>(page).Single();
            foreach (var value in values)
                form.Editors[value.Property].Text = value.Text;
            Toolbar(page, "save");
        }
    }
}
