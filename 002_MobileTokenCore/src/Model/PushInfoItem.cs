using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace MobileToken.Core.Model
{
    /// <summary>
    /// This class represents a data item for a devices receiving it.
    /// </summary>
    [DataContract]
    public class PushInfoItem
    {
        /// <summary>
        /// Enumeration identifying the message type.
        /// </summary>
        public enum InfoType
        {
            /// <summary>
            /// Undefined is 0 so that an item missing MessageType, or created with the default
            /// constructor, does not claim to be a real type.
            /// </summary>
            Undefined = 0,
            NewMessage = 1,
            NewTask = 2
        }

        /// <summary>
        /// Description of the message like task description and the like.
        /// </summary>
        [DataMember(Name = "Description", EmitDefaultValue = false)]
        public string Description { get; set; }

        /// <summary>
        /// Each message item can have an identifier *e.g. messageid)
        /// </summary>
        [DataMember(Name = "Identifier", EmitDefaultValue = false)]
        public string Identifier { get; set; }

        /// <summary>
        /// Identifier for message type see <see cref="InfoType"/>
        /// </summary>
        [DataMember(Name = "MessageType", EmitDefaultValue = true)]
        public InfoType MessageType { get; set; }

        /// <summary>
        /// Some kind of message heading.
        /// </summary>
        [DataMember(Name = "Subject", EmitDefaultValue = false)]
        public string Subject { get; set; }

        /// <summary>
        /// Json constructor hidden by protected accessor.
        /// </summary>
        [JsonConstructor]
        protected PushInfoItem()
        {

        }

        /// <summary>
        /// Instantiate a new <see cref="PushInfoItem"/>.
        /// </summary>
        /// <param name="IN_MessageType">The type of the message useful for calling methods based on messagetype.</param>
        /// <param name="IN_Subject">The subject/header for this message.</param>
        /// <param name="IN_Description">The description of this message.</param>
        /// <param name="IN_Identifier">The identifier for this message.</param>
        public PushInfoItem(InfoType IN_MessageType = InfoType.Undefined, string IN_Subject = null, string IN_Description = null, string IN_Identifier = null)
        {
            // Null strings are left out of the data contract (EmitDefaultValue = false), while
            // MessageType is always written.
            Description = IN_Description;
            Identifier = IN_Identifier;
            MessageType = IN_MessageType;
            Subject = IN_Subject;
        }

        /// <summary>
        /// Converts the object to it's corresponding JSON string.
        /// </summary>
        /// <returns>The JSON corresonding to the current object.</returns>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
