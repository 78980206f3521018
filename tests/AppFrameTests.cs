/*
 * Exercises the app shell end to end through the TestApp helpers. The app starts on the welcome
 * page, where the slide view is stepped and Get Started swaps the main page for the flyout root
 * showing the customers page. Opening About from the menu must highlight only that row. Tapping
 * one of its links must reach the platform's open-address call.
 */
using System;
using System.Linq;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.Views;
using ArtGalleryCRM.Forms.Views.CustomerPages;
using HeadlessPlatform;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xunit;
using static ArtGalleryCRM.Forms.Tests.TestApp;

namespace ArtGalleryCRM.Forms.Tests
{
    public class AppFrameTests
    {
        [Fact]
        public void StartsOnWelcomeWithItsCardsAndGetStartedOpensTheFirstMenuPage()
        {
            var app = Start();

            var welcome = Assert.IsType<WelcomePage>(app.MainPage);
            var slides = Find<RadSlideView>(welcome).Single();
            Assert.Contains("Customers", Texts(slides));
            // By the slide view's Move, stepping back from index 0 reaches the last card only when
            // infinite scrolling is on; otherwise the index stays at 0 and Support would not show.
            slides.MoveToPrevious();
            Assert.Contains("Support", Texts(slides));

            Find<Button>(welcome).Single(b => b.Text == "Get Started").SendClicked();
            Assert.IsType<RootPage>(app.MainPage);
            Assert.IsType<CustomersPage>(Shown);
        }

        [Fact]
        public void TappingAMenuRowShowsItsPageAndMarksOnlyThatRow()
        {
            var about = Open<AboutPage>("About");

            Assert.Equal("About", about.Title);
            var menu = (RootPageMaster)((FlyoutPage)Application.Current.MainPage).Flyout;
            var rows = menu.ListView.Rows.Cast<StackLayout>().ToList();
            // The selected row is the only one whose background is not transparent.
            Assert.Single(rows, r => r.BackgroundColor != Color.Transparent);
            Assert.Contains("About", Texts(rows.Single(r => r.BackgroundColor != Color.Transparent)));
        }

        [Fact]
        public void AnAboutLinkOpensItsAddress()
        {
            var about = Open<AboutPage>("About");

            Tap(Find<Label>(about).Single(l => l.Text == "Documentation →"));

            // Exactly one address must have been opened; only its host is checked.
            Assert.Equal("docs.telerik.com", Assert.Single(Platform.OpenedUris).Host);
        }
    }
}
