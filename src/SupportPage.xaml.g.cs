using ArtGalleryCRM.Forms.Effects;
using ArtGalleryCRM.Forms.ViewModels;
using Telerik.XamarinForms.ConversationalUI;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ArtGalleryCRM.Forms.Views {
    
    
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views\\SupportPage.xaml")]
    public partial class SupportPage : ArtGalleryCRM.Forms.Views.BasePage {
        
        private SupportPage Page;
        private SupportViewModel ViewModel;
        private RadChat Chat;
        private TypingIndicator typingIndicator;
        private RadBusyIndicator BusyIndicator;
        private Image OutgoingAvatarImage;
        private ConversationOptions conversationOptions;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            var viewModel = new SupportViewModel();
            var resources = new ResourceDictionary();

            var baseMessageLabelStyle = new Style(typeof(Label));
            baseMessageLabelStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            baseMessageLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) });
            resources.Add("BaseMessageLabelStyle", baseMessageLabelStyle);

            var incomingMessageLabelStyle = new Style(typeof(Label)) { BasedOn = baseMessageLabelStyle };
            incomingMessageLabelStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start });
            resources.Add("IncomingMessageLabelStyle", incomingMessageLabelStyle);

            var outgoingMessageLabelStyle = new Style(typeof(Label)) { BasedOn = baseMessageLabelStyle };
            outgoingMessageLabelStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.End });
            resources.Add("OutgoingMessageLabelStyle", outgoingMessageLabelStyle);

            var baseAvatarImageStyle = new Style(typeof(Image));
            baseAvatarImageStyle.Setters.Add(new Setter { Property = Image.SourceProperty, Value = new Binding("Author.Avatar") });
            baseAvatarImageStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 30d });
            baseAvatarImageStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 30d });
            baseAvatarImageStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            baseAvatarImageStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            resources.Add("BaseAvatarImageStyle", baseAvatarImageStyle);

            var incomingAvatarImageStyle = new Style(typeof(Image)) { BasedOn = baseAvatarImageStyle };
            incomingAvatarImageStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(10, 10, 0, 10) });
            resources.Add("IncomingAvatarImageStyle", incomingAvatarImageStyle);

            var outgoingAvatarImageStyle = new Style(typeof(Image)) { BasedOn = baseAvatarImageStyle };
            outgoingAvatarImageStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 10, 10, 10) });
            resources.Add("OutgoingAvatarImageStyle", outgoingAvatarImageStyle);

            var baseGridStyle = new Style(typeof(Grid));
            baseGridStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(5) });
            resources.Add("BaseGridStyle", baseGridStyle);

            var leftAlignedGridStyle = new Style(typeof(Grid)) { BasedOn = baseGridStyle };
            leftAlignedGridStyle.Setters.Add(new Setter
            {
                Property = Grid.ColumnDefinitionsProperty,
                Value = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            });
            resources.Add("LeftAlignedGridStyle", leftAlignedGridStyle);

            var rightAlignedGridStyle = new Style(typeof(Grid));
            rightAlignedGridStyle.Setters.Add(new Setter
            {
                Property = Grid.ColumnDefinitionsProperty,
                Value = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            });
            resources.Add("RightAlignedGridStyle", rightAlignedGridStyle);

            var baseMessageContainerStyle = new Style(typeof(RadBorder));
            baseMessageContainerStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.LightGray });
            baseMessageContainerStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(10) });
            resources.Add("BaseMessageContainerStyle", baseMessageContainerStyle);

            var singleIncomingMessageContainerStyle = new Style(typeof(RadBorder)) { BasedOn = baseMessageContainerStyle };
            singleIncomingMessageContainerStyle.Setters.Add(new Setter { Property = RadBorder.CornerRadiusProperty, Value = new Thickness(0, 15, 15, 0) });
            singleIncomingMessageContainerStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(10) });
            resources.Add("SingleIncomingMessageContainerStyle", singleIncomingMessageContainerStyle);

            var singleOutgoingMessageContainerStyle = new Style(typeof(RadBorder)) { BasedOn = baseMessageContainerStyle };
            singleOutgoingMessageContainerStyle.Setters.Add(new Setter { Property = RadBorder.CornerRadiusProperty, Value = new Thickness(15, 0, 0, 15) });
            singleOutgoingMessageContainerStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(10) });
            resources.Add("SingleOutgoingMessageContainerStyle", singleOutgoingMessageContainerStyle);

            var firstMessageContainerStyle = new Style(typeof(RadBorder)) { BasedOn = baseMessageContainerStyle };
            firstMessageContainerStyle.Setters.Add(new Setter { Property = RadBorder.CornerRadiusProperty, Value = new Thickness(15, 15, 0, 0) });
            firstMessageContainerStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(10, 10, 10, 5) });
            resources.Add("FirstMessageContainerStyle", firstMessageContainerStyle);

            var middleMessageContainerStyle = new Style(typeof(RadBorder)) { BasedOn = baseMessageContainerStyle };
            middleMessageContainerStyle.Setters.Add(new Setter { Property = RadBorder.CornerRadiusProperty, Value = new Thickness(0) });
            middleMessageContainerStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(10, 0, 10, 0) });
            resources.Add("MiddleMessageContainerStyle", middleMessageContainerStyle);

            var lastMessageContainerStyle = new Style(typeof(RadBorder)) { BasedOn = baseMessageContainerStyle };
            lastMessageContainerStyle.Setters.Add(new Setter { Property = RadBorder.CornerRadiusProperty, Value = new Thickness(0, 0, 15, 15) });
            lastMessageContainerStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(10, 5, 10, 10) });
            resources.Add("LastMessageContainerStyle", lastMessageContainerStyle);

            var incomingSingleTextTemplate = new DataTemplate();
            ((IDataTemplate)incomingSingleTextTemplate).LoadTemplate = new IncomingSingleTextTemplateLoader { parentValues = new object[] { incomingSingleTextTemplate, resources, this }, root = this }.LoadDataTemplate;
            resources.Add("IncomingSingleTextTemplate", incomingSingleTextTemplate);

            var incomingFirstTemplate = new DataTemplate();
            ((IDataTemplate)incomingFirstTemplate).LoadTemplate = new IncomingFirstTemplateLoader { parentValues = new object[] { incomingFirstTemplate, resources, this }, root = this }.LoadDataTemplate;
            resources.Add("IncomingFirstTemplate", incomingFirstTemplate);

            var incomingMiddleTemplate = new DataTemplate();
            ((IDataTemplate)incomingMiddleTemplate).LoadTemplate = new IncomingMiddleTemplateLoader { parentValues = new object[] { incomingMiddleTemplate, resources, this }, root = this }.LoadDataTemplate;
            resources.Add("IncomingMiddleTemplate", incomingMiddleTemplate);

            var incomingLastTemplate = new DataTemplate();
            ((IDataTemplate)incomingLastTemplate).LoadTemplate = new IncomingLastTemplateLoader { parentValues = new object[] { incomingLastTemplate, resources, this }, root = this }.LoadDataTemplate;
            resources.Add("IncomingLastTemplate", incomingLastTemplate);

            var outgoingSingleTextTemplate = new DataTemplate();
            ((IDataTemplate)outgoingSingleTextTemplate).LoadTemplate = new OutgoingSingleTextTemplateLoader { parentValues = new object[] { outgoingSingleTextTemplate, resources, this }, root = this }.LoadDataTemplate;
            resources.Add("OutgoingSingleTextTemplate", outgoingSingleTextTemplate);

            var outgoingFirstTemplate = new DataTemplate();
            ((IDataTemplate)outgoingFirstTemplate).LoadTemplate = new OutgoingFirstTemplateLoader { parentValues = new object[] { outgoingFirstTemplate, resources, this }, root = this }.LoadDataTemplate;
            resources.Add("OutgoingFirstTemplate", outgoingFirstTemplate);

            var outgoingMiddleTemplate = new DataTemplate();
            ((IDataTemplate)outgoingMiddleTemplate).LoadTemplate = new OutgoingMiddleTemplateLoader { parentValues = new object[] { outgoingMiddleTemplate, resources, this }, root = this }.LoadDataTemplate;
            resources.Add("OutgoingMiddleTemplate", outgoingMiddleTemplate);

            var outgoingLastTemplate = new DataTemplate();
            ((IDataTemplate)outgoingLastTemplate).LoadTemplate = new OutgoingLastTemplateLoader { parentValues = new object[] { outgoingLastTemplate, resources, this }, root = this }.LoadDataTemplate;
            resources.Add("OutgoingLastTemplate", outgoingLastTemplate);

            var chatItemTemplateSelector = new ChatItemTemplateSelector
            {
                IncomingFirstTextMessageTemplate = incomingFirstTemplate,
                IncomingMiddleTextMessageTemplate = incomingMiddleTemplate,
                IncomingSingleTextMessageTemplate = incomingSingleTextTemplate,
                IncomingLastTextMessageTemplate = incomingLastTemplate,
                OutgoingFirstTextMessageTemplate = outgoingFirstTemplate,
                OutgoingMiddleTextMessageTemplate = outgoingMiddleTemplate,
                OutgoingSingleTextMessageTemplate = outgoingSingleTextTemplate,
                OutgoingLastTextMessageTemplate = outgoingLastTemplate
            };
            resources.Add("AzureChatItemTemplateSelector", chatItemTemplateSelector);

            Page = this;
            ViewModel = viewModel;

            SetBinding(TitleProperty, new Binding("Title"));
            BindingContext = viewModel;
            Resources = resources;

            typingIndicator = new TypingIndicator
            {
                StyleId = "typingIndicator",
                DotsColor = (Color)Application.Current.Resources["AccentSecondaryColor"],
                TextColor = (Color)Application.Current.Resources["AccentTertiaryColor"]
            };
            typingIndicator.SetBinding(TypingIndicator.ItemsSourceProperty, new Binding("TypingAuthors"));

            Chat = new RadChat
            {
                StyleId = "Chat",
                ItemTemplateSelector = chatItemTemplateSelector
            };
            Chat.SetBinding(RadChat.AuthorProperty, new Binding("Me"));
            Chat.SetBinding(RadChat.ItemsSourceProperty, new Binding("ConversationItems"));
            Chat.Effects.Add(new SafeAreaEffect());
            Chat.SetValue(RadChat.TypingIndicatorProperty, typingIndicator);
            conversationOptions = new ConversationOptions();
            Chat.ConversationOptions = conversationOptions;
            OutgoingAvatarImage = new Image { StyleId = "OutgoingAvatarImage", Style = outgoingAvatarImageStyle };

            BusyIndicator = new RadBusyIndicator { StyleId = "BusyIndicator" };
            BusyIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy"));
            BusyIndicator.SetBinding(RadBusyIndicator.IsBusyProperty, new Binding("IsBusy"));
            BusyIndicator.Style = (Style)Application.Current.Resources["BusyIndicatorStyle"];

            var busyMessageLabel = new Label();
            busyMessageLabel.SetBinding(Label.TextProperty, new Binding("IsBusyMessage"));
            busyMessageLabel.SetBinding(BindableObject.BindingContextProperty, new Binding("BindingContext", source: this));
            busyMessageLabel.HorizontalTextAlignment = TextAlignment.Center;
            BusyIndicator.SetValue(RadBusyIndicator.BusyContentProperty, busyMessageLabel);

            var grid = new Grid();
            grid.Children.Add(Chat);
            grid.Children.Add(BusyIndicator);
            Content = grid;

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("Page", this);
            if (StyleId == null) {
                StyleId = "Page";
            }
            nameScope.RegisterName("ViewModel", viewModel);
            nameScope.RegisterName("Chat", Chat);
            nameScope.RegisterName("typingIndicator", typingIndicator);
            nameScope.RegisterName("BusyIndicator", BusyIndicator);
        }
    }
}
