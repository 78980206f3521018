/*
 * Runs the chat with the support bot. The constructor starts the conversation and adds the bot's
 * greeting. Every message by Me that is added to ConversationItems is sent to the bot, which shows
 * as typing until its replies are appended. The bot's own messages also raise the change handler
 * but are skipped there.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using ArtGalleryCRM.Forms.ViewModels.BotFramework;
using Telerik.XamarinForms.ConversationalUI;

namespace ArtGalleryCRM.Forms.ViewModels
{
    /// <summary>The chat with the support bot: what the user sends goes to the bot, and its answers come back.</summary>
    public class SupportViewModel : PageViewModelBase
    {
        readonly Author bot = new Author { Name = "Support Bot" };
        readonly SupportBotConversation conversation;

        public SupportViewModel()
        {
            Title = "Support";
            Me = new Author { Name = App.BrandManager.ApplicationUser.Name };
            conversation = new SupportBotConversation(Me.Name);
            // Subscribed before the greeting is added, so the handler also sees the greeting,
            // which it ignores as not Me's.
            ConversationItems.CollectionChanged += OnConversationItemsChanged;
            StartConversation();
        }

        /// <summary>The user, as the chat's author; the chat gives its avatar from the BrandManager.</summary>
        public Author Me { get; }

        public ObservableCollection<ChatItem> ConversationItems { get; } = new ObservableCollection<ChatItem>();

        public ObservableCollection<Author> TypingAuthors { get; } = new ObservableCollection<Author>();

        /// <summary>
        /// Returns to the constructor at the first await, so the view model exists before the
        /// greeting arrives. IsBusy stays true until then.
        /// </summary>
        async void StartConversation()
        {
            IsBusyMessage = "Connecting to support...";
            IsBusy = true;
            foreach (var text in await conversation.StartAsync())
                ConversationItems.Add(new TextMessage { Author = bot, Text = text });
            IsBusy = false;
        }

        async void OnConversationItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only a message whose Author is this same Me instance is sent. The replies added
            // below raise this handler again and stop here.
            var message = e.NewItems?.OfType<TextMessage>().FirstOrDefault(m => m.Author == Me);
            if (message == null)
                return;
            TypingAuthors.Add(bot);
            var replies = await conversation.SendAsync(message.Text);
            TypingAuthors.Remove(bot);
            foreach (var text in replies)
                ConversationItems.Add(new TextMessage { Author = bot, Text = text });
        }
    }
}
