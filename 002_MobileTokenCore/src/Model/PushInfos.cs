using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace MobileToken.Core.Model
{
    /// <summary>
    /// This class serves as a container for <see cref="PushInfoItem"/> objects.
    /// </summary>
    [DataContract]
    public class PushInfos
    {
        /// <summary>
        /// LCID of the language used in the Push Message.
        /// </summary>
        [DataMember(Name = "LanguageId", EmitDefaultValue = true)]
        public int LanguageId { get; set; }

        /// <summary>
        /// A <see cref="List{PushInfoItem}"/> which contains all valid <see cref="PushInfoItem"/> objects.
        /// </summary>
        [DataMember(Name = "MessageItems", EmitDefaultValue = true)]
        public List<PushInfoItem> MessageItems { get; set; }

        /// <summary>
        /// Time stamp of push message.
        /// </summary>
        [DataMember(Name = "TimeStamp", EmitDefaultValue = true)]
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Json constructor hidden by protected accessor.
        /// </summary>
        [JsonConstructor]
        protected PushInfos()
        {

        }

        /// <summary>
        /// Instantiates a new <see cref="PushInfos"/> object.
        /// </summary>
        /// <param name="IN_Messages">A list of <see cref="PushInfoItem"/> which should be send.</param>
        /// <param name="IN_LanguageId">The LCID for the <see cref="PushInfoItem"/> objects.</param>
        /// <param name="IN_TimeStamp">The time stamp the messages where created.</param>
        public PushInfos(List<PushInfoItem> IN_Messages = null, int IN_LanguageId = 0, DateTime IN_TimeStamp = default(DateTime))
        {
            // A null list is replaced with an empty one, so MessageItems is never null after this
            // constructor. The protected JSON constructor does not give the same guarantee.
            if (IN_Messages == null)
            {
                IN_Messages = new List<PushInfoItem>();
            }

            LanguageId = IN_LanguageId;
            MessageItems = IN_Messages;
            TimeStamp = IN_TimeStamp;
        }

        /// <summary>
        /// Converts the object to it's corresponding JSON string.
        /// </summary>
        /// <returns>The JSON corresonding to the current object.</returns>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Get <see cref="PushInfos"/> object from JSON string.
        /// </summary>
        /// <param name="IN_PushInfosAsJson">The JSON string containing a serialized <see cref="PushInfos"/> object.</param>
        /// <returns>An instance of the <see cref="PushInfos"/> type some unsupported <see cref="PushInfoItem"/> can be ignored or null if nothing could be deserialized.</returns>
        public static PushInfos GetPushInfosFromJson(string IN_PushInfosAsJson)
        {
            PushInfos PI = null;

            // Null, empty or whitespace-only input returns null without calling the deserializer.
            if (string.IsNullOrWhiteSpace(IN_PushInfosAsJson) == false)
            {
                PI = (PushInfos)JsonConvert.DeserializeObject(IN_PushInfosAsJson, typeof(PushInfos));
            }

            return PI;
        }

    }
}
