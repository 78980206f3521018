/*
 * Builds the app's shared services and its first page: the brand manager, the SQLite data store in
 * its data folder, and the welcome page shown at start.
 */
using ArtGalleryCRM.Forms.Services;
using ArtGalleryCRM.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArtGalleryCRM.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            BrandManager = new BrandManager();
            // Static, so view models reach it as App.DataStore; it is made before MainPage, so any
            // page built from here on finds it set.
            DataStore = new DataStore(DataStore.DataFolder);
            MainPage = new WelcomePage();
        }

        public static BrandManager BrandManager { get; private set; }

        /// <summary>The store that every view model reads and writes.</summary>
        public static DataStore DataStore { get; private set; }
    }
}
