/*
 * Nested loader classes that turn the page's eight message-template factories into views. Each
 * subclass fixes which SupportPage factory its CreateView calls, by direction (incoming or
 * outgoing) and by position in a run of messages (single, first, middle or last). LoadDataTemplate
 * simply forwards to CreateView.
 */
namespace ArtGalleryCRM.Forms.Views
{
    public partial class SupportPage
    {
        /// <summary>Makes the message view of one of the page's eight message templates, for InitializeComponent's DataTemplates.</summary>
        abstract class MessageTemplateLoader
        {
            internal object[] parentValues;
            /// <summary>
            /// The page whose factory methods CreateView calls; it must be set before
            /// LoadDataTemplate runs.
            /// </summary>
            internal SupportPage root;

            /// <summary>
            /// Each call builds a new view, because CreateView calls the factory every time.
            /// </summary>
            internal object LoadDataTemplate() => CreateView();

            protected abstract object CreateView();
        }

        sealed class IncomingSingleTextTemplateLoader : MessageTemplateLoader
        {
            /// <summary>
            /// The factory returns a template, and CreateContent builds a view from it.
            /// </summary>
            protected override object CreateView() => root.CreateIncomingSingleMessageTemplate().CreateContent();
        }

        sealed class IncomingFirstTemplateLoader : MessageTemplateLoader
        {
            protected override object CreateView() => root.CreateIncomingFirstMessageTemplate();
        }

        sealed class IncomingMiddleTemplateLoader : MessageTemplateLoader
        {
            protected override object CreateView() => root.CreateIncomingMiddleMessageTemplate().CreateContent();
        }

        sealed class IncomingLastTemplateLoader : MessageTemplateLoader
        {
            protected override object CreateView() => root.CreateIncomingLastMessageTemplate().CreateContent();
        }

        sealed class OutgoingSingleTextTemplateLoader : MessageTemplateLoader
        {
            protected override object CreateView() => root.CreateOutgoingSingleMessageTemplate().CreateContent();
        }

        sealed class OutgoingFirstTemplateLoader : MessageTemplateLoader
        {
            protected override object CreateView() => root.CreateOutgoingFirstMessageTemplate().CreateContent();
        }

        sealed class OutgoingMiddleTemplateLoader : MessageTemplateLoader
        {
            protected override object CreateView() => root.CreateOutgoingMiddleMessageTemplate().CreateContent();
        }

        sealed class OutgoingLastTemplateLoader : MessageTemplateLoader
        {
            protected override object CreateView() => root.CreateOutgoingLastMessageTemplate().CreateContent();
        }
    }
}
