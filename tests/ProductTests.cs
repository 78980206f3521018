/*
 * Covers the products page: case-insensitive search, the detail page, adding and editing through
 * the form, and setting a photo through a prompt. Answers to prompts and shown dialogs pass
 * through the Platform class, so tests queue answers before acting and read dialogs after.
 */
using System.Linq;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.Views.ProductPages;
using HeadlessPlatform;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xunit;
using static ArtGalleryCRM.Forms.Tests.TestApp;

namespace ArtGalleryCRM.Forms.Tests
{
    public class ProductTests
    {
        [Fact]
        public void SearchNarrowsTheListAndAnEmptySearchRestoresIt()
        {
            var page = Open<ProductsPage>("Products");
            var list = Find<RadListView>(page).Single();
            var search = Find<RadEntry>(page).Single();

            // Upper case still matches, so the search ignores case.
            search.Text = "BRONZE";
            Assert.Equal("Bronze Heron", ((Product)list.Rows.Cast<View>().Single().BindingContext).Title);

            // An empty string, like a null one on the employees page, restores all 6 products.
            search.Text = "";
            Assert.Equal(6, list.Rows.Cast<object>().Count());
        }

        [Fact]
        public void TheProductsPageShowsTheTappedProduct()
        {
            TapRow(Find<RadListView>(Open<ProductsPage>("Products")).Single(), "Marble Torso");

            var page = Assert.IsType<ProductDetailPage>(Shown);
            Assert.Equal("Marble Torso", page.Title);
            Assert.Contains("A small sculpture carved from white marble.", Texts(page));
            Assert.Contains("In Stock: 1", Texts(page));
        }

        [Fact]
        public void ANewProductSavedThroughTheFormIsInTheStoreAndTheList()
        {
            var page = Open<ProductsPage>("Products");

            Toolbar(page, "add");
            FillAndSave(("Title", "Quiet Lake"), ("Price", "300"), ("InventoryCount", "4"));

            Assert.Same(page, Shown);
            Assert.Contains(App.DataStore.GetAll<Product>(), p => p.Title == "Quiet Lake" && p.Price == 300 && p.InventoryCount == 4);
            Assert.Contains(Find<RadListView>(page).Single().Rows.Cast<View>(), row => Texts(row).Contains("Quiet Lake"));
        }

        [Fact]
        public void APriceThatIsNotANumberSavesNothingAndTellsTheUser()
        {
            TapRow(Find<RadListView>(Open<ProductsPage>("Products")).Single(), "City Lights");
            Toolbar(Shown, "edit");
            var editPage = Shown;

            // The title is valid but the price is not, so the whole edit is rejected, the form
            // stays open and the dialog names the Price field.
            FillAndSave(("Title", "City Lights at Night"), ("Price", "cheap"));

            Assert.Same(editPage, Shown);
            Assert.Contains("Price", Platform.Dialogs.Single());
            Assert.DoesNotContain(App.DataStore.GetAll<Product>(), p => p.Title == "City Lights at Night");
        }

        [Fact]
        public void APhotoAddressGivenAtThePromptBecomesTheProductsPhoto()
        {
            Toolbar(Open<ProductsPage>("Products"), "add");
            var page = Shown;

            // Queued before the click so the answer is waiting when the photo button's prompt asks
            // for an address.
            Platform.Answers.Enqueue("https://artgallerycrm.example/photos/new.jpg");
            Find<RadButton>(page).Single().SendClicked();

            var photo = (UriImageSource)Find<FFImageLoading.Forms.CachedImage>(page).Single().Source;
            Assert.Equal("https://artgallerycrm.example/photos/new.jpg", photo.Uri.ToString());
        }
    }
}
