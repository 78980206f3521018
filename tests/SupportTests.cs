/*
 * Drives the support chat: a sent message, the bot's delayed answer and typing indicator, an empty
 * message, and the styles chosen for runs of messages by one author. OpenChat waits until the
 * greeting is the single item, so each test starts from it. Alignment and bubble shape are checked
 * by comparing views' styles with the page's resources.
 */
using System.Linq;
using ArtGalleryCRM.Forms.Views;
using HeadlessPlatform;
using Telerik.XamarinForms.ConversationalUI;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xunit;
using static ArtGalleryCRM.Forms.Tests.TestApp;

namespace ArtGalleryCRM.Forms.Tests
{
    public class SupportTests
    {
        static (SupportPage Page, RadChat Chat) OpenChat()
        {
            var page = Open<SupportPage>("Support");
            var chat = Find<RadChat>(page).Single();
            // The greeting arrives later, so the test runs the platform until it is there.
            Platform.RunUntil(() => chat.ItemsSource.Count == 1);
            return (page, chat);
        }

        static void Send(RadChat chat, string text)
        {
            chat.Input.Text = text;
            Find<Button>(chat).Single(b => b.Text == "Send").SendClicked();
        }

        [Fact]
        public void ASentMessageShowsAsTheUsersAndTheBotsAnswerFollows()
        {
            var (page, chat) = OpenChat();
            Assert.Same(page.FindByName<object>("ViewModel"), page.BindingContext);
            var items = chat.ItemsSource.Cast<TextMessage>().ToList();
            Assert.Equal("Support Bot", Assert.Single(items).Author.Name);

            Send(chat, "Do you ship to Norway?");
            // Right after sending, the bot is listed as typing; the list is empty again once its
            // answer has arrived.
            Assert.Equal("Support Bot", chat.TypingIndicator.ItemsSource.Cast<Author>().Single().Name);
            Platform.RunUntil(() => chat.ItemsSource.Count == 3);

            items = chat.ItemsSource.Cast<TextMessage>().ToList();
            Assert.Equal(3, items.Count);
            // The sent message uses the chat's own Author object, not a copy.
            Assert.Same(chat.Author, items[1].Author);
            Assert.Equal("Do you ship to Norway?", items[1].Text);
            Assert.Equal("Support Bot", items[2].Author.Name);
            // The bot's answer quotes the question.
            Assert.Contains("Do you ship to Norway?", items[2].Text);
            var views = chat.Messages.Cast<Grid>().ToList();
            // The user's messages align right and the bot's left.
            Assert.Equal(page.Resources["RightAlignedGridStyle"], views[1].Style);
            Assert.Equal(page.Resources["LeftAlignedGridStyle"], views[2].Style);
            Assert.Equal("https://artgallerycrm.example/images/staff-avatar.png", ((UriImageSource)Find<Image>(views[1]).Single().Source).Uri.ToString());
            Assert.Equal("chatbot.example", ((UriImageSource)Find<Image>(views[2]).Single().Source).Uri.Host);
            Assert.Empty(chat.TypingIndicator.ItemsSource.Cast<object>());
        }

        [Fact]
        public void AnEmptyMessageSendsNothing()
        {
            var (page, chat) = OpenChat();

            // Whitespace alone counts as empty.
            Send(chat, "  ");

            Assert.Single(chat.ItemsSource);
        }

        [Fact]
        public void MessagesInARowByOneAuthorTakeTheFirstMiddleAndLastTemplatesAndALoneOneTheSingle()
        {
            var (page, chat) = OpenChat();
            var me = chat.Author;

            // Added straight to ItemsSource, skipping the Send button, so the bot gives no answer.
            foreach (var text in new[] { "one", "two", "three" })
                chat.ItemsSource.Add(new TextMessage { Author = me, Text = text });

            var views = chat.Messages.Cast<Grid>().ToList();
            var containers = views.Select(v => Find<RadBorder>(v).Single().Style).ToList();
            var resources = page.Resources;
            Assert.Equal(resources["LeftAlignedGridStyle"], views[0].Style);
            Assert.Equal(resources["SingleIncomingMessageContainerStyle"], containers[0]);
            Assert.All(views.Skip(1), v => Assert.Equal(resources["RightAlignedGridStyle"], v.Style));
            // Three messages in a row by one author take the first, middle and last containers,
            // and the greeting, alone in its run, takes the single one.
            Assert.Equal(new[] { resources["FirstMessageContainerStyle"], resources["MiddleMessageContainerStyle"], resources["LastMessageContainerStyle"] }, containers.Skip(1));
        }
    }
}
