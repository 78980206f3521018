// Stand-in for Telerik UI for Xamarin's conversational UI (RadChat and its parts), which NuGet does
// not serve: a chat view that shows each message through its template selector and sends what is typed.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using Telerik.XamarinForms.ConversationalUI.View;
using Xamarin.Forms;

namespace Telerik.XamarinForms.ConversationalUI
{
    public enum AuthorSide
    {
        Incoming,
        Outgoing
    }

    public class Author
    {
        public string Name { get; set; }

        public object Avatar { get; set; }
    }

    public class ChatItem
    {
        public Author Author { get; set; }
    }

    public class TextMessage : ChatItem
    {
        public string Text { get; set; }
    }

    /// <summary>How a chat shows its conversation: the converter that gives each author's avatar for its side.</summary>
    public class ConversationOptions
    {
        public SideConverter UserAvatarConverter { get; set; }
    }

    /// <summary>Picks a message's template: outgoing when its author is the chat's, single, first, middle or last by its neighbours' authors.</summary>
    public class ChatItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate IncomingSingleTextMessageTemplate { get; set; }
        public DataTemplate IncomingFirstTextMessageTemplate { get; set; }
        public DataTemplate IncomingMiddleTextMessageTemplate { get; set; }
        public DataTemplate IncomingLastTextMessageTemplate { get; set; }
        public DataTemplate OutgoingSingleTextMessageTemplate { get; set; }
        public DataTemplate OutgoingFirstTextMessageTemplate { get; set; }
        public DataTemplate OutgoingMiddleTextMessageTemplate { get; set; }
        public DataTemplate OutgoingLastTextMessageTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var chat = (RadChat)container;
            var messages = chat.ItemsSource.Cast<ChatItem>().ToList();
            var message = (ChatItem)item;
            int index = messages.IndexOf(message);
            bool afterSame = index > 0 && messages[index - 1].Author == message.Author;
            bool beforeSame = index >= 0 && index < messages.Count - 1 && messages[index + 1].Author == message.Author;
            bool outgoing = message.Author == chat.Author;
            if (afterSame && beforeSame)
                return outgoing ? OutgoingMiddleTextMessageTemplate : IncomingMiddleTextMessageTemplate;
            if (afterSame)
                return outgoing ? OutgoingLastTextMessageTemplate : IncomingLastTextMessageTemplate;
            if (beforeSame)
                return outgoing ? OutgoingFirstTextMessageTemplate : IncomingFirstTextMessageTemplate;
            return outgoing ? OutgoingSingleTextMessageTemplate : IncomingSingleTextMessageTemplate;
        }
    }

    /// <summary>Tells who is typing.</summary>
    public class TypingIndicator : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(TypingIndicator), null, propertyChanged: OnItemsSourceChanged);

        readonly Label label = new Label();

        public TypingIndicator()
        {
            Content = label;
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        /// <summary>
        /// Only stored: this indicator draws no dots, only the typing authors' names in a label,
        /// unlike Telerik's, which shows animated dots.
        /// </summary>
        public Color DotsColor { get; set; }

        public Color TextColor { get => label.TextColor; set => label.TextColor = value; }

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var indicator = (TypingIndicator)bindable;
            if (newValue is INotifyCollectionChanged observable)
                observable.CollectionChanged += (s, e) => indicator.Update();
            indicator.Update();
        }

        void Update()
        {
            var names = ItemsSource?.Cast<Author>().Select(a => a.Name).ToList();
            label.Text = names?.Count > 0 ? string.Join(", ", names) + " typing..." : null;
        }
    }

    /// <summary>Shows the conversation through ItemTemplateSelector and adds what the user sends as a message by Author.</summary>
    public class RadChat : ContentView
    {
        public static readonly BindableProperty AuthorProperty = BindableProperty.Create(nameof(Author), typeof(Author), typeof(RadChat), null, propertyChanged: (b, o, n) => ((RadChat)b).ShowMessages());
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(RadChat), null, propertyChanged: OnItemsSourceChanged);
        public static readonly BindableProperty TypingIndicatorProperty = BindableProperty.Create(nameof(TypingIndicator), typeof(TypingIndicator), typeof(RadChat), null, propertyChanged: (b, o, n) => ((RadChat)b).typingArea.Content = (TypingIndicator)n);

        readonly StackLayout messagesLayout = new StackLayout();
        readonly ContentView typingArea = new ContentView();
        readonly Entry input = new Entry { Placeholder = "Type a message..." };

        public RadChat()
        {
            var send = new Button { Text = "Send", Command = new Command(SendMessage) };
            input.Completed += (s, e) => SendMessage();
            Content = new StackLayout
            {
                Children = { new ScrollView { Content = messagesLayout }, typingArea, new StackLayout { Orientation = StackOrientation.Horizontal, Children = { input, send } } }
            };
        }

        public Author Author { get => (Author)GetValue(AuthorProperty); set => SetValue(AuthorProperty, value); }

        public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public TypingIndicator TypingIndicator { get => (TypingIndicator)GetValue(TypingIndicatorProperty); set => SetValue(TypingIndicatorProperty, value); }

        public DataTemplateSelector ItemTemplateSelector { get; set; }

        public ConversationOptions ConversationOptions { get; set; }

        /// <summary>The text box where the user types; its Completed sends, as the send button does.</summary>
        public Entry Input => input;

        /// <summary>The message views shown, in order.</summary>
        public IEnumerable Messages => messagesLayout.Children;

        void SendMessage()
        {
            if (string.IsNullOrWhiteSpace(input.Text) || ItemsSource == null)
                return;
            var text = input.Text;
            input.Text = null;
            ItemsSource.Add(new TextMessage { Author = Author, Text = text });
        }

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var chat = (RadChat)bindable;
            if (newValue is INotifyCollectionChanged observable)
                observable.CollectionChanged += (s, e) => chat.ShowMessages();
            chat.ShowMessages();
        }

        void ShowMessages()
        {
            messagesLayout.Children.Clear();
            // With no ItemTemplateSelector nothing is shown here, whereas Telerik's RadChat falls
            // back to its own built-in message templates.
            if (ItemsSource == null || ItemTemplateSelector == null)
                return;
            foreach (ChatItem item in ItemsSource)
            {
                var side = item.Author == Author ? AuthorSide.Outgoing : AuthorSide.Incoming;
                var converter = ConversationOptions?.UserAvatarConverter;
                if (item.Author != null && item.Author.Avatar == null && converter != null)
                    item.Author.Avatar = converter.Convert(item.Author, typeof(ImageSource), side, CultureInfo.CurrentCulture);
                var view = (Xamarin.Forms.View)ItemTemplateSelector.SelectTemplate(item, this).CreateContent();
                view.BindingContext = item;
                messagesLayout.Children.Add(view);
            }
        }
    }
}

namespace Telerik.XamarinForms.ConversationalUI.View
{
    /// <summary>Converts an author into an image for the side of the chat it stands on (the converter's parameter).</summary>
    public abstract class SideConverter : IValueConverter
    {
        public abstract ImageSource CreateImage(object value, AuthorSide side);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => CreateImage(value, (AuthorSide)parameter);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
