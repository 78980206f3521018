using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ArtGalleryCRM.Forms.Interfaces;
using ArtGalleryCRM.Forms.Models;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.ViewModels
{
    /// <summary>A page's form for one of the store's items: "save" has the page commit its form, and a valid
    /// form is saved to the store and closes the page; the user is told which values are wrong.</summary>
    public abstract class EditViewModelBase<T> : PageViewModelBase where T : ModelBase
    {
        protected EditViewModelBase()
        {
            ToolbarCommand = new Command<string>(command => { if (command == "save") DataFormView.CommitChanges(); });
            FormValidationCompleteCommand = new Command<FormValidationCompletedEventArgs>(OnFormValidationCompleted);
        }

        public IDataFormView DataFormView { get; set; }

        public ICommand ToolbarCommand { get; }

        public ICommand FormValidationCompleteCommand { get; }

        protected abstract T Item { get; }

        /// <summary>The values wrong beyond those the form could not read.</summary>
        protected virtual IEnumerable<string> FindInvalidValues() => Enumerable.Empty<string>();

        protected virtual void Save() => App.DataStore.Save(Item);

        async void OnFormValidationCompleted(FormValidationCompletedEventArgs e)
        {
            var invalid = e.InvalidProperties.Concat(FindInvalidValues()).ToList();
            if (invalid.Count > 0)
            {
                await ShowMessageAsync("Not saved", "Please correct: " + string.Join(", ", invalid));
                return;
            }
            Save();
            await Navigation.PopAsync();
        }
    }
}
