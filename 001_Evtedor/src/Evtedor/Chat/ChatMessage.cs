/*
 * Chat message as carried in the server JSON, with field names given by JsonName. GetTextWithArgs
 * builds display text by treating Text as a locale key, formatted with args resolved by type.
 * GetWarInvitationExpireTime reads the "warinvitation" arg.
 */
using System.Collections.Generic;
using JsonFx.Json;
using Elravan.Locale;

namespace Evtedor.Chat
{
    public class ChatMessage
    {
        [JsonName("system")]
        public bool System { get; set; }

        [JsonName("name")]
        public string Name { get; set; }

        [JsonName("time")]
        public long Time { get; set; }

        [JsonName("text")]
        public string Text { get; set; }

        [JsonName("userId")]
        public string UserId { get; set; }

        [JsonName("clanId")]
        public string ClanId { get; set; }

        [JsonName("mapId")]
        public string MapId { get; set; }

        [JsonName("args")]
        public object[] args { get; set; }

        /// <summary>
        /// Equality uses only Time, Text and UserId, so copies of one message that differ in other
        /// fields are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ChatMessage other = obj as ChatMessage;
            return other != null && Time == other.Time && Text == other.Text && UserId == other.UserId;
        }

        public override int GetHashCode()
        {
            // Hashes the same three fields that Equals compares, with null strings counted as 0.
            return Time.GetHashCode() ^ (Text == null ? 0 : Text.GetHashCode()) ^ (UserId == null ? 0 : UserId.GetHashCode()); 
        }

        public string GetTextWithArgs()
        {
            // With null args there are no parameters, and Text is still looked up as a locale key.
            object[] textParametrs = new object[args == null ? 0 : args.Length];

            for (int i = 0; i < textParametrs.Length; i++)
            {
                object arg = args[i];
                var argDict = arg as Dictionary<string, object>;
                if (argDict != null)
                {
                    // Arg objects with a "type" not matched below leave their slot null.
                    string tag = argDict["type"] as string;
                    object value = argDict["value"];

                    switch (tag)
                    {
                        case "text":
                            textParametrs[i] = value;
                            break;
                        case "ltext":
                            textParametrs[i] = value is string ? Locale.TryGet(value as string) : value;
                            break;
                        case "time":
                            // Numbers from JSON come in boxed as int or float. Both are turned
                            // into milliseconds, so 90000 goes to MsToFormatedString as 90000.
                            long time = value is int ? (int) value : (long) (float) value;
                            textParametrs[i] = Evtedor.Utils.Converter.MsToFormatedString(time);
                            break;
                    }
                }
                else
                {
                    // A plain string arg is used as a locale key. Any other value is passed
                    // unchanged.
                    textParametrs[i] = arg is string ? Locale.TryGet(arg as string) : arg;
                }
            }

            return Locale.TryGet(Text, textParametrs);
        }
        public long GetWarInvitationExpireTime()
        {
            if (args == null)
                return -1;

            foreach (var arg in args)
            {
                var argDict = arg as Dictionary<string, object>;
                if (argDict != null)
                {
                    string tag = argDict["type"] as string;
                    // Returns at the first "warinvitation" arg even if its value fails to parse. A
                    // value of 5000 gives 5000, "abc" gives -1, and no such arg gives -1.
                    if (tag == "warinvitation")
                    {
                        string warInviteExpireTime = argDict["value"].ToString();
                        long time;
                        bool ok = long.TryParse(warInviteExpireTime, out time);
                        return ok ? time : -1;
                    }
                }
            }
            return -1;
        }
    }
}
