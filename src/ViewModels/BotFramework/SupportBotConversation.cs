using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Bot.Connector.DirectLine;

namespace ArtGalleryCRM.Forms.ViewModels.BotFramework
{
    /// <summary>A conversation with the support bot over the Bot Framework's Direct Line.</summary>
    public class SupportBotConversation
    {
        readonly DirectLineClient client = new DirectLineClient(Environment.GetEnvironmentVariable("ARTGALLERYCRM_BOT_SECRET"));
        readonly ChannelAccount user;
        string conversationId;
        string watermark;

        public SupportBotConversation(string userName)
        {
            user = new ChannelAccount(userName, userName);
        }

        /// <summary>Starts the conversation and gives what the bot says first.</summary>
        public async Task<IList<string>> StartAsync()
        {
            conversationId = (await client.Conversations.StartConversationAsync()).ConversationId;
            return await ReadBotMessagesAsync();
        }

        /// <summary>Posts the user's message and gives the bot's answer.</summary>
        public async Task<IList<string>> SendAsync(string text)
        {
            await client.Conversations.PostActivityAsync(conversationId, new Activity { Type = ActivityTypes.Message, From = user, Text = text });
            var replies = await ReadBotMessagesAsync();
            for (int attempt = 0; replies.Count == 0 && attempt < 10; attempt++)
            {
                await Task.Delay(500);
                replies = await ReadBotMessagesAsync();
            }
            return replies;
        }

        /// <summary>The bot's messages after the last watermark.</summary>
        async Task<IList<string>> ReadBotMessagesAsync()
        {
            var set = await client.Conversations.GetActivitiesAsync(conversationId, watermark);
            watermark = set.Watermark;
            return set.Activities.Where(a => a.Type == ActivityTypes.Message && a.From.Id != user.Id).Select(a => a.Text).ToList();
        }
    }
}
