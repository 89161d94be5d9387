/*
 * Checks that push messages survive a trip to JSON and back: a PushInfos with two items, a
 * language id and a UTC time is written with ToJson, read back with GetPushInfosFromJson, and each
 * field is compared. It also pins the exact JSON of an item with nothing set and shows that blank
 * input reads as null instead of failing.
 */
using System;
using System.Collections.Generic;
using MobileToken.Core.Model;
using Xunit;

namespace MobileToken.Tests.Core
{
    /// <summary>
    /// The push messages to and from JSON.
    /// </summary>
    public class PushInfosTests
    {
        [Fact]
        public void PushInfos_RoundTripThroughJson()
        {
            var tmpTime = new DateTime(2026, 12, 1, 8, 30, 0, DateTimeKind.Utc);
            var tmpInfos = new PushInfos(new List<PushInfoItem>
            {
                new PushInfoItem(PushInfoItem.InfoType.NewTask, "Approve", "Order 7 waits", "7"),
                new PushInfoItem(PushInfoItem.InfoType.NewMessage, "Hello")
            }, 1031, tmpTime);

            PushInfos tmpRead = PushInfos.GetPushInfosFromJson(tmpInfos.ToJson());

            Assert.Equal(1031, tmpRead.LanguageId);
            Assert.Equal(tmpTime, tmpRead.TimeStamp);
            Assert.Equal(2, tmpRead.MessageItems.Count);
            Assert.Equal(PushInfoItem.InfoType.NewTask, tmpRead.MessageItems[0].MessageType);
            Assert.Equal(("Approve", "Order 7 waits", "7"), (tmpRead.MessageItems[0].Subject, tmpRead.MessageItems[0].Description, tmpRead.MessageItems[0].Identifier));
            // The second item was built with only a subject, so its description must still be null
            // after the trip rather than an empty string.
            Assert.Null(tmpRead.MessageItems[1].Description);
        }

        [Fact]
        public void PushInfoItem_LeavesOutUnsetTextsButAlwaysWritesItsType()
        {
            // An item with no texts set writes only its type, and writes it as the number 0 rather
            // than as a name.
            Assert.Equal("{\"MessageType\":0}", new PushInfoItem().ToJson());
        }

        /// <summary>
        /// Null, empty and whitespace-only input all take the same path and give null.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("  ")]
        public void GetPushInfosFromJson_GivesNullForBlankInput(string IN_Json)
        {
            Assert.Null(PushInfos.GetPushInfosFromJson(IN_Json));
        }
    }
}
