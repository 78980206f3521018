// Stand-in for the Bot Framework's Direct Line client (Microsoft.Bot.Connector.DirectLine), which NuGet
// does not serve here, and for the bot service behind it, which can't be had: the client members the
// app calls, talking to a plain bot in this process that greets each new conversation and answers each
// message with a reply made from it. Each call completes later, as a call over the network does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.Bot.Connector.DirectLine
{
    public static class ActivityTypes
    {
        public const string Message = "message";
    }

    public class ChannelAccount
    {
        public ChannelAccount(string id = null, string name = null)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; set; }

        public string Name { get; set; }
    }

    public class Activity
    {
        public string Type { get; set; }

        public ChannelAccount From { get; set; }

        public string Text { get; set; }
    }

    public class Conversation
    {
        public string ConversationId { get; set; }
    }

    public class ActivitySet
    {
        public IList<Activity> Activities { get; set; }

        public string Watermark { get; set; }
    }

    public class DirectLineClient
    {
        public DirectLineClient(string secretOrToken)
        {
            Conversations = new Conversations();
        }

        public Conversations Conversations { get; }
    }

    public class Conversations
    {
        static readonly ChannelAccount Bot = new ChannelAccount("support-bot", "Support Bot");

        readonly Dictionary<string, List<Activity>> conversations = new Dictionary<string, List<Activity>>();

        public async Task<Conversation> StartConversationAsync()
        {
            await Task.Yield();
            var id = Guid.NewGuid().ToString("N");
            conversations[id] = new List<Activity> { Reply("Hello! I am the gallery's support bot. How can I help you?") };
            return new Conversation { ConversationId = id };
        }

        public async Task PostActivityAsync(string conversationId, Activity activity)
        {
            await Task.Yield();
            var activities = conversations[conversationId];
            activities.Add(activity);
            if (activity.Type == ActivityTypes.Message)
                activities.Add(Reply($"You asked about \"{activity.Text}\". A member of our team will follow up on it shortly."));
        }

        /// <summary>The conversation's activities after the watermark, and the watermark after them.</summary>
        public async Task<ActivitySet> GetActivitiesAsync(string conversationId, string watermark = null)
        {
            await Task.Yield();
            var activities = conversations[conversationId];
            int start = watermark == null ? 0 : int.Parse(watermark);
            return new ActivitySet { Activities = activities.Skip(start).ToList(), Watermark = activities.Count.ToString() };
        }

        static Activity Reply(string text) => new Activity { Type = ActivityTypes.Message, From = Bot, Text = text };
    }
}
